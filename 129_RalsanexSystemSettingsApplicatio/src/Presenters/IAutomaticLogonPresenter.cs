/*
 * Defines the contract a view uses to drive automatic logon, with members shaped as event handlers
 * that can be wired straight to controls, and two internal enums that number enable and disable
 * states.
 */
using System;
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
    /// <summary>
    /// Numbered from 1, so default(ApplicationState) is 0 and matches no named member.
    /// </summary>
    internal enum ApplicationState
    {
        EnableState = 1,
        DisableState = 2
    }

    /// <summary>
    /// Disabling is 0, so a zero-initialized field of this type reads as Disabling.
    /// </summary>
    internal enum AutoAdminLogonState
    {
        Disabling = 0,
        Enabling = 1
    }

    public interface IAutomaticLogonPresenter
    {
        void EnableAutoLogon();
        void DisableAutoLogon();
        void ExecuteUserAccount(object sender, LinkLabelLinkClickedEventArgs e);
        void ToggleAutoLogon(object sender, EventArgs e);
        bool UnsavedValues { get; set; }
    }
}
