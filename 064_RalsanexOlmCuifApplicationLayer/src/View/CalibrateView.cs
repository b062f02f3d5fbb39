/*
 * Lets the user pick the launch or receive fibre, runs an instrument calibration and reports the
 * outcome. On load it fills the text and message from the shared TestParametersModel, registers
 * its controls with the UI manager and subscribes to MeasureModel.CalibrationCompleted. OK records
 * the calibration type, saves the test parameters, strips the host dialog's close menu item and
 * starts the calibration. The completion handler restores the UI and, on success, writes the
 * measured length into the matching test parameter and closes the dialog. DestroyView undoes the
 * subscription and any registration still held.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Instrument;
using Ralsanex.Kernos.Trial;
using Ralsanex.Otdr;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public class CalibrateView : Page
    {
        #region Constants
        /// <summary>
        /// Passed as the flags argument of RemoveMenu when the last system menu item of the host
        /// dialog is taken off.
        /// </summary>
        private const int CONTROL_POSITION = 1024;
        #endregion

        #region DataMembers

        /// <summary>
        /// Handle returned by GetSystemMenu for the dialog two levels up the parent chain.
        /// </summary>
        private IntPtr menu;
        private MeasureModel measureModel;
        private IUIManager uiManager;
        /// <summary>
        /// True from OnLoad until a deregistration; DestroyView checks it so controls already
        /// deregistered after a successful calibration are not deregistered twice.
        /// </summary>
        private bool controlsRegistered;

        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton xrdbReceive;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton xrdbLaunch;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnOK;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblMessage;

        #endregion

        #region Constructors

        public CalibrateView()
        {
            InitializeComponent();
            // Only the launch button is watched, because setMessage picks the fibre type from
            // xrdbLaunch.Checked alone.
            xrdbLaunch.CheckedChanged += new EventHandler(xrdb_CheckedChangedCommitted);
        }

        #endregion

        #region Public Methods

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            //In all view apart from Allarm view we register as least priority
            navigableZone.ZonePriority = 2;

            //In all type of view adding the ZoneActivationManager into NavigableZone.
            navigableZone.ZoneActivationManager = WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
        }

        #endregion

        #region Overrided members

        /// <summary>
        /// setControlText runs first because setMessage decides which radio buttons are enabled,
        /// and registration skips disabled ones. measureModel is only set here, and both the OK
        /// handler and DestroyView use it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            setControlText();
            RegisterDeregisterUIControls(true);
            measureModel = WorkContext.Services.GetService<MeasureModel>();
            measureModel.CalibrationCompleted += new EventHandler(measureModel_CalibrationCompleted);
        }

        /// <summary>
        /// Adds or removes the five controls in the calibration control set of IUIManager; a radio
        /// button is included only if it is enabled at the moment of the call.
        /// </summary>
        private void RegisterDeregisterUIControls(bool isRegister)
        {
            uiManager = WorkContext.Services.GetService<IUIManager>();
            controlsRegistered = isRegister;

            if (isRegister)
            {
                if (xrdbLaunch.Enabled)
                {
                    uiManager.RegisterCalibrationControls(xrdbLaunch);
                }
                if (xrdbReceive.Enabled)
                {
                    uiManager.RegisterCalibrationControls(xrdbReceive);
                }
                uiManager.RegisterCalibrationControls(xlblMessage);
                uiManager.RegisterCalibrationControls(xbtnCancel);
                uiManager.RegisterCalibrationControls(xbtnOK);
            }
            else
            {
                if (xrdbLaunch.Enabled)
                {
                    uiManager.DeRegisterCalibrationControls(xrdbLaunch);
                }
                if (xrdbReceive.Enabled)
                {
                    uiManager.DeRegisterCalibrationControls(xrdbReceive);
                }
                uiManager.DeRegisterCalibrationControls(xlblMessage);
                uiManager.DeRegisterCalibrationControls(xbtnCancel);
                uiManager.DeRegisterCalibrationControls(xbtnOK);
            }
        }
        private void xrdb_CheckedChangedCommitted(object sender, EventArgs e)
        {
            setMessage();
        }

        private void setControlText()
        {
            xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            xbtnOK.Text = Properties.Resources.ABOUT_OK;
            setMessage();
        }

        /// <summary>
        /// Builds the instruction text from the test parameters. Both activation flags on enables
        /// both buttons and keeps the current choice; one flag on enables and checks only that
        /// button; both off leaves the buttons as they are. Example: launch on and receive off
        /// leaves only xrdbLaunch enabled and checked, so the message uses TC_LAUNCH.
        /// </summary>
        private void setMessage()
        {
            TestParametersModel testParametersModel = TestParametersModel.GetInstance(WorkContext);
            // Model access is bracketed by RegisterMvpPresenter and UnRegisterMvpPresenter with a
            // null presenter, the same pattern used in the OK and completion handlers.
            testParametersModel.RegisterMvpPresenter(null);
            string speType = string.Empty;

            if (testParametersModel.LaunchFiberLengthActivation.Value && testParametersModel.RecieveFiberLengthActivation.Value)
            {
                xrdbLaunch.Enabled = true;
                xrdbReceive.Enabled = true;
            }
            else if (testParametersModel.LaunchFiberLengthActivation.Value && !testParametersModel.RecieveFiberLengthActivation.Value)
            {
                xrdbLaunch.Enabled = true;
                xrdbReceive.Enabled = false;
                // A real change of Checked can raise the launch button's CheckedChanged and run
                // setMessage again as a nested call, which reaches the same branch with the state
                // already set.
                xrdbLaunch.Checked = true;
            }
            else if (!testParametersModel.LaunchFiberLengthActivation.Value && testParametersModel.RecieveFiberLengthActivation.Value)
            {
                xrdbLaunch.Enabled = false;
                xrdbReceive.Enabled = true;
                xrdbReceive.Checked = true;
            }

            // Receive is used whenever launch is not checked, including when neither button is
            // checked.
            if (xrdbLaunch.Checked)
            {
                speType = Properties.Resources.TC_LAUNCH;
            }
            else
            {
                speType = Properties.Resources.TC_RECEIVE;
            }

            // The port picks the second format argument: the Esm port uses CMB_SM_DARK, any other
            // port CMB_SM_LIVE.
            if (testParametersModel.Port.Value == OLMTestParameters.EPort.Esm)
            {
                xlblMessage.Text = string.Format(Properties.Resources.SC_CALIBRATION_MESSAGE, speType, Properties.Resources.CMB_SM_DARK);
            }
            else
            {
                xlblMessage.Text = string.Format(Properties.Resources.SC_CALIBRATION_MESSAGE, speType, Properties.Resources.CMB_SM_LIVE);
            }
            testParametersModel.UnRegisterMvpPresenter(null);
        }

        /// <summary>
        /// OK is disabled here and re-enabled only in measureModel_CalibrationCompleted, so a
        /// second calibration cannot be started while one is running.
        /// </summary>
        private void xbtnOK_Click(object sender, EventArgs e)
        {
            xbtnOK.Enabled = false;
            UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            
            if (xrdbLaunch.Checked) 
            {
                measureModel.CurrentCalibrationType = CalibrationType.LaunchFiber; 
            }
            else
            {
                measureModel.CurrentCalibrationType = CalibrationType.ReceiveFiber; 
            }

            TestParametersModel testParametersModel = TestParametersModel.GetInstance(WorkContext);
            testParametersModel.RegisterMvpPresenter(null);
            testParametersModel.SaveModel((IMvpPresenter)null);
            testParametersModel.UnRegisterMvpPresenter(null);

            // disabling the close (X) button while calibration is in progress.
            //and also setting the close button related property on CalibrationDialog as true
            EnableCloseButton(false);

            // Any return value is ignored; the outcome is handled in
            // measureModel_CalibrationCompleted when CalibrationCompleted is raised.
            WorkContext.Services.GetService<IInstrumentManager>().StartCalibration(measureModel.CurrentCalibrationType);
        }

        /// <summary>
        /// Parent.Parent must be the hosting CalibrateDialogView, since both the menu handle and
        /// the ControlBox cast depend on it. Disabling removes the last system menu item by
        /// position, count minus one; enabling calls GetSystemMenu with bRevert true, which in
        /// Win32 restores the window's default system menu.
        /// </summary>
        private void EnableCloseButton(bool enable)
        {
            if (!enable) 
	        {
                //Removing the close button from the CalibrateView dialog 
                menu = GetSystemMenu(Parent.Parent.Handle, false);
                int count = GetMenuItemCount(menu);
                RemoveMenu(menu, count - 1, CONTROL_POSITION);
            }
            else
            {
                //Adding the close button to the CalibrateView dialog 
                menu = GetSystemMenu(Parent.Parent.Handle, true);
            }
            //This to allow close the Calibrate dialog using ALT+F4 key after completetion of calibration
            (Parent.Parent as CalibrateDialogView).ControlBox = true;
        }

        /// <summary>
        /// Removing through a new delegate works because delegates compare equal by target and
        /// method. Controls are deregistered only if still registered, since a successful
        /// calibration has already done so.
        /// </summary>
        public override void DestroyView()
        {
            measureModel.CalibrationCompleted -= new EventHandler(measureModel_CalibrationCompleted); 
            if (controlsRegistered)
            {
                RegisterDeregisterUIControls(false);
            }
            base.DestroyView();
        }
        private void xbtnCancel_Click(object sender, EventArgs e)
        {
            (this.Parent as Form).Close();
            UseWaitCursor = false;
        }


        /// <summary>
        /// Overrides the default functionality of the ProcessCmdKey to enable handling of keys at
        /// this shell level.
        /// </summary>
        /// <param name="msg">The windows message to process</param>
        /// <param name="keyData">The key value to process</param>
        /// <returns>true if the key is handled by this class, false otherwise</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            //processed space key
            if (keyData == Keys.Space)
            {
                // Returning true swallows Space while OK or Cancel has focus, so Space cannot
                // press either button.
                if (ActiveControl == xbtnOK || ActiveControl == xbtnCancel)
                {
                    return true;
                }
            }
            else if (keyData == Keys.Escape)
            {
                (this.Parent.TopLevelControl as Form).Close();
            }
            // Every other key, Escape included after the form has been closed, falls through to
            // the base handler.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Success needs a result that is not NaN, not zero, and a completion that was not aborted;
        /// a result of 0 or NaN takes the failure path. On success the message is shown, the length
        /// is stored and the dialog closes; a failure with diagnostics shows an error and focuses
        /// OK, and a failure without diagnostics shows nothing. In every case OK is re-enabled and
        /// the close button restored.
        /// </summary>
        private void measureModel_CalibrationCompleted(object sender, EventArgs e)
        {
            UseWaitCursor = false;
            xbtnOK.Enabled = true;
            Form mainForm = WorkContext.Services.GetService<IMainFormService>().GetMainForm();

            TestParametersModel testParameters = TestParametersModel.GetInstance(WorkContext);
            testParameters.RegisterMvpPresenter(null);
            string speType=string.Empty;
            AcquisitionCompletedEventArgs args = e as AcquisitionCompletedEventArgs;
            if (!(double.IsNaN(measureModel.CalibrationResult)) && measureModel.CalibrationResult != 0 && !args.Aborted)
            {
                if (measureModel.CurrentCalibrationType == CalibrationType.LaunchFiber)
                {
                    speType = Properties.Resources.MSG_LAUNCH_CALIBRATION_SUCCESS;
                }
                else
                {
                    speType = Properties.Resources.MSG_RECEIVE_CALIBRATION_SUCCESS;
                }
                string msg = string.Empty;

                // Automatic formatting in the preferred DistanceUnit produces the distance that
                // fills the placeholder of the success text.
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = WorkContext.Services.GetService<IAppPreferenceModel>().DistanceUnit;
                speType = string.Format(speType, OtdrFormatter.CurrentFormatter.FormatDistance(measureModel.CalibrationResult, true));
                if (measureModel.CalibrationDiagnostics != null)
                {
                    // Diagnostics, when present, are placed on a second line below the success
                    // text.
                    msg = string.Format("{0}{1}{2}", speType, Environment.NewLine, measureModel.CalibrationDiagnostics.Description);
                }
                else
                {
                    msg = speType;
                }
                // The controls leave the calibration set before the modal box is shown, and
                // controlsRegistered becomes false for DestroyView.
                RegisterDeregisterUIControls(false);
                MessageBox.ShowWithKeypadNavigation(msg, Properties.Resources.APPLICATION_NAME, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, mainForm);
                // The result is written only after the user dismisses the message box, into the
                // length that matches the calibration type chosen when OK was pressed.
                if (measureModel.CurrentCalibrationType == CalibrationType.LaunchFiber) 
                {
                    testParameters.LaunchFiberLength.Value = (measureModel.CalibrationResult);
                }
                else 
                {
                    testParameters.RecieveFiberLength.Value = (measureModel.CalibrationResult);
                }
                (this.Parent.TopLevelControl as Form).Close();
            }
            else if (measureModel.CalibrationDiagnostics != null)
            {
                MessageBox.ShowWithKeypadNavigation(measureModel.CalibrationDiagnostics.Description, Properties.Resources.APPLICATION_NAME, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error, mainForm);
                (xbtnOK).Focus();
            }

            testParameters.UnRegisterMvpPresenter(null);
            // The power meter view timer restarts after success or failure alike, but only when a
            // power meter plug is present.
            IPlugService plugService = WorkContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (plugService != null)
                plugService.StartPowerMeterViewTimer();
            // Undoes the menu removal made when OK was pressed, whatever the outcome.
            EnableCloseButton(true);
            Cursor.Current = Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region User32 Unmanaged methods

        /// <summary>
        /// User32 imports that only EnableCloseButton uses, to edit the host dialog's system menu.
        /// </summary>
        [DllImport("User32")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        [DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("User32")]
        private static extern int GetMenuItemCount(IntPtr hWnd);

        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateView));
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xrdbReceive = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.xrdbLaunch = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.xbtnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xlblMessage = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xrdbReceive);
            this.navigableZone.Controls.Add(this.xrdbLaunch);
            this.navigableZone.Controls.Add(this.xbtnCancel);
            this.navigableZone.Controls.Add(this.xbtnOK);
            this.navigableZone.Controls.Add(this.xlblMessage);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Font = null;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xrdbReceive
            // 
            this.xrdbReceive.AccessibleDescription = null;
            this.xrdbReceive.AccessibleName = null;
            resources.ApplyResources(this.xrdbReceive, "xrdbReceive");
            this.xrdbReceive.AvsRegistrationName = null;
            this.xrdbReceive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xrdbReceive.BackgroundImage = null;
            this.xrdbReceive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xrdbReceive.Name = "xrdbReceive";
            this.xrdbReceive.Text = Properties.Resources.SC_RECIEVEFIBER_LENGTH;
            this.xrdbReceive.UseVisualStyleBackColor = true;
            // 
            // xrdbLaunch
            // 
            this.xrdbLaunch.AccessibleDescription = null;
            this.xrdbLaunch.AccessibleName = null;
            resources.ApplyResources(this.xrdbLaunch, "xrdbLaunch");
            this.xrdbLaunch.AvsRegistrationName = null;
            this.xrdbLaunch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xrdbLaunch.BackgroundImage = null;
            this.xrdbLaunch.Checked = true;
            this.xrdbLaunch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xrdbLaunch.Name = "xrdbLaunch";
            this.xrdbLaunch.TabStop = true;
            this.xrdbLaunch.Text = Properties.Resources.SC_LAUNCHFIBER_LENGTH;
            this.xrdbLaunch.UseVisualStyleBackColor = true;
            // 
            // xbtnCancel
            // 
            this.xbtnCancel.AccessibleDescription = null;
            this.xbtnCancel.AccessibleName = null;
            resources.ApplyResources(this.xbtnCancel, "xbtnCancel");
            this.xbtnCancel.AvsRegistrationName = null;
            this.xbtnCancel.BackgroundImage = null;
            this.xbtnCancel.CausesValidation = false;
            this.xbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xbtnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnCancel.Name = "xbtnCancel";
            this.xbtnCancel.RepeatKeyboardClick = false;
            this.xbtnCancel.RepeatMouseClick = false;
            this.xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            this.xbtnCancel.UseVisualStyleBackColor = true;
            // 
            // xbtnOK
            // 
            this.xbtnOK.AccessibleDescription = null;
            this.xbtnOK.AccessibleName = null;
            resources.ApplyResources(this.xbtnOK, "xbtnOK");
            this.xbtnOK.AvsRegistrationName = null;
            this.xbtnOK.BackgroundImage = null;
            this.xbtnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnOK.Name = "xbtnOK";
            this.xbtnOK.RepeatKeyboardClick = false;
            this.xbtnOK.RepeatMouseClick = false;
            this.xbtnOK.Text = Properties.Resources.ABOUT_OK;
            this.xbtnOK.UseVisualStyleBackColor = true;
            this.xbtnOK.Click += new System.EventHandler(this.xbtnOK_Click);
            // 
            // xlblMessage
            // 
            this.xlblMessage.AccessibleDescription = null;
            this.xlblMessage.AccessibleName = null;
            resources.ApplyResources(this.xlblMessage, "xlblMessage");
            this.xlblMessage.AvsRegistrationName = null;
            this.xlblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblMessage.Name = "xlblMessage";
            // 
            // CalibrateView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "CalibrateView";
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
