using System;
using System.Windows.Forms;

namespace welveVan.CAD
{
    public class Linea7Contorni : Form
    {
    }
}
