/*
 * Declares what a remote session screen asks of its presenter: loading and saving remote session
 * data, and managing the TightVnc service and server through install, remove, start, state queries
 * and a settings launch.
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
    public interface IRemoteSessionPresenter
    {
        /// <summary>
        /// Returns void, so loaded data reaches the screen through the view or presenter state, not
        /// a return value.
        /// </summary>
        void GetRemoteSessionData();
        void SaveRemoteSessionData();
        void InstallTightVncService();
        void RemoveTightVncService();
        /// <summary>
        /// This and the two checks below return plain booleans that the view can show through
        /// IRemoteSessionView.SetTightVncStatus.
        /// </summary>
        bool GetTightVncState();
        bool IsTightVncPasswordSet();
        bool IsTightVncServerProcessRunning();
        void ExecuteTightVncSettings();
        void ExecuteTightVncServer();
        void StartTightVncService();
    }
}
