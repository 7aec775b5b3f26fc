using System;
using System.Windows.Forms;

namespace welveVan
{
    public class Win32
    {
    }
}
