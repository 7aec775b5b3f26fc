using System;
using System.Windows.Forms;

namespace welveVan.Topografia
{
    public class Solutore
    {
    }
}
