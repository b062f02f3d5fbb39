using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
    /// <summary>
    /// An image column whose cells are DataGridViewImageCellEx, so that automation reaches them.
    /// </summary>
    internal class DataGridViewImageColumnEx : DataGridViewColumnEx
    {
        public DataGridViewImageColumnEx()
            : base(new DataGridViewImageCellEx())
        {
        }
    }
}
