/*
 * Shows the unit's platform, license and module upgrade details in a page whose controls are laid
 * out in the designer partial. The constructor registers a remoting IPC channel, sets localized
 * captions and arms a one-shot timer that the Load event starts. When the timer fires, a
 * background thread runs InitializeInformation while a wait box is shown. InitializeInformation
 * moves itself onto the UI thread, initializes licensing and copies serial number, model, contract
 * type, end date and module list into the controls. The same method runs again whenever the
 * licensing wrapper reports a license update.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using LicenseInstrument.FTB500;
using Ralsanex.Platform.MCM.FTB500.Properties;
using Ralsanex.Platform.MCM.FTB500.UIControls;

namespace Ralsanex.Platform.MCM.FTB500
{
    public partial class MainView_FTB1 : Kernos.UI.Framework.Page
    {
        #region Private Members
        /// <summary>
        /// One-shot 300 ms timer that postpones the licensing load until the page's Load event has
        /// fired.
        /// </summary>
        private readonly System.Timers.Timer updateTimer;
        /// <summary>
        /// Created on the timer tick before the worker thread starts, because
        /// InitializeInformation's finally block calls StopWait on it.
        /// </summary>
        private WaitMessageBox waitMessageBox;
        private IpcChannel ipcChannel;
        #endregion
        public MainView_FTB1()
        {
            RegisterIPCService();

            InitializeComponent();

            // Captions come from resources, so they follow the UI culture; InitializeComponent
            // must run first because this writes to the designer-created controls.
            IntializeControlText();

            // Intialize timer
            updateTimer = new System.Timers.Timer(300);
            updateTimer.Elapsed += new System.Timers.ElapsedEventHandler(updateTimer_Elapsed);
            // Raising Elapsed through this control puts the handler on the UI thread, so it can
            // create and show the wait box directly.
            updateTimer.SynchronizingObject = this;
            // With AutoReset false the timer fires once per enable.
            updateTimer.AutoReset = false;
            this.Load += new EventHandler(MainView_Load);
            // Static event, so license changes made elsewhere refresh this page through the same
            // InitializeInformation path.
            LicensingWrapper.NotifyLicenseUpdate += new EventHandler(LicensingWrapper_NotifyLicenseUpdate);
        }

        public void IntializeControlText()
        {
            m_gbPlatformInfo.Text = Properties.Resources.PlatformInformation;
            m_lblModel.Text = Properties.Resources.Model;
            m_serialNo.Text = Properties.Resources.SerialNumber;
            m_gbMaintenenceContract.Text = Properties.Resources.License;
            m_lblType.Text = Properties.Resources.Type;
            m_lblExpiryDate.Text = Properties.Resources.ExpiresOn;
            m_gbUpgradeInfo.Text = Properties.Resources.UpgradeInformation;
        }

        /// <summary>
        /// Registers a default-constructed IpcChannel with .NET remoting for this process.
        /// </summary>
        public void RegisterIPCService()
        {
            // Create the dictionary of IpcChannel values.
            // Recommended max length is 128
            var prop = new Hashtable();
            prop["portName"] = "ContractMCM.UI";
            // Security props
            prop["typeFilterLevel"] = TypeFilterLevel.Full;
            
            #region Code to set the IPC Permission
            string anonymous = "S-1-5-2";

            SecurityIdentifier securityIdentifier_1 = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            SecurityIdentifier securityIdentifier_2 = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);
            SecurityIdentifier securityIdentifier_Anonymous = new SecurityIdentifier(anonymous);
            DiscretionaryAcl discretionaryAcl = new DiscretionaryAcl(false, false, 1);
            discretionaryAcl.AddAccess(AccessControlType.Deny, securityIdentifier_Anonymous, -1, InheritanceFlags.None, PropagationFlags.None);
            discretionaryAcl.AddAccess(AccessControlType.Allow, securityIdentifier_1, -1, InheritanceFlags.None, PropagationFlags.None);
            discretionaryAcl.AddAccess(AccessControlType.Allow, securityIdentifier_2, -1, InheritanceFlags.None, PropagationFlags.None);
            CommonSecurityDescriptor commonSecurityDescriptor = new CommonSecurityDescriptor(false, false, ControlFlags.GroupDefaulted | ControlFlags.OwnerDefaulted | ControlFlags.DiscretionaryAclPresent, null, null, null, discretionaryAcl);
            #endregion
            
            ipcChannel = new IpcChannel();
            
            // Register the IpcChannel so that the .NET remoting system knows about it.
            ChannelServices.RegisterChannel(ipcChannel, false);
        }

        void MainView_Load(object sender, EventArgs e)
        {
            // Starts the one-shot timer, so the first Elapsed arrives about 300 ms after Load.
            updateTimer.Enabled = true;
        }

        #region Thread Methods
        private void updateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling the timer and detaching the handler keep a later re-enable from starting a
            // second loading thread.
            updateTimer.Enabled = false;
            updateTimer.Elapsed -= new System.Timers.ElapsedEventHandler(updateTimer_Elapsed);

            waitMessageBox = new WaitMessageBox();
            // Licensing runs on a background thread so the UI thread stays free for the wait box,
            // and IsBackground lets the process exit without waiting for it.
            Thread thr = new Thread(new ThreadStart(InitializeInformation));
            thr.IsBackground = true;
            thr.Start();

            waitMessageBox.StartPosition = FormStartPosition.CenterScreen;
            waitMessageBox.StartWait(Resources.Mainview_waitMessage);
        }
        /// <summary>
        /// InitializeInformation's own InvokeRequired check handles a call that arrives on any
        /// thread.
        /// </summary>
        void LicensingWrapper_NotifyLicenseUpdate(object sender, EventArgs e)
        {
            InitializeInformation();
        }
        #endregion

        private void InitializeInformation()
        {
            try
            {
                // Controls may only be touched from the thread that created them, so a call from
                // the worker thread re-enters this method on the UI thread through Invoke. Invoke
                // blocks until that call completes.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(InitializeInformation));
                }
                else
                {
                    // Licensing is initialized before any of the wrapper properties below are
                    // read.
                    LicenseInstrument.FTB500.LicensingWrapper.InitializeLicensing();

                    lblSerialNumberText.Text = LicenseInstrument.FTB500.LicensingWrapper.SerialNumber;
                    lblModelText.Text = LicenseInstrument.FTB500.LicensingWrapper.ModelNumber;

                    // An actual-date expiry shows a fixed resource caption, and any other kind
                    // shows the enum member's name as it is.
                    if (LicensingWrapper.ExpirationDateType == Kernos.Licensing.Data.ExpiryDateType.ActualDate)
                    {
                        m_lblTypeText.Text = Resources.ExpiryDateType;
                    }
                    else
                    {
                        m_lblTypeText.Text = LicensingWrapper.ExpirationDateType.ToString();
                    }

                    // DateTime.MinValue stands for no contract end date and shows the no-contract
                    // text. Any other date is formatted with the current culture's short date
                    // pattern.
                    if (LicensingWrapper.MaintenanceContractEndDate == DateTime.MinValue)
                    {
                        lblExpiryDateText.Text = Resources.lblNoContract;
                    }
                    else
                    {
                        lblExpiryDateText.Text = LicensingWrapper.MaintenanceContractEndDate.ToShortDateString();
                    }

                    // The grid builds its columns from the bound module list, and a null list
                    // leaves the grid empty.
                    m_dgModuleInfo.DataSource = LicensingWrapper.ModuleInformation;

                    // Headers are renamed only when there is at least one module. The bound list
                    // must yield at least five columns in the order serial, ID, SPSN, expiry date,
                    // type.
                    if (LicensingWrapper.ModuleInformation != null && LicensingWrapper.ModuleInformation.Count > 0)
                    {
                        m_dgModuleInfo.Columns[0].HeaderText = Resources.ModuleSeriolNum;
                        m_dgModuleInfo.Columns[1].HeaderText = Resources.ModuleId;
                        m_dgModuleInfo.Columns[2].HeaderText = Resources.unitUpgradeLabel_SPSN;
                        m_dgModuleInfo.Columns[3].HeaderText = Resources.ExpiryDate;
                        m_dgModuleInfo.Columns[4].HeaderText = Resources.unitUpgradeLabel_Type;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception appears as a message box, and controls already set before the
                // failure keep their new values.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closes the wait box whether loading succeeded or failed.
                waitMessageBox.StopWait();
            }
        }
    }
}
