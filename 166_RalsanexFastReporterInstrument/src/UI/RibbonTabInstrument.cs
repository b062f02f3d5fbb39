/*
 * Builds the instrument ribbon tab for the host. The constructor lays out the ribbon and its five
 * buttons, and GetRibbonTab gives each button its icon before returning the tab item, so icons are
 * applied only when a caller asks for the tab.
 */
#region

using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication;

#endregion

namespace Ralsanex.FastReporter.Instrument.UI
{
    public sealed partial class RibbonTabInstrument : System.Windows.Forms.UserControl
    {
        public RibbonTabInstrument()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetIcons runs on every call, before the tab item is returned.
        /// </summary>
        public RibbonTabItem GetRibbonTab()
        {
            SetIcons();
            return instrumentRibbonTab;
        }

        private void SetIcons()
        {
            var iconSize = IconManager.IconSize.SIZE16x16;
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                iconSize = IconManager.IconSize.SIZE16x16;
            }
            // File names are passed exactly as written, including the space in the push-job icon
            // name.
            IconManager.UpdateImages(btnSynchronize, "Synchronize.png", iconSize);
            IconManager.UpdateImages(btnUpdate, "Update.png", iconSize);
            IconManager.UpdateImages(btnPassFailCriteria, "PassFailCriteria.png", iconSize);
            IconManager.UpdateImages(btnSupportPackage, "ShareWithDorlerex.png", iconSize);
            IconManager.UpdateImages(btnPushJob, "Push Job.png", iconSize);
        }
    }
}
