using System;
using System.Windows.Forms;

namespace welveVan.Strumento
{
    public class AperturaATerra : Form
    {
    }
}
