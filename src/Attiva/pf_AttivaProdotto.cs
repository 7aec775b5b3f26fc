using System;
using System.Windows.Forms;

namespace welveVan.Attiva
{
    public class pf_AttivaProdotto : Form
    {
    }
}
