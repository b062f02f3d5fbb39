using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// Basic interface for a Dock Window.
	/// </summary>
	public interface IDockWindowServices
	{
		/// <summary>
		/// Gets and Sets the Context Menu Strip for the given docked serivice or window.
		/// </summary>
		ContextMenuStrip DockWindowContextMenu { get; set; }

		/// <summary>
		/// Gets and Sets the Field of Application for which the window has been invoked.
		/// </summary>
		FieldOfApplication FieldOfApplication { get; set; }

		/// <summary>
		/// Add ContextMenuItem to the docked window or serivce's context menu stirp.
		/// </summary>
		/// <param name="contextMenuItem">ContextMenuItem to be added to the docked window or serivce's context menu stirp.</param>
		/// <returns>True , if added successfully.</returns>
		bool AddContextMenuItem(ToolStripMenuItem contextMenuItem);
	}
}
