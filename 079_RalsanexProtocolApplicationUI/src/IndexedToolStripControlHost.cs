/*
 * Hosts any Windows Forms control in a ToolStrip and adds the settable Index that
 * IIndexedToolStripItem requires.
 */
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for IndexedToolStripControlHost.
	/// </summary>
	internal class IndexedToolStripControlHost : ToolStripControlHost, IIndexedToolStripItem
	{
		#region IIndexedToolStripItem Members

		public int Index { get; set; }

		#endregion


		internal IndexedToolStripControlHost(Control control) : base(control)
		{
		}
	}
}
