using System;
using System.Windows.Forms;

namespace welveVan.Utility
{
    public class IntSmelliusAmpli : Form
    {
    }
}
