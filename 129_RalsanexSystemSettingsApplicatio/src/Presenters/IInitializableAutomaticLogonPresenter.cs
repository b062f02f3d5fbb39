/*
 * Keeps setup apart from use: a presenter receives its work context and automatic-logon view here,
 * separately from the operations in IAutomaticLogonPresenter.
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

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public interface IInitializableAutomaticLogonPresenter
    {
        /// <summary>
        /// The view also exposes a Presenter property, so the link between the two runs both ways.
        /// </summary>
        void Initialize(IWorkContext workContext, IAutomaticLogonView view);
    }
}
