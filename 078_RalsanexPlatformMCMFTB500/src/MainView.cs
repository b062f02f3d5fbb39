/*
 * Shows the device's serial number, model, license type, contract end date and module table, all
 * read from LicensingWrapper. On construction it registers an IPC remoting channel, builds the
 * controls, sets the captions and prepares a one-shot timer that Load starts. When the timer fires
 * on the UI thread, it opens a wait box and starts a background thread on InitializeInformation.
 * That method marshals itself back to the UI thread, reloads licensing, fills the controls and
 * closes the wait box. The same refresh runs whenever LicensingWrapper raises NotifyLicenseUpdate.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500.Properties;
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.Licensing.Data;
using System.Timers;
using System.Threading;
using Ralsanex.Platform.MCM.FTB500.UIControls;
using System.Runtime.Remoting.Channels;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections.Generic;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class MainView : Page
    {
        /// <summary>
        /// Set only in the constructor. With AutoReset false, each Enabled=true gives exactly one
        /// Elapsed after 300 ms.
        /// </summary>
        private readonly System.Timers.Timer updateTimer;
        /// <summary>
        /// Created by the timer handler and stopped in InitializeInformation's finally block.
        /// </summary>
        private WaitMessageBox waitMessageBox;
        private IpcChannel ipcChannel;
        private System.ComponentModel.IContainer components;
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

        public MainView()
        {
            RegisterIPCService();

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            IntializeControlText();
            // Load starts the single 300 ms countdown by enabling the timer; nothing runs before
            // that.
            updateTimer = new System.Timers.Timer(300);
            updateTimer.Elapsed += new ElapsedEventHandler(updateTimer_Elapsed);
            updateTimer.SynchronizingObject = this;
            updateTimer.AutoReset = false;
            Load += new EventHandler(MainView_Load);
            // This static event holds a reference to this view through the handler, and nothing in
            // this class detaches it.
            LicensingWrapper.NotifyLicenseUpdate += new EventHandler(LicensingWrapper_NotifyLicenseUpdate);
           
        }
        /// <summary>
        /// Sets only the fixed captions from resources. The value labels stay empty until
        /// InitializeInformation fills them.
        /// </summary>
        public void IntializeControlText()
        {
           m_gbPlatformInfo.Text = Resources.PlatformInformation;
           m_lblModel.Text = Resources.Model;
           m_serialNo.Text = Resources.SerialNumber;
           m_gbMaintenenceContract.Text = Resources.License;
           m_lblType.Text = Resources.Type;
           m_lblExpiryDate.Text = Resources.ExpiresOn;
           m_gbUpgradeInfo.Text = Resources.UpgradeInformation;
        }

        public void RegisterIPCService()
        {
            IDictionary ipcChannelProperties = new System.Collections.Hashtable();
            ipcChannelProperties["portName"] = "DorlerexMCM.UI";
            ipcChannelProperties["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

            string strDorlerexAllApplicationPackageSID = "S-1-5-2";

            SecurityIdentifier builtinAdminityAccount = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            SecurityIdentifier poweruserAccount = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null); 
            SecurityIdentifier allApplicationPackages = new SecurityIdentifier(strDorlerexAllApplicationPackageSID);
            DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, 1);


            // An access mask of -1 sets every access bit for each entry, and no inheritance or
            // propagation flags apply.
            dacl.AddAccess(AccessControlType.Deny, allApplicationPackages, -1, InheritanceFlags.None, PropagationFlags.None);
            dacl.AddAccess(AccessControlType.Allow, builtinAdminityAccount, -1, InheritanceFlags.None, PropagationFlags.None);
            dacl.AddAccess(AccessControlType.Allow, poweruserAccount, -1, InheritanceFlags.None, PropagationFlags.None);

            ControlFlags controlFlags = (ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted | ControlFlags.DiscretionaryAclPresent);

            CommonSecurityDescriptor securityDescriptor = new CommonSecurityDescriptor(false, false, controlFlags, null, null, null, dacl);

            ipcChannel = new IpcChannel();

            // Registration is process-wide in the remoting system, not tied to this view's
            // lifetime, and nothing in this class unregisters the channel.
            ChannelServices.RegisterChannel(ipcChannel, false);
        }

        private void MainView_Load(object sender, System.EventArgs e)
        {
            updateTimer.Enabled=true;
        }
        /// <summary>
        /// The timer raises Elapsed on the UI thread (its SynchronizingObject). Disabling the timer and
        /// detaching the handler makes this run only once.
        /// </summary>
        private void updateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            updateTimer.Enabled = false;
            updateTimer.Elapsed-=new ElapsedEventHandler(updateTimer_Elapsed);
            waitMessageBox = new WaitMessageBox();
            // The worker thread's only job is to call InitializeInformation, which at once re-runs
            // itself on the UI thread. It is a background thread, so it cannot keep the process
            // alive.
            Thread initializerThread = new Thread(new ThreadStart(this.InitializeInformation));
            initializerThread.IsBackground = true;
            initializerThread.Start();
            waitMessageBox.StartPosition = FormStartPosition.CenterScreen;
            // The wait box is created before the thread starts, so StopWait in
            // InitializeInformation has an object to act on.
            waitMessageBox.StartWait(Resources.Mainview_waitMessage);
        }
        private void LicensingWrapper_NotifyLicenseUpdate(object sender, EventArgs e)
        {
            // Runs on whatever thread raises the event; InitializeInformation's InvokeRequired
            // check moves the work onto the UI thread.
            InitializeInformation();
        }
        private void InitializeInformation()
        {
            try
            {
                // Off the UI thread, the method is re-run synchronously on the UI thread and this
                // copy returns. Both copies still pass through the finally block, so StopWait is
                // reached from each.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(InitializeInformation));
                    return;
                }
                // Licensing is re-initialized on every refresh, before any of its properties are
                // read.
                LicensingWrapper.InitializeLicensing();
                lblSerialNumberText.Text = LicensingWrapper.SerialNumber;
                lblModelText.Text = LicensingWrapper.ModelNumber;
                
                // ExpiryDateType.None shows a resource text; any other value shows the enum
                // member's name as returned by ToString.
                if (LicensingWrapper.ExpirationDateType == ExpiryDateType.None)
                {
                    m_lblTypeText.Text = Resources.ExpiryDateType;
                }
                else
                {
                    m_lblTypeText.Text = LicensingWrapper.ExpirationDateType.ToString();
                }
                // DateTime.MinValue means no contract and shows a resource text. Any other date
                // shows in the current culture's short date format.
                lblExpiryDateText.Text = LicensingWrapper.MaintenanceContractEndDate == DateTime.MinValue ? Resources.lblNoContract : LicensingWrapper.MaintenanceContractEndDate.ToShortDateString();
                m_dgModuleInfo.DataSource = LicensingWrapper.ModuleInformation;
                // The grid is bound even when the list is null. Headers are renamed only when it
                // has rows, and the fixed indexes 0 to 4 require the bound type to expose at least
                // five columns in this order.
                if (LicensingWrapper.ModuleInformation != null && LicensingWrapper.ModuleInformation.Count>0)
                {
                    m_dgModuleInfo.Columns[0].HeaderText = Resources.ModuleSeriolNum;
                    m_dgModuleInfo.Columns[1].HeaderText = Resources.ModuleId;
                    m_dgModuleInfo.Columns[2].HeaderText = Resources.unitUpgradeLabel_SPSN;
                    m_dgModuleInfo.Columns[3].HeaderText = Resources.ExpiryDate;
                    m_dgModuleInfo.Columns[4].HeaderText = Resources.unitUpgradeLabel_Type;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Every outcome, including an exception from any step above that the empty catch
                // swallowed, ends with the wait box stopped.
                waitMessageBox.StopWait();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #endregion


        /// <summary>
        /// Lays out three group boxes stacked at x 33: platform info at y 28, contract at y 189 and
        /// the module grid at y 315. Only the last one anchors to the bottom, so it is the one that
        /// grows with the page.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbPlatformInfo = new System.Windows.Forms.GroupBox();
            this.lblModelText = new System.Windows.Forms.Label();
            this.lblSerialNumberText = new System.Windows.Forms.Label();
            this.m_lblModel = new System.Windows.Forms.Label();
            this.m_serialNo = new System.Windows.Forms.Label();
            this.m_gbMaintenenceContract = new System.Windows.Forms.GroupBox();
            this.m_lblTypeText = new System.Windows.Forms.Label();
            this.m_lblType = new System.Windows.Forms.Label();
            this.lblExpiryDateText = new System.Windows.Forms.Label();
            this.m_lblExpiryDate = new System.Windows.Forms.Label();
            this.m_gbUpgradeInfo = new System.Windows.Forms.GroupBox();
            this.m_dgModuleInfo = new System.Windows.Forms.DataGridView();
            this.m_gbPlatformInfo.SuspendLayout();
            this.m_gbMaintenenceContract.SuspendLayout();
            this.m_gbUpgradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgModuleInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbPlatformInfo
            // 
            this.m_gbPlatformInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_gbPlatformInfo.AutoSize = true;
            this.m_gbPlatformInfo.Controls.Add(this.lblModelText);
            this.m_gbPlatformInfo.Controls.Add(this.lblSerialNumberText);
            this.m_gbPlatformInfo.Controls.Add(this.m_lblModel);
            this.m_gbPlatformInfo.Controls.Add(this.m_serialNo);
            this.m_gbPlatformInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbPlatformInfo.Location = new System.Drawing.Point(33, 28);
            this.m_gbPlatformInfo.Name = "m_gbPlatformInfo";
            this.m_gbPlatformInfo.Size = new System.Drawing.Size(687, 146);
            this.m_gbPlatformInfo.TabIndex = 0;
            this.m_gbPlatformInfo.TabStop = false;
            // 
            // lblModelText
            // 
            this.lblModelText.AutoSize = true;
            this.lblModelText.Location = new System.Drawing.Point(291, 95);
            this.lblModelText.Name = "lblModelText";
            this.lblModelText.Size = new System.Drawing.Size(48, 15);
            this.lblModelText.TabIndex = 4;
            // 
            // lblSerialNumberText
            // 
            this.lblSerialNumberText.AutoSize = true;
            this.lblSerialNumberText.Location = new System.Drawing.Point(291, 45);
            this.lblSerialNumberText.Name = "lblSerialNumberText";
            this.lblSerialNumberText.Size = new System.Drawing.Size(87, 15);
            this.lblSerialNumberText.TabIndex = 3;
            // 
            // m_lblModel
            // 
            this.m_lblModel.AutoSize = true;
            this.m_lblModel.Location = new System.Drawing.Point(44, 95);
            this.m_lblModel.Name = "m_lblModel";
            this.m_lblModel.Size = new System.Drawing.Size(48, 15);
            this.m_lblModel.TabIndex = 1;
            // 
            // m_serialNo
            // 
            this.m_serialNo.AutoSize = true;
            this.m_serialNo.Location = new System.Drawing.Point(44, 45);
            this.m_serialNo.Name = "m_serialNo";
            this.m_serialNo.Size = new System.Drawing.Size(87, 15);
            this.m_serialNo.TabIndex = 0;
            // 
            // m_gbMaintenenceContract
            // 
            this.m_gbMaintenenceContract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblTypeText);
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblType);
            this.m_gbMaintenenceContract.Controls.Add(this.lblExpiryDateText);
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblExpiryDate);
            this.m_gbMaintenenceContract.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbMaintenenceContract.Location = new System.Drawing.Point(33, 189);
            this.m_gbMaintenenceContract.Name = "m_gbMaintenenceContract";
            this.m_gbMaintenenceContract.Size = new System.Drawing.Size(687, 120);
            this.m_gbMaintenenceContract.TabIndex = 1;
            this.m_gbMaintenenceContract.TabStop = false;
            // 
            // m_lblTypeText
            // 
            this.m_lblTypeText.AutoSize = true;
            this.m_lblTypeText.Location = new System.Drawing.Point(294, 66);
            this.m_lblTypeText.Name = "m_lblTypeText";
            this.m_lblTypeText.Size = new System.Drawing.Size(0, 15);
            this.m_lblTypeText.TabIndex = 3;
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(47, 66);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(36, 15);
            this.m_lblType.TabIndex = 2;
            // 
            // lblExpiryDateText
            // 
            this.lblExpiryDateText.AutoSize = true;
            this.lblExpiryDateText.Location = new System.Drawing.Point(294, 30);
            this.lblExpiryDateText.Name = "lblExpiryDateText";
            this.lblExpiryDateText.Size = new System.Drawing.Size(0, 15);
            this.lblExpiryDateText.TabIndex = 1;
            // 
            // m_lblExpiryDate
            // 
            this.m_lblExpiryDate.AutoSize = true;
            this.m_lblExpiryDate.Location = new System.Drawing.Point(47, 30);
            this.m_lblExpiryDate.Name = "m_lblExpiryDate";
            this.m_lblExpiryDate.Size = new System.Drawing.Size(84, 15);
            this.m_lblExpiryDate.TabIndex = 0;
            // 
            // m_gbUpgradeInfo
            // 
            this.m_gbUpgradeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbUpgradeInfo.AutoSize = true;
            this.m_gbUpgradeInfo.Controls.Add(this.m_dgModuleInfo);
            this.m_gbUpgradeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbUpgradeInfo.Location = new System.Drawing.Point(33, 315);
            this.m_gbUpgradeInfo.Name = "m_gbUpgradeInfo";
            this.m_gbUpgradeInfo.Size = new System.Drawing.Size(687, 161);
            this.m_gbUpgradeInfo.TabIndex = 2;
            this.m_gbUpgradeInfo.TabStop = false;
            // 
            // m_dgModuleInfo
            // 
            this.m_dgModuleInfo.AllowUserToAddRows = false;
            this.m_dgModuleInfo.AllowUserToDeleteRows = false;
            this.m_dgModuleInfo.AllowUserToResizeRows = false;
            this.m_dgModuleInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_dgModuleInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgModuleInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgModuleInfo.Location = new System.Drawing.Point(91, 28);
            this.m_dgModuleInfo.Name = "m_dgModuleInfo";
            this.m_dgModuleInfo.ReadOnly = true;
            this.m_dgModuleInfo.Size = new System.Drawing.Size(503, 112);
            this.m_dgModuleInfo.TabIndex = 0;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbUpgradeInfo);
            this.Controls.Add(this.m_gbMaintenenceContract);
            this.Controls.Add(this.m_gbPlatformInfo);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(800, 480);
            this.m_gbPlatformInfo.ResumeLayout(false);
            this.m_gbPlatformInfo.PerformLayout();
            this.m_gbMaintenenceContract.ResumeLayout(false);
            this.m_gbMaintenenceContract.PerformLayout();
            this.m_gbUpgradeInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgModuleInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
