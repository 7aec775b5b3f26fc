using System;
using System.Windows.Forms;

namespace welveVan
{
    public class ExpportpfCAD : Form
    {
    }
}
