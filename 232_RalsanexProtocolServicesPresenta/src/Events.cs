/*
 * Declares handler signatures for cell add, click, remove, select and unselect notifications, and
 * for clearing a list; each one takes the sender and its own matching event-args type.
 */
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	#region Delegates for CellEvents
	public delegate void CellAddEventHandler(object sender, CellAddEventArgs e);
	
	public delegate void CellClickedEventHandler(object sender, CellClickedEventArgs e);

	public delegate void CellRemoveEventHandler(object sender, CellRemoveEventArgs e);

	public delegate void CellSelectEventHandler(object sender, CellSelectEventArgs e);

	public delegate void CellUnselectEventHandler(object sender, CellUnselectEventArgs e);
	#endregion
	#region Delegates for CollectionEvents
	/// <summary>
	/// Kept apart from the cell delegates because it is the one notification about the whole
	/// collection rather than about a single cell.
	/// </summary>
	public delegate void ClearListEventHandler(object sender, ClearListEventArgs e);
	#endregion
	
}//namespace
