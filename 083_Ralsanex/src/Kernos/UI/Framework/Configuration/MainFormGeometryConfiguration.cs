/*
 * Declares the title bar and status bar style choices and a read-only interface supplying the main
 * form's size, initial window state and bar styles.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Configuration {
    public enum MainFormTitleBarStyle {
        Default,
        SideBarTop,
        SideBarTopWithBattery
    }

    public enum MainFormStatusBarStyle {
        None,
        UnderPrimaryAppWorkspace,
        Full,
        FullWithBatteryAndDateTime
    }

    public interface IMainFormConfiguration {
        Size Size { get; }
        /// <summary>
        /// Uses the Windows Forms FormWindowState, so the value is Normal, Minimized or Maximized.
        /// </summary>
        FormWindowState InitialMainFormWindowState { get; }
        MainFormTitleBarStyle TitleBarStyle { get; }
        MainFormStatusBarStyle StatusBarStyle { get; }
    } // interface IMainFormConfiguration
} // namespace Ralsanex.Kernos.UI.Framework.Configuration
