/*
 * Declares a DataGrid text box column subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace welveVan.Libretto
{
	public class DGTBColOrig : DataGridTextBoxColumn
	{
		public DGTBColOrig() {}
	}
}// namespace welveVan.Libretto
