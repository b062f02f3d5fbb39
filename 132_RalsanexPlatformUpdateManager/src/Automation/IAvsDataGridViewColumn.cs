using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager.Automation
{
    /// <summary>
    /// A column of an automated data grid: its name, header and sort mode.
    /// </summary>
    public interface IAvsDataGridViewColumn
    {
        string Name
        {
            get;
        }

        string HeaderText
        {
            get;
        }

        DataGridViewColumnSortMode SortMode
        {
            get;
            set;
        }
    }
}
