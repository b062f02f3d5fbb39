/*
 * Describes what an automatic-logon presenter can do to its screen: set and read username and
 * password text, move focus and selection, relabel and select the auto-logon button, enable or
 * disable inputs, and hold the presenter.
 */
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

using Microsoft.Win32;
using Ralsanex.SystemSettingsApplication;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public interface IAutomaticLogonView
    {
        /// <summary>
        /// Settable, so the link to the presenter can be assigned after the view is constructed.
        /// </summary>
        IAutomaticLogonPresenter Presenter { get; set; }
        void SetUsernameText(string text);
        void SetPasswordText(string text);
        void SetBtnAutoLogonText(string text);
        void SelectBtnAutoLogon();
        void FocusUsername();
        void SelectAllUsername();
        void FocusPassword();
        void SelectAllPassword();
        /// <summary>
        /// Complements the IsUsernameEnabled and IsPasswordEnabled setters, which toggle single
        /// fields.
        /// </summary>
        void DisableAllControls();
        string GetUsernameText();
        string GetPasswordText();
        bool IsUsernameEnabled { get; set; }
        bool IsPasswordEnabled { get; set; }
    }
}
