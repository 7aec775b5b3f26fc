using System;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    public class GeometriaRilievo : Form
    {
    }
}
