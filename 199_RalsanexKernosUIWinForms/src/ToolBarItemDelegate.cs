/*
 * Declares the handler signature for toolbar item click events.
 */
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.UI.WinForms
{
	public delegate void ToolBarItemClickedHandler(object sender, ToolBarItemEventArgs args);
}
