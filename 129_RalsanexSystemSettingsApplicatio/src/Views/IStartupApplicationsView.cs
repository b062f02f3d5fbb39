/*
 * Screen-side contract for startup applications: the presenter sets the AC auto-start state,
 * module name and serial, adds module and utility app items with icons one at a time or replaces
 * whole item collections, and reads the collections back.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.CommUtility;
using Ralsanex.Cfw;
using Ralsanex.Cfw.CommonServices;
using Ralsanex.Kernos.Platform;
using Kernos = Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.Kernos.Framework.Core.Exceptions;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.SystemSettingsApplication.Model;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public interface IStartupApplicationsView
    {
        IStartupApplicationsPresenter Presenter { get; set; }
        void SetAutoStartOnAC(CheckState checkState);
        void SetModuleName(string value);
        void SetModuleSerial(string value);
        void AddModuleAppItem(XListViewItem item);
        void AddModuleAppIcon(Icon icon);
        void AddUtilityAppItem(XListViewItem item);
        void AddUtilityAppIcon(Icon icon);

        /// <summary>
        /// Returns the concrete StartupApplicationsView, so a caller holding this interface can
        /// reach members the interface does not declare.
        /// </summary>
        StartupApplicationsView GetView();

        /// <summary>
        /// Takes the collection type that IStartupApplicationsPresenter.GetModuleAppItems returns.
        /// </summary>
        void SetModuleAppItems(ListView.ListViewItemCollection value);
        void SetUtilityAppItems(ListView.ListViewItemCollection value);

        bool IsTimerUpdateEnabled { get; set; }
        XListViewItemCollection GetModuleAppsItemCollection();
        XListViewItemCollection GetUtilityAppsItemCollection();
    }
}
