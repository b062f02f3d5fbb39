/*
 * Makes the cloud ribbon tab a WinForms user control and holds the icon size used whenever its
 * button images are set or swapped after login changes.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.UI.Controls;
using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using RibbonControl = DevComponents.DotNetBar.RibbonControl;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    ///     Ribbon tab hosting the cloud service commands.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public partial class RibbonTabCloud : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts at 32x32; the constructor switches it to 16x16 when not running on a physical PC,
        /// which a readonly field allows only inside the constructor.
        /// </summary>
        private readonly IconManager.IconSize iconSize = IconManager.IconSize.SIZE32x32;
    }
}
