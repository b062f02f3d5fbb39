/*
 * Presenter contract for a startup applications screen: an auto-start-on-AC check state, module
 * name, serial and app list, startup and utility app settings, detection, and a resume flag.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Registry;
using Ralsanex.Kernos.Platform.Device;
using Ralsanex.Kernos.Platform.ApplicationSlot;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;
using Ralsanex.SystemSettingsApplication.Model;
using Ralsanex.SystemSettingsApplication.Services;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.Kernos.UI.WPF.Controls;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public interface IStartupApplicationsPresenter
    {
        /// <summary>
        /// Uses CheckState rather than bool, so the Indeterminate third state can pass through both
        /// save and load.
        /// </summary>
        void SaveAutoStartOnAC(CheckState checkState);
        CheckState LoadAutoStartOnAC();
        string GetModuleName();
        string GetModuleSerial();
        ImageList GetModuleAppIcons();
        /// <summary>
        /// Returns the list view's own item collection type, which matches the parameter of the
        /// view's SetModuleAppItems.
        /// </summary>
        ListView.ListViewItemCollection GetModuleAppItems();
        void LoadStartupAppsSettings();
        void SaveStartupAppsSettings();
        void LoadStartupUtilityAppsSettings();
        void SaveStartupUtilityAppsSettings();
        void StartDetection();
        bool GetResumeStatus();
        void SetResumeStatus(bool value);
    }
}
