using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
    /// <summary>
    /// A text column whose cells are DataGridViewTextBoxCellEx, so that automation reaches them.
    /// </summary>
    internal class DataGridViewTextBoxColumnEx : DataGridViewColumnEx
    {
        public DataGridViewTextBoxColumnEx()
            : base(new DataGridViewTextBoxCellEx())
        {
        }
    }
}
