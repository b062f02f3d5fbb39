/*
 * Carries only the setup step for a startup applications presenter, handing it a work context and
 * the view it will drive.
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
    public interface IInitializableStartupApplicationsPresenter
    {
        /// <summary>
        /// IStartupApplicationsView has a settable Presenter property, so view and presenter each
        /// refer to the other.
        /// </summary>
        void Initialize(IWorkContext workContext, IStartupApplicationsView view);
    }
}
