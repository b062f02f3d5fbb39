/*
 * Fields shared by both halves of the partial dialog, set before its tables are built.
 */
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Windows.Forms;
using System.Windows.Forms;

namespace Ralsanex.Kernos.MiniShell
{
    public partial class SystemInfo : Form
    {
        #region Fields
        /// <summary>
        /// While null, the modules view shows only its column headers.
        /// </summary>
        private ProductManifestCollection productsInfo;
        private PlatformManifest platformInfo;
        /// <summary>
        /// Caption for error boxes and, escaped, the mailto subject.
        /// </summary>
        private string apptitle;
        #endregion
    }
}
