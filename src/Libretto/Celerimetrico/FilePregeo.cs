using System;
using System.Windows.Forms;

namespace welveVan.Libretto.Celerimetrico
{
    public class FilePregeo
    {
    }
}
