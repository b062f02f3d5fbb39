/*
 * Shows the authentication dialog: it hosts an AuthenticationView page in its workspace and offers
 * OK, Close and Test Connection buttons. The OK and Test Connection handlers read the user name,
 * password and domain from the shared IAppGlobalSettingService, not from controls on this form,
 * and check them with the Win32 LogonUser call. OK also turns a drive-letter package path into its
 * network form through WNetGetUniversalName, copies the credentials into the settings manager and
 * the settings entry it reads, and closes the form. Any logon token obtained is released with
 * CloseHandle in a finally block.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
    
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.Settings;
using Ralsanex.Platform.UpdateManager.Properties;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Matches the Win32 REMOTE_NAME_INFO layout that WNetGetUniversalName writes at info level 2:
    /// three string pointers in the order universal name, connection name, remaining path.
    /// Marshal.PtrToStructure fills an instance from the returned buffer, so the field order must
    /// not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), Serializable]
    internal class MyUNC
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public String UniversalName;
        [MarshalAs(UnmanagedType.LPStr)]
        public String ConnectionName;
        [MarshalAs(UnmanagedType.LPStr)]
        public String RemainingPath;
    }

    /// <summary>
    /// Defines the design of Authentication View
    /// </summary>
    public class AuthenticationForm : SingleWorkspaceForm
    {
        #region Members
        /// <summary>
        /// Taken again from SettingsWrapper at the start of each OK or Test Connection click, so it
        /// holds whatever instance the last click obtained.
        /// </summary>
        private ISettingsManager settingsMgr;
        /// <summary>
        /// Source of the credentials and package path both handlers use; it is resolved by service
        /// name in the constructor and never reassigned.
        /// </summary>
        private readonly IAppGlobalSettingService globalSettingService;
        #endregion

        /// <summary>
        /// Callers of this constructor must hold full trust under code access security.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        public AuthenticationForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Set the Control to the base because the Base control size and location are used in 
            //"PageController" Control, that same has to be used in this controller.

            this.WorkspaceView.GetControl().Size = new Size(508, 295);
            // The view is anchored to all four sides, so it grows with the form; this minimum
            // keeps it from shrinking below its starting size of 508 by 295.
            this.WorkspaceView.GetControl().MinimumSize = new Size(508, 295);
            this.WorkspaceView.GetControl().Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                AnchorStyles.Right);
            this.WorkspaceView.GetControl().Location = new Point(2, 42);


            // The page is registered with view instance number 1 and added to the controller under
            // the name AuthenticationView.
            IViewBuilder viewBuilder = new PageBuilder<AuthenticationView>(base.WorkContext,
                new ViewID(typeof(AuthenticationView), 1));

            formWorkspaceBuilder.Controller.AddView(viewBuilder, new ViewInfo("AuthenticationView", string.Empty));

            globalSettingService = workContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService); 
        }

        #region Events

        /// <summary>
        /// handles the button "OK" click event.
        /// </summary>
        /// <param name="sender">Object Identity</param>
        /// <param name="e">contains the information about event.</param>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // Each click takes the settings manager afresh before checking input.
            settingsMgr = SettingsWrapper.GetInstance();
            // All three values must be non-blank after trimming, so a value of only spaces counts
            // as blank. A domain of "  " stops here with an error, and nothing in settings
            // changes.
            if (string.IsNullOrEmpty(globalSettingService.UserName.Trim()) ||
                string.IsNullOrEmpty(globalSettingService.Password.Trim()) ||
                string.IsNullOrEmpty(globalSettingService.DomainName.Trim()))
            {
                MessageBox.Show("Please enter valid credentials ", @"Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            // Clears the manager's stored credentials before the logon attempt. If the logon is
            // rejected the handler returns with these left empty, so a failed OK leaves the
            // manager without credentials.
            settingsMgr.Domain = settingsMgr.Password = settingsMgr.Username = string.Empty;
            // The settings entry read here is the object that the package path and, further down,
            // the credentials are written into.
            ISettingsInfo settings = settingsMgr.ReadSettingEntry();
            if (!string.IsNullOrEmpty(globalSettingService.UserName) ||
                !string.IsNullOrEmpty(globalSettingService.Password) ||
                !string.IsNullOrEmpty(globalSettingService.DomainName))
            {
                IntPtr token = new IntPtr(0);
                try
                {
                    token = IntPtr.Zero;
                    // Logon type 2 is an interactive logon and provider 0 the default provider; on
                    // success token receives a handle that the finally block closes.
                    bool LoggeduinUser = LogonUser(globalSettingService.UserName, globalSettingService.DomainName, globalSettingService.Password, 2, 0,
                         ref token);
                    if (!LoggeduinUser)
                    {
                        Marshal.GetLastWin32Error();
                        MessageBox.Show(Resources.Message_TestConnectionFail, Resources.Message_AuthenticationMessageHeader,
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    else
                    {
                        // Only a path with no double backslash anywhere is resolved, so
                        // "Z:\Packages" is converted through the mapped drive while
                        // "\\server\share" is kept as typed.
                        if (!globalSettingService.SoftwarePackagePath.Contains(@"\\"))
                        {
                            // The call writes the REMOTE_NAME_INFO header and the strings it
                            // points to into this one unmanaged block, so the 2000 bytes must hold
                            // both.
                            int bufferSize = 2000;
                            IntPtr ptr = Marshal.AllocHGlobal(bufferSize);
                            int retVal = WNetGetUniversalName(globalSettingService.SoftwarePackagePath, 2, ptr, ref bufferSize);
                            // A return of 0 means success; any other result, such as for a path on
                            // a local drive, leaves settings.SoftwarePackagePath unchanged.
                            if (retVal == 0)
                            {
                                MyUNC structure = new MyUNC();
                                Marshal.PtrToStructure(ptr, structure);
                                settings.SoftwarePackagePath = structure.UniversalName;
                            }
                            // Freed on both outcomes; on success PtrToStructure has already copied
                            // the strings out of this block.
                            Marshal.FreeHGlobal(ptr);
                        }
                        // Credentials reach the manager only after a successful logon.
                        settingsMgr.Username = globalSettingService.UserName;
                        settingsMgr.Password = globalSettingService.Password;
                        settingsMgr.Domain = globalSettingService.DomainName;
                        // Close does not leave this handler. Execution goes on to the settings
                        // writes below, so the entered credentials are stored on every path that
                        // gets past the blank check, except a rejected logon, which returns early.
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    // A caught exception does not return, so control falls through to the settings
                    // writes after the try block.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The token stays zero when LogonUser fails or throws, so only a real handle
                    // is closed.
                    if (token != IntPtr.Zero)
                    {
                        CloseHandle(token);
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.Message_AuthenticationMessage,Resources.Message_AuthenticationMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            // Reached after a successful logon and after a caught exception; the settings entry
            // gets the values even when the manager's copy was not set.
            settings.UserName = globalSettingService.UserName;
            settings.Password = globalSettingService.Password;
            settings.DomainName = globalSettingService.DomainName;
            Close();
        }

        /// <summary>
        /// Handles the Cancel button click event.
        /// </summary>
        /// <param name="sender">Object Identity</param>
        /// <param name="e">Contains the information of the Event</param>
        void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Test the Authentication by clicking on this button
        /// </summary>
        /// <param name="sender">Object Identity</param>
        /// <param name="e">Contains the information of the Event</param>
        private void m_btnTestConnection_Click(object sender, EventArgs e)
        {
            // Unlike OK, one non-empty value is enough to attempt the logon, no trimming is
            // applied, and this handler assigns no settings values.
            if (!string.IsNullOrEmpty(globalSettingService.UserName) || !string.IsNullOrEmpty(globalSettingService.Password) ||
                !string.IsNullOrEmpty(globalSettingService.DomainName))
            {
                settingsMgr = SettingsWrapper.GetInstance();
                settingsMgr.ReadSettingEntry();
                IntPtr token = new IntPtr(0);
                try
                {
                    token = IntPtr.Zero;
                    // The same interactive logon as in OK; the outcome is only reported to the
                    // user, and the token is closed right after.
                    bool LoggeduinUser = LogonUser(globalSettingService.UserName, globalSettingService.DomainName, globalSettingService.Password, 2, 0,
                         ref token);
                    if (!LoggeduinUser)
                    {
                        Marshal.GetLastWin32Error();
                        MessageBox.Show(Resources.Message_TestConnectionFail, Resources.Button_TestConnection,
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show(Resources.Message_TestConnectionSuccess, Resources.Button_TestConnection, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (token != IntPtr.Zero)
                    {
                        CloseHandle(token);
                    }
                }

            }
            else
            {
                MessageBox.Show(Resources.Message_AuthenticationMessage, Resources.Message_AuthenticationMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Used for the package-path conversion in the OK handler; it returns a Win32 error code
        /// rather than throwing.
        /// </summary>
        [DllImport("mpr.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int WNetGetUniversalName(
                    String lpLocalPath,
                    [MarshalAs(UnmanagedType.U4)] int dwInfoLevel,
                    IntPtr lpBuffer,
                    [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

        /// <summary>
        /// SetLastError is on so that Marshal.GetLastWin32Error can read the failure code after a
        /// false return.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public extern static bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Kernos.Windows.Controls.XButton m_btnOk;
        private Kernos.Windows.Controls.XButton m_btnCancel;
        private Kernos.Windows.Controls.XLabel m_lblAuthenticationFormTitle;
        private Kernos.Windows.Controls.XButton m_btnTestConnection;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnOk = new Kernos.Windows.Controls.XButton();
            this.m_btnCancel = new Kernos.Windows.Controls.XButton();
            this.m_lblAuthenticationFormTitle = new Kernos.Windows.Controls.XLabel();
            this.m_btnTestConnection = new Kernos.Windows.Controls.XButton();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.SuspendLayout();
            // 
            // m_lblAuthenticationFormTitle
            // 
            this.m_lblAuthenticationFormTitle.AutoSize = true;
            this.m_lblAuthenticationFormTitle.Location = new System.Drawing.Point(2, 5);
            this.m_lblAuthenticationFormTitle.Size = new System.Drawing.Size(80, 42);
            this.m_lblAuthenticationFormTitle.ForeColor = Color.White;
            this.m_lblAuthenticationFormTitle.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblAuthenticationFormTitle.Font = new System.Drawing.Font("Tahoma",12, System.Drawing.FontStyle.Bold);
            this.m_lblAuthenticationFormTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_btnOk
            // 
            this.m_btnOk.ControlID = null;
            this.m_btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.Location = new System.Drawing.Point(305, 352);
            this.m_btnOk.Name = "m_btnClose";
            this.m_btnOk.Size = new System.Drawing.Size(100, 35);
            this.m_btnOk.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = Resources.Button_Ok;
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);           
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.ControlID = null;
            this.m_btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.Location = new System.Drawing.Point(407, 352);
            this.m_btnCancel.Name = "m_btnSave";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = Resources.Button_Close;
            this.m_btnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.WaitForUpdate = false;
            this.m_btnCancel.WaitForUpdateTimeout = 1000;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnTestConnection
            // 
            this.m_btnTestConnection.ControlID = null;
            this.m_btnTestConnection.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.m_btnTestConnection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnTestConnection.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnTestConnection.Location = new System.Drawing.Point(153, 352);
            this.m_btnTestConnection.Name = "m_btnSave";
            this.m_btnTestConnection.Size = new System.Drawing.Size(150, 35);
            this.m_btnTestConnection.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular);
            this.m_btnTestConnection.TabIndex = 0;
            this.m_btnTestConnection.Text = Resources.Button_TestConnection;
            this.m_btnTestConnection.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnTestConnection.UseVisualStyleBackColor = true;
            this.m_btnTestConnection.WaitForUpdate = false;
            this.m_btnTestConnection.WaitForUpdateTimeout = 1000;
            this.m_btnTestConnection.Click += new System.EventHandler(this.m_btnTestConnection_Click);
            // 
            // Authentication
            // 
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.MinimumSize = new System.Drawing.Size(518, 429);
            this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnTestConnection);
            this.Controls.Add(this.m_lblAuthenticationFormTitle);
            this.Name = "Authentication";
            this.Text = Resources.Authentication_lablelHeader;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
