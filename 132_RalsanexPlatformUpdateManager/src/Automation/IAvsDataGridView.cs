using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Ralsanex.Platform.UpdateManager.Automation
{
    /// <summary>
    /// A data grid as automation sees it: its rows, selected rows and columns, sorting and clicks on a row or cell.
    /// </summary>
    public interface IAvsDataGridView
    {
        ReadOnlyCollection<IAvsDataGridViewRow> SelectedRows
        {
            get;
        }

        ReadOnlyCollection<IAvsDataGridViewRow> Rows
        {
            get;
        }

        ReadOnlyCollection<IAvsDataGridViewColumn> Columns
        {
            get;
        }

        void Sort(IAvsDataGridViewColumn column, ListSortDirection direction);

        void Click(int columnIndex, int rowIndex);

        void Click(int rowIndex);
    }
}
