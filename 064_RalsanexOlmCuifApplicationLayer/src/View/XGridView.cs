using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// The data grid of the application's lists (elements, measurement information, file name components,
    /// favourite test configurations); the views set its look and handle its events themselves.
    /// </summary>
    public class XGridView : DataGridView
    {
    }
}
