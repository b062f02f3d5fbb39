/*
 * Holds the toolbar items of one ToolBarPanel, stamping each item with its row and column before
 * it is added.
 */
using Ralsanex.Kernos.AppModel;
namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// List of toolbar items
    /// </summary>
    public sealed class ToolBarItemCollection : TypedCollectionBase<ToolBarPanel, ToolBarItem>
    {
        public ToolBarItemCollection(ToolBarPanel parent)
            : base(parent) { }

        public int Add(ToolBarItem button, int row, int column)
        {
            button.RowIndex = row;
            button.ColumnIndex = column;
            return base.Add(button);
        }

        public override int Add(ToolBarItem button)
        {
            // Passes the item's current indices back in, so both overloads share one path; the
            // setters skip repainting when the values are unchanged.
            return Add(button, button.RowIndex, button.ColumnIndex);
        }
    }
}
