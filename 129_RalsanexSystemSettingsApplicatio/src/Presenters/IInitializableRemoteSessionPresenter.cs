/*
 * Gives a remote session presenter one setup entry point that takes the work context and remote
 * session view, kept apart from the data and TightVnc operations in IRemoteSessionPresenter.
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
using Ralsanex.Cfw.CommonServices.Timers;
using Ralsanex.Cfw.CommonServices;
using Ralsanex.Cfw;
using System.DirectoryServices;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using System.ServiceProcess;
using System.Security.Principal;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public interface IInitializableRemoteSessionPresenter
    {
        /// <summary>
        /// The view passed here exposes a settable Presenter property, so each side can hold a
        /// reference to the other.
        /// </summary>
        void Initialize(IWorkContext workContext, IRemoteSessionView view);
    }
}
