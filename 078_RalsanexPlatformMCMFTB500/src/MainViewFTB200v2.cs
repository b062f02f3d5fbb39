/*
 * Shows platform and license details on a page: serial number, model, license type and maintenance
 * expiry, plus a grid of per-module rows, all read from LicensingWrapper. The constructor
 * registers an IPC remoting channel, builds the controls, sets their localized captions and arms a
 * one-shot timer that the Load event starts. When the timer fires on the UI thread, it creates a
 * wait box and starts a background thread. That thread's InitializeInformation call marshals
 * straight back to the UI thread, fills the controls and stops the wait box. A license-update
 * notification reruns the same fill.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections; // for IDictionary
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500.UIControls;
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.Licensing.Data;
using System.Threading;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class MainViewFTB200v2 : Page
    {

        #region Private Member Variables
        /// <summary>
        /// One-shot 300 ms delay between Load and the first data fill; Elapsed is raised on this
        /// control's thread because SynchronizingObject is set to the page.
        /// </summary>
        private readonly System.Timers.Timer updateTimer;

        /// <summary>
        /// Created in updateTimer_Elapsed and stopped at the end of InitializeInformation, so that
        /// method expects it to be set already.
        /// </summary>
        private WaitMessageBox waitMessageBox;
        private IpcChannel ipcChannel;

        private IContainer components;
        
        #region Forms design control
        private GroupBox m_gbPlatformInfo;
        private GroupBox m_gbMaintenenceContract;
        private GroupBox m_gbUpgradeInfo;
        private Label m_lblModel;
        private Label m_serialNo;
        private Label m_lblExpiryDate;
        private Label lblModelText;
        private Label lblSerialNumberText;
        private Label lblExpiryDateText;
        private Label m_lblTypeText;
        private Label m_lblType;
        private DataGridView m_dgModuleInfo;
        #endregion
        #endregion


        public MainViewFTB200v2()
        {
            RegisterIPCService();
            // Must run before IntializeControlText, which writes captions into the controls
            // created here.
            InitializeComponent();
            IntializeControlText();

            updateTimer = new System.Timers.Timer(300);
            updateTimer.Elapsed += updateTimer_Elapsed;
            updateTimer.SynchronizingObject = this;
            // With AutoReset false the timer fires once; Load enables it, so the first fill starts
            // 300 ms after the page loads.
            updateTimer.AutoReset = false;
            Load += MainView_Load;

            // Static event; each license update reloads every field through InitializeInformation.
            LicensingWrapper.NotifyLicenseUpdate += new EventHandler(LicensingWrapper_NotifyLicenseUpdate);            
        }

        private void IntializeControlText()
        {
            m_gbPlatformInfo.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.PlatformInformation;
            m_lblModel.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.Model;
            m_serialNo.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.SerialNumber;

            m_gbMaintenenceContract.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.License;
            m_lblType.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.Type;
            m_lblExpiryDate.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.ExpiresOn;

            m_gbUpgradeInfo.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.UpgradeInformation;
        }

        #region Event handler
        void MainView_Load(object sender, EventArgs e)
        {
            updateTimer.Enabled = true;
        }
        #endregion

        #region IPC Related Initialization functions

        public void RegisterIPCService()
        {
            IDictionary props = new Hashtable();
            props["portName"] = "DorlerexMCM.UI";
            props["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            
            // Create a Discretionary Acl that denies network access to the port and allows administrators and power users.
            SecurityIdentifier securityId = new SecurityIdentifier(WellKnownSidType.NetworkSid, null);
            // Capacity 1 is only an initial size, and three entries follow. Access mask -1 sets
            // every bit, so the network deny and both allows cover all rights.
            DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, 1);

            dacl.AddAccess(AccessControlType.Deny, securityId, -1,
                           InheritanceFlags.None,
                           PropagationFlags.None);

            SecurityIdentifier AdministratorsSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            SecurityIdentifier PowerUsersSid = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);

            dacl.AddAccess(AccessControlType.Allow, AdministratorsSid, -1,
                           InheritanceFlags.None,
                           PropagationFlags.None);
            dacl.AddAccess(AccessControlType.Allow, PowerUsersSid, -1,
                           InheritanceFlags.None,
                           PropagationFlags.None);

            // Owner, group and SACL are null and defaulted; only the DACL is marked present.
            CommonSecurityDescriptor secDescriptor = new CommonSecurityDescriptor(false, false,
                                                                                  ControlFlags.GroupDefaulted |
                                                                                  ControlFlags.OwnerDefaulted |
                                                                                  ControlFlags.DiscretionaryAclPresent,
                                                                                  null, null, null,
                                                                                  dacl);
            
            // The channel comes from IpcChannel's parameterless constructor and is registered with
            // ensureSecurity false; a second registration under the same default channel name in
            // one process makes RegisterChannel throw.
            ipcChannel = new IpcChannel();
            ChannelServices.RegisterChannel(ipcChannel, false);
        }
        #endregion

        #region UI Control Initialized
        void updateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling and unhooking the handler keep the initial fill from running again even if
            // the timer is re-enabled.
            updateTimer.Enabled = false;
            updateTimer.Elapsed -= updateTimer_Elapsed;

            waitMessageBox = new WaitMessageBox();
            // The thread only hands InitializeInformation back to the UI thread via Invoke, so the
            // real work runs there once the UI thread pumps messages. waitMessageBox is assigned
            // before Start, so it is set by then.
            System.Threading.Thread waitThread = new System.Threading.Thread(InitializeInformation);
            waitThread.IsBackground = true;

            waitThread.Start();

            waitMessageBox.StartPosition = FormStartPosition.CenterScreen;
            waitMessageBox.StartWait(Ralsanex.Platform.MCM.FTB500.Properties.Resources.Mainview_waitMessage);           
        }

        void LicensingWrapper_NotifyLicenseUpdate(object sender, EventArgs e)
        {
            // Reuses the full refresh, which ends by calling StopWait on waitMessageBox.
            InitializeInformation();
        }

        private void InitializeInformation()
        {
            // Called from the background thread, Invoke blocks that thread until this method
            // finishes on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitializeInformation));
                return;
            }

            // Licensing is reinitialized before any property is read, so each refresh reflects
            // current data.
            LicensingWrapper.InitializeLicensing();

            lblSerialNumberText.Text = LicensingWrapper.SerialNumber;
            lblModelText.Text = LicensingWrapper.ModelNumber;

            if (LicensingWrapper.ExpirationDateType == ExpiryDateType.USE_DICTIONARY)
            {
                m_lblTypeText.Text = Ralsanex.Platform.MCM.FTB500.Properties.Resources.ExpiryDateType;
            }
            else
            {
                m_lblTypeText.Text = LicensingWrapper.ExpirationDateType.ToString();
            }

            // DateTime.MinValue marks a missing contract and shows the no-contract text; any other
            // value uses the current culture's short date format.
            lblExpiryDateText.Text = LicensingWrapper.MaintenanceContractEndDate == DateTime.MinValue ? Ralsanex.Platform.MCM.FTB500.Properties.Resources.lblNoContract : LicensingWrapper.MaintenanceContractEndDate.ToShortDateString();
                                  
            m_dgModuleInfo.DataSource = LicensingWrapper.ModuleInformation;

            // Headers are renamed only when rows exist. The five indices assume the data source
            // yields at least five columns in this order; with fewer, Columns[4] throws.
            if (LicensingWrapper.ModuleInformation != null && LicensingWrapper.ModuleInformation.Count > 0)
            {
                m_dgModuleInfo.Columns[0].HeaderText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.ModuleSeriolNum;
                m_dgModuleInfo.Columns[1].HeaderText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.ModuleId;
                m_dgModuleInfo.Columns[2].HeaderText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.unitUpgradeLabel_SPSN;
                m_dgModuleInfo.Columns[3].HeaderText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.ExpiryDate;
                m_dgModuleInfo.Columns[4].HeaderText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.unitUpgradeLabel_Type;
            }
            // Reached whether or not module rows exist, so the wait box closes in both cases.
            waitMessageBox.StopWait();
        }
        #endregion

        #region Dispose Functions
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not when Dispose(false) runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Three 508-wide group boxes are stacked at y 28, 149 and 275. Only the upgrade box is
        /// anchored to the bottom, so it alone stretches vertically when the page resizes. The grid
        /// inside has no anchor and keeps its 400x130 size.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbPlatformInfo = new System.Windows.Forms.GroupBox();
            lblModelText = new System.Windows.Forms.Label();
            lblSerialNumberText = new System.Windows.Forms.Label();
            m_lblModel = new System.Windows.Forms.Label();
            m_serialNo = new System.Windows.Forms.Label();
            m_gbMaintenenceContract = new System.Windows.Forms.GroupBox();
            m_lblTypeText = new System.Windows.Forms.Label();
            m_lblType = new System.Windows.Forms.Label();
            lblExpiryDateText = new System.Windows.Forms.Label();
            m_lblExpiryDate = new System.Windows.Forms.Label();
            m_gbUpgradeInfo = new System.Windows.Forms.GroupBox();
            m_dgModuleInfo = new System.Windows.Forms.DataGridView();
            m_gbPlatformInfo.SuspendLayout();
            m_gbMaintenenceContract.SuspendLayout();
            m_gbUpgradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_dgModuleInfo)).BeginInit();
            SuspendLayout();
            // 
            // m_gbPlatformInfo
            // 
            m_gbPlatformInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            m_gbPlatformInfo.Controls.Add(lblModelText);
            m_gbPlatformInfo.Controls.Add(lblSerialNumberText);
            m_gbPlatformInfo.Controls.Add(m_lblModel);
            m_gbPlatformInfo.Controls.Add(m_serialNo);
            m_gbPlatformInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_gbPlatformInfo.Location = new System.Drawing.Point(33, 28);
            m_gbPlatformInfo.Name = "m_gbPlatformInfo";
            m_gbPlatformInfo.Size = new System.Drawing.Size(508, 110);
            m_gbPlatformInfo.TabIndex = 0;
            m_gbPlatformInfo.TabStop = false;
            // 
            // lblModelText
            // 
            lblModelText.AutoSize = true;
            lblModelText.Location = new System.Drawing.Point(291, 70);
            lblModelText.Name = "lblModelText";
            lblModelText.Size = new System.Drawing.Size(48, 15);
            lblModelText.TabIndex = 4;
            // 
            // lblSerialNumberText
            // 
            lblSerialNumberText.AutoSize = true;
            lblSerialNumberText.Location = new System.Drawing.Point(291, 30);
            lblSerialNumberText.Name = "lblSerialNumberText";
            lblSerialNumberText.Size = new System.Drawing.Size(87, 15);
            lblSerialNumberText.TabIndex = 3;
            // 
            // m_lblModel
            // 
            m_lblModel.AutoSize = true;
            m_lblModel.Location = new System.Drawing.Point(44, 70);
            m_lblModel.Name = "m_lblModel";
            m_lblModel.Size = new System.Drawing.Size(48, 15);
            m_lblModel.TabIndex = 1;
            // 
            // m_serialNo
            // 
            m_serialNo.AutoSize = true;
            m_serialNo.Location = new System.Drawing.Point(44, 30);
            m_serialNo.Name = "m_serialNo";
            m_serialNo.Size = new System.Drawing.Size(87, 15);
            m_serialNo.TabIndex = 0;
            // 
            // m_gbMaintenenceContract
            // 
            m_gbMaintenenceContract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            m_gbMaintenenceContract.Controls.Add(m_lblTypeText);
            m_gbMaintenenceContract.Controls.Add(m_lblType);
            m_gbMaintenenceContract.Controls.Add(lblExpiryDateText);
            m_gbMaintenenceContract.Controls.Add(m_lblExpiryDate);
            m_gbMaintenenceContract.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_gbMaintenenceContract.Location = new System.Drawing.Point(33, 149);
            m_gbMaintenenceContract.Name = "m_gbMaintenenceContract";
            m_gbMaintenenceContract.Size = new System.Drawing.Size(508, 120);
            m_gbMaintenenceContract.TabIndex = 1;
            m_gbMaintenenceContract.TabStop = false;
            // 
            // m_lblTypeText
            // 
            m_lblTypeText.AutoSize = true;
            m_lblTypeText.Location = new System.Drawing.Point(294, 66);
            m_lblTypeText.Name = "m_lblTypeText";
            m_lblTypeText.Size = new System.Drawing.Size(0, 15);
            m_lblTypeText.TabIndex = 3;
            // 
            // m_lblType
            // 
            m_lblType.AutoSize = true;
            m_lblType.Location = new System.Drawing.Point(47, 66);
            m_lblType.Name = "m_lblType";
            m_lblType.Size = new System.Drawing.Size(36, 15);
            m_lblType.TabIndex = 2;
            // 
            // lblExpiryDateText
            // 
            lblExpiryDateText.AutoSize = true;
            lblExpiryDateText.Location = new System.Drawing.Point(294, 30);
            lblExpiryDateText.Name = "lblExpiryDateText";
            lblExpiryDateText.Size = new System.Drawing.Size(73, 15);
            lblExpiryDateText.TabIndex = 1;
            // 
            // m_lblExpiryDate
            // 
            m_lblExpiryDate.AutoSize = true;
            m_lblExpiryDate.Location = new System.Drawing.Point(47, 30);
            m_lblExpiryDate.Name = "m_lblExpiryDate";
            m_lblExpiryDate.Size = new System.Drawing.Size(84, 15);
            m_lblExpiryDate.TabIndex = 0;
            // 
            // m_gbUpgradeInfo
            // 
            m_gbUpgradeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            m_gbUpgradeInfo.AutoSize = true;
            m_gbUpgradeInfo.Controls.Add(m_dgModuleInfo);
            m_gbUpgradeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_gbUpgradeInfo.Location = new System.Drawing.Point(33, 275);
            m_gbUpgradeInfo.Name = "m_gbUpgradeInfo";
            m_gbUpgradeInfo.Size = new System.Drawing.Size(508, 144);
            m_gbUpgradeInfo.TabIndex = 2;
            m_gbUpgradeInfo.TabStop = false;
            // 
            // m_dgModuleInfo
            // 
            m_dgModuleInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_dgModuleInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_dgModuleInfo.Location = new System.Drawing.Point(54, 24);
            m_dgModuleInfo.Name = "m_dgModuleInfo";
            m_dgModuleInfo.Size = new System.Drawing.Size(400, 130);
            m_dgModuleInfo.TabIndex = 0;
            // 
            // MainViewFTB200v2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_gbUpgradeInfo);
            Controls.Add(m_gbMaintenenceContract);
            Controls.Add(m_gbPlatformInfo);
            Name = "MainViewFTB200v2";
            Size = new System.Drawing.Size(568, 496);
            m_gbPlatformInfo.ResumeLayout(false);
            m_gbPlatformInfo.PerformLayout();
            m_gbMaintenenceContract.ResumeLayout(false);
            m_gbMaintenenceContract.PerformLayout();
            m_gbUpgradeInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_dgModuleInfo)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
