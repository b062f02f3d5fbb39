using System.Collections.ObjectModel;

namespace Ralsanex.Platform.UpdateManager.Automation
{
    /// <summary>
    /// A row of an automated data grid: its cells and its selection.
    /// </summary>
    public interface IAvsDataGridViewRow
    {
        ReadOnlyCollection<IAvsDataGridViewCell> Cells
        {
            get;
        }

        bool Selected
        {
            get;
            set;
        }
    }
}
