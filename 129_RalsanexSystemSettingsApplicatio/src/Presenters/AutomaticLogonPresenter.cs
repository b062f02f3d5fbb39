/*
 * Drives the automatic logon page: it loads the stored user name, password and auto-logon flag
 * through RegistryInfo, validates what the user types, and writes it back when auto logon is
 * switched on or off. m_applicationState names the action the toggle button currently offers, and
 * updateControls maps it to field enablement and button text. ToggleAutoLogon flips the state
 * first, lets a validation failure or a declined confirmation flip it back, and runs POWERCFG only
 * if the state really changed. On start-up the local Administrators group is read, and all
 * controls are disabled when the current user is not listed there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Forms.Diagnostics;
using System.DirectoryServices;
using System.Security.Principal;
using Ralsanex.SystemSettingsApplication.Views;


namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public class AutomaticLogonPresenter : IAutomaticLogonPresenter, IInitializableAutomaticLogonPresenter
    {
        #region Private Variables

        private IAutomaticLogonView m_view;
        private IWorkContext m_workContext;
        /// <summary>
        /// EnableState means the page offers to turn auto logon on and the fields are editable;
        /// DisableState means the button offers to turn it off and the fields are locked.
        /// </summary>
        private ApplicationState m_applicationState;
        private String m_strDefaultUserName;
        private String m_strDefaultPassword;
        /// <summary>
        /// Raw auto-logon flag as last read from the registry; compared with AutoAdminLogonState
        /// values and written back unchanged when edits are saved from the navigation prompt.
        /// </summary>
        private int m_intAutoAdminLogon;
        /// <summary>
        /// Within this class only the UnsavedValues setter can set this true; saving, answering No
        /// in the prompt and reloading from the registry clear it.
        /// </summary>
        private bool m_unsavedValues;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the presenter.
        /// </summary>
        /// <param name="workContext">Context to use.</param>
        /// <param name="view">View to use.</param>
        public void Initialize(IWorkContext workContext, IAutomaticLogonView view)
        {
            m_workContext = workContext;
            m_view = view;
            
            // Each of these requests leads away from this page, so each goes through
            // m_ViewChangeRequested to offer saving pending edits; the request for this page
            // itself is not subscribed.
            MainView.Get(workContext).DisplayAndSoundRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).StartupApplicationsRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).RemoteSessionRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).ApplicationClosingRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);

            // Must run before the switch below, which reads the m_intAutoAdminLogon value filled
            // in here.
            UpdateFromRegistry();

            // Set Application state from registry value
            switch (m_intAutoAdminLogon)
            {
                case (int)AutoAdminLogonState.Enabling:
                    m_applicationState = ApplicationState.DisableState;
                    break;
                case (int)AutoAdminLogonState.Disabling:
                    m_applicationState = ApplicationState.EnableState;
                    break;
                default:
                    m_applicationState = ApplicationState.EnableState;
                    break;
            }

            this.updateControls();

            // Any exception from the directory query or the membership check is swallowed, leaving
            // the controls as updateControls set them.
            try
            {
                object members = PrivateQueryLocalActiveDirectory();

                VerifyCurrentUserAdministrator(members);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Runs the Administrators group query and discards the members collection; any exception
        /// reaches the caller.
        /// </summary>
        public static void QueryLocalActiveDirectory()
        {
            PrivateQueryLocalActiveDirectory();
        }

        /// <summary>
        /// Binds to the local machine through the WinNT provider, looks up the Administrators group
        /// and invokes its members method, returning the resulting collection object as is.
        /// Exceptions are not caught here.
        /// </summary>
        private static object PrivateQueryLocalActiveDirectory()
        {
            DirectoryEntry localMachine = null;
            DirectoryEntry localAdmins = null;

            try
            {
                localMachine = new DirectoryEntry(WIN_NT + System.Environment.MachineName);
                localAdmins = localMachine.Children.Find(ADMINISTRATORS, GROUP);

                object members = localAdmins.Invoke(MEMBERS, null);

                return members;
            }
            finally
            {
                // Both entries are disposed whether or not the lookup succeeded; the null checks
                // cover a failure before either was assigned.
                if (localAdmins != null)
                {
                    localAdmins.Dispose();
                }
                if (localMachine != null)
                {
                    localMachine.Dispose();
                }
            }
        }

        private void VerifyCurrentUserAdministrator(object members)
        {
            try
            {
                string currentUser = WindowsIdentity.GetCurrent().Name.Split('\\')[1];
                // Stays true only when no member's name equals the current user, and in that case
                // all controls are disabled.
                bool blnAdmin = true;

                foreach (object groupMember in (IEnumerable)members)
                {
                    using (DirectoryEntry groupMemberEntry = new DirectoryEntry(groupMember))
                    {
                        // Exact, case-sensitive comparison of the member entry's Name with the
                        // user part of the identity.
                        if (groupMemberEntry.Name == currentUser)
                        {
                            blnAdmin = false;
                            break;
                        }
                    }
                }

                if (blnAdmin)
                {
                    m_view.DisableAllControls();
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Saves the view's user name and password with the enabling flag only when every
        /// GlobalValidation check passes; on failure GlobalValidation has already reset the state
        /// to EnableState.
        /// </summary>
        public void EnableAutoLogon()
        {
            if (GlobalValidation())
            {
                // The enum is converted to its numeric value and stored as text.
                RegistryInfo.Instance.SetRegistryValues(m_view.GetUsernameText(), m_view.GetPasswordText(), Convert.ToInt16(AutoAdminLogonState.Enabling).ToString());

                m_unsavedValues = false;
            }
        }

        public void DisableAutoLogon()
        {
                       
            // Asks for confirmation before anything is written.
            System.Windows.Forms.DialogResult result = MessageBox.ShowWithKeypadNavigation(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_DisableAutoLogon, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_DiableAutoLogonCaption, MessageBoxButtons.YesNo, MessageBoxIcon.None);

            // ToggleAutoLogon has already moved the state to EnableState; No restores DisableState
            // so the toggle sees no change and POWERCFG is not run.
            if (result.Equals(System.Windows.Forms.DialogResult.No))
            {
                m_applicationState = ApplicationState.DisableState;
                this.updateControls();
                return;
            }
            // Disabling keeps the user name but writes an empty password along with the disabling
            // flag.
            RegistryInfo.Instance.SetRegistryValues(m_view.GetUsernameText(), "", Convert.ToInt16(AutoAdminLogonState.Disabling).ToString());
            
            // Reloads the fields from the registry so the view shows what was stored, and clears
            // the unsaved flag.
            UpdateFromRegistry();
            
        }

        public void ExecuteUserAccount(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the user accounts control panel applet at a fixed system path.
            System.Diagnostics.Process.Start(@"C:\WINDOWS\system32\nusrmgr.cpl");
        }

        /// <summary>
        /// The new state is set before calling EnableAutoLogon or DisableAutoLogon because those
        /// methods set it back when validation fails or the user declines; comparing with
        /// previousState afterwards tells whether the change went through.
        /// </summary>
        public void ToggleAutoLogon(object sender, EventArgs e)
        {
            System.Diagnostics.Process startProgram = new System.Diagnostics.Process();
            startProgram.StartInfo.FileName = "POWERCFG";
            startProgram.StartInfo.CreateNoWindow = true;
            startProgram.StartInfo.UseShellExecute = false;
            // The {0} placeholder receives off when auto logon is enabled and on when it is
            // disabled, giving for example /GLOBALPOWERFLAG off /OPTION RESUMEPASSWORD.
            startProgram.StartInfo.Arguments = "/GLOBALPOWERFLAG {0} /OPTION RESUMEPASSWORD";
            ApplicationState previousState = m_applicationState;
            switch (m_applicationState)
            {
                case ApplicationState.EnableState:
                    m_applicationState = ApplicationState.DisableState;
                    this.EnableAutoLogon();
                    startProgram.StartInfo.Arguments = String.Format(startProgram.StartInfo.Arguments,"off");
                    break;
                case ApplicationState.DisableState:
                    m_applicationState = ApplicationState.EnableState;
                    this.DisableAutoLogon();
                    startProgram.StartInfo.Arguments = String.Format(startProgram.StartInfo.Arguments, "on");
                    
                    break;

            }
            // POWERCFG runs only when the toggle was not undone; the process object is disposed
            // either way.
            if (m_applicationState != previousState)
            {
                startProgram.Start();
            }
            startProgram.Dispose();
            // Refreshes field enablement and button text for whichever state remains.
            this.updateControls();
            
        }

        public bool UnsavedValues
        {
            // the purpose is only to identify if user trying to switch to other Button / View
            get { return m_unsavedValues; }
            set { m_unsavedValues = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method displays a MessageBox Control and handles the response from the user.
        /// </summary>
        private void m_ViewChangeRequested(object sender, UIEventArgs args)
        {

            // Only check for unsaved values if the currently selected view is not the already active one.
            if (!args.View.Id.Equals(ViewIds.AutomaticLogonView.ID) && m_unsavedValues == true)
            {
                // The prompt appears only when leaving for another view with unsaved edits. Yes
                // saves only if validation passes; No discards by clearing the flag; Cancel leaves
                // the flag set, so the prompt appears again on the next navigation.
                System.Windows.Forms.DialogResult r = MessageBox.ShowWithKeypadNavigation(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_UnsavedValuesMessage, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupAutomaticLogonText, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_UnsavedValuesTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                switch (r)
                {
                    case System.Windows.Forms.DialogResult.Yes: 
                            if (GlobalValidation())
                            {
                                // Writes the current text with the auto-logon flag last read from
                                // the registry, so saving here does not switch auto logon on or
                                // off.
                                RegistryInfo.Instance.SetRegistryValues(m_view.GetUsernameText(), m_view.GetPasswordText(), m_intAutoAdminLogon.ToString());
                                m_unsavedValues = false;                                
                            }
                        break;
                    case System.Windows.Forms.DialogResult.No: m_unsavedValues = false;
                        break;

                }
            }
            
        }

        /// <summary>
        /// Performs the global validation for the page.
        /// </summary>
        private bool GlobalValidation()
        {
            // Checks run in this order and stop at the first failure, which has already shown its
            // message and focused the field; each failure resets the state to EnableState so the
            // button keeps offering to enable. The empty check comes first because an empty name
            // would also fail the dots and spaces scans with a less fitting message.
            if (UsernameMinimumLengthValidation())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();
                return false;
            }

            if (UsernameContinuousDotsValidation())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();
                return false;
            }

            if (UsernameContinuousSpaceValidation())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();
                return false;
            }
            
            if (UsernameSpecialCharValidation())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();
                return false;
            }

            if (UsernameMaxLengthValidation())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();
                return false;
            }
            
            if (ValidatePassword())
            {
                m_applicationState = ApplicationState.EnableState;
                this.updateControls();                
                return false;
            }            

            return true;
        }

        /// <summary>
        /// Update the status of controls based on our current application state.
        /// </summary>
        private void updateControls()
        {
            // EnableState unlocks both fields and shows the enable text; DisableState locks them
            // and shows the disable text. In both cases the button is selected afterwards.
            switch (m_applicationState)
            {
                case ApplicationState.EnableState:
                    m_view.IsUsernameEnabled = true;
                    m_view.IsPasswordEnabled = true;
                    m_view.SetBtnAutoLogonText(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_EnableAutoLogon);
                    m_view.SelectBtnAutoLogon();
                    break;
                case ApplicationState.DisableState:
                    m_view.IsUsernameEnabled = false;
                    m_view.IsPasswordEnabled = false;
                    m_view.SetBtnAutoLogonText(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_DisableAutoLogon);
                    m_view.SelectBtnAutoLogon();
                    break;

            }
        }

        private void UpdateFromRegistry()
        {           
            // Overwrites the cached user name, password and flag; the flag is not shown in the
            // view and is used only by Initialize and the navigation prompt.
            RegistryInfo.Instance.GetRegistryValues(out m_strDefaultUserName, out m_strDefaultPassword, out m_intAutoAdminLogon);

            m_view.SetUsernameText(m_strDefaultUserName);
            m_view.SetPasswordText(m_strDefaultPassword);
            m_unsavedValues = false;             
        }

        private bool UsernameSpecialCharValidation()
        {
            bool blnErrorState = false;

            // Reports an error on the first listed special string found anywhere in the user name,
            // so at most one message is shown.
            foreach (string strSpecialChar in AutoLogonConstants.strSpecialCharacters)
            {
                if (m_view.GetUsernameText().IndexOf(strSpecialChar) > -1)
                {  
                    MessageBox.ShowWithKeypadNavigation(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorUsernameSpecialCharacters, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_view.FocusUsername();
                    m_view.SelectAllUsername();
                    blnErrorState = true;
                    break;
                }
            }

            return blnErrorState;
        }

        private bool UsernameMaxLengthValidation()
        {
            bool blnErrorState = false;

            // A name of 105 characters or more fails; exactly 104 passes.
            if (m_view.GetUsernameText().Length > 104)
            {
                MessageBox.ShowWithKeypadNavigation(String.Format(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorUsernameMaxLength, 104.ToString()), Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_view.FocusUsername();
                m_view.SelectAllUsername();
                blnErrorState = true;
            }
           
            return blnErrorState;
        }

        private bool UsernameMinimumLengthValidation()
        {
            bool blnErrorState = false;

            // Only the empty string fails here; a single space passes and is caught by the spaces
            // scan.
            if (m_view.GetUsernameText().Length < 1)
            {
                MessageBox.ShowWithKeypadNavigation(String.Format(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorUsernameMinLength, 1.ToString()), Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_view.FocusUsername();
                m_view.SelectAllUsername();
                blnErrorState = true;
            }

            return blnErrorState;
        }

        private bool UsernameContinuousDotsValidation()
        {
            bool blnErrorState = false,hasValue = false;
            char c;
            String curUserName = m_view.GetUsernameText();

            // Looks for any character other than a dot: ... fails, while .a. and a.b pass.
            for (int i = 0; i < curUserName.Length; i++)
            {
                c = curUserName[i];
                if (c != '.')
                {
                    hasValue = true;
                    break;
                }
            }

            if (!hasValue)
            {   // if disable Username char validation, the entire Username may consist of dot(s), or printed dot(s) and spare area instead
                MessageBox.ShowWithKeypadNavigation(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorUsernameSpecialCharacters, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_view.FocusUsername();
                m_view.SelectAllUsername();
                blnErrorState = true;
            }
            
            return blnErrorState;
        }

        private bool UsernameContinuousSpaceValidation()
        {
            bool blnErrorState = false, hasValue = false;
            char c;
            String curUserName = m_view.GetUsernameText();

            // Same scan for spaces: a name made only of spaces fails, while a mix such as " . "
            // passes both this and the dots scan.
            for (int i = 0; i < curUserName.Length; i++)
            {
                c = curUserName[i];
                if (c != ' ')
                {
                    hasValue = true;
                    break;
                }
            }

            if (!hasValue)
            {
                // Reuses the special-characters message rather than a separate one.
                MessageBox.ShowWithKeypadNavigation(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorUsernameSpecialCharacters, Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_view.FocusUsername();
                m_view.SelectAllUsername();
                blnErrorState = true;
            }
            
            return blnErrorState;
        }

        private bool ValidatePassword()
        {
            bool blnErrorState = false;

            // Only the length is checked against AutoLogonConstants.MaxPasswordLength; an empty
            // password passes.
            if (m_view.GetPasswordText().Length > AutoLogonConstants.MaxPasswordLength)
            {
                MessageBox.ShowWithKeypadNavigation(String.Format(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorPasswordMaxLength, AutoLogonConstants.MaxPasswordLength.ToString()), Ralsanex.SystemSettingsApplication.Properties.Resources.AL_MS_ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_view.FocusPassword();
                m_view.SelectAllPassword();
                blnErrorState = true;
            }

            return blnErrorState;
        }

        #endregion

        /// <summary>
        /// Names used for the WinNT directory lookup of the local Administrators group and its
        /// members method.
        /// </summary>
        private static readonly string ADMINISTRATORS = "administrators";
        private static readonly string GROUP = "group";
        private static readonly string MEMBERS = "members";
        private static readonly string WIN_NT = "WinNT://";
    }
}
