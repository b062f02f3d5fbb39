/*
 * Builds the application's main user interface and keeps its controls in step with the instrument.
 * The constructor registers services and builds the application. It then hooks the main form,
 * start button, preference and power meter events, and runs the startup trial check. The start
 * button drives StartStopMeasurement, which may save the current file before starting acquisition
 * or may stop a running one. Each UpdateUIState overload maps the instrument state onto the
 * registered control lists, the side bar, the start button and the power meter tab. Form closing
 * and power meter abort both pass through cancelSaveFileOperation, which can save, ask the user,
 * and release the instrument and the application.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Trial;
    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using System.IO;

    /// <summary>
    /// Manages use interface.
    /// </summary>
    public class UIManager : IUIManager
    {
        /// <summary>
        /// Service container shared with every object created here, and the source of every service
        /// looked up later.
        /// </summary>
        private readonly IWorkContext workContext;
        private IApplicationBuilder baseApplicationBuilder;
        private IStartButtonService startButtonService;
        /// <summary>
        /// Controls registered for acquisition; they are disabled while an acquisition runs or the
        /// instrument is busy.
        /// </summary>
        private List<Control> controls = new List<Control>();
        /// <summary>
        /// Controls registered for calibration; only a Busy instrument state disables them.
        /// </summary>
        private List<Control> calibrationControls = new List<Control>();
        /// <summary>
        /// Set by registerMainFormEvents; the constructor closes it when the trial dialog is
        /// refused, and it owns the acquisition-in-progress message box.
        /// </summary>
        private Form mainForm;
        /// <summary>
        /// Its InstrumentState and IsAcquisitionInProgress decide every enable and disable decision
        /// in this class.
        /// </summary>
        private IInstrumentManager instrumentManager;
        /// <summary>
        /// Holds the daily trial check timer; disposeApplication stops that timer.
        /// </summary>
        private TrialModeManager trialModeManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIManager"/> class.
        /// </summary>
        public UIManager(IWorkContext workContext)
        {
            this.workContext = workContext;
            // Created first because the methods below read its state.
            this.instrumentManager = new InstrumentManager(workContext);

            PluginManager pluginManager = new PluginManager(workContext);
            // Registered before the application is built, because later lookups of
            // IPlugManagerService, here and in the private methods, expect this instance.
            workContext.Services.RegisterService(pluginManager, typeof(IPlugManagerService), "PlugInManagerService");

            // An IUIManager that is already registered is kept; this instance then serves only as
            // the event subscriber.
            if (!this.workContext.Services.IsRegistered<IUIManager>())
            {
                this.workContext.Services.RegisterService(this, typeof(IUIManager), "UIManager");
            }

            baseApplicationBuilder = new BaseApplicationBuilder(workContext);
            // The services below, such as the start button, MeasureModel and the main form, are
            // looked up only after the application is built.
            baseApplicationBuilder.BuildApplication();

            // Runs before the trial check at 205, because a refused trial closes mainForm, which
            // this call assigns.
            this.registerMainFormEvents(workContext);

            startButtonService = workContext.Services.GetService<IStartButtonService>();

            // Without a start button service, clicks are simply not wired.
            if (startButtonService != null)
            {
                startButtonService.Click += new EventHandler(this.startButtonService_Click);
            }

            // Whenever a preference changes, Preference_DataElementUpdated re-applies the
            // EnableFile switch.
            workContext.Services.GetService<MeasureModel>().Preference.DataElementUpdated += new EventHandler(this.Preference_DataElementUpdated);

            IPlugService plugin = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            // With no power meter plug, the abort notification is not handled.
            if (plugin != null)
            {
                ((IQuickPowerSaveService)plugin).NotifyApplicationToAbort -= new EventHandler(this.powerMeterPlug_NotifyApplicationToAbort);
                ((IQuickPowerSaveService)plugin).NotifyApplicationToAbort += new EventHandler(this.powerMeterPlug_NotifyApplicationToAbort);
            }

            // When the trial service is available, the TrialModeManager constructor subscribes to
            // resume notifications, checks expiry at once and starts a 24-hour repeating check.
            trialModeManager = new TrialModeManager(workContext);

            // A false result means the user dismissed the trial dialog without OK. The form is
            // then closed, and the splash screen is closed only if the warning setting, just
            // rewritten from the dialog's checkbox, is still on.
            if (!ManageTrial(this.workContext))
            {
                //UIManager application should stop
                this.mainForm.Close();

                //Make sure that the splashscreen is closed to avoid blocking close operation
                if (Settings.Default.DisplayStartupTrialWarning)
                    workContext.Services.GetService<SplashScreenController>().CloseSplashScreen();
            }

        }

        /// <summary>
        /// Returns true unless the trial dialog is shown and the user does not press OK. The
        /// platform lacking trial support, or the option already being activated without trial,
        /// both return true without showing anything. Being static, it can run without a UIManager
        /// instance.
        /// </summary>
        internal static bool ManageTrial(IWorkContext context)
        {
            // Stays true on every path except a dialog answer other than OK.
            bool splashSecuenceOn = true;
            // If TRIAL is available
            if (TrialModeService.IsAvailableOnPlatform)
            {
                // Get the option service
                OlmOptionService olmOptionService = OlmOptionService.GetInstance(context);
                // A fully activated option skips trial handling entirely.
                if (!olmOptionService.IsOlmOptionActivatedNoTrial)
                {
                    // Get trial information
                    TrialInformation information = TrialMode.GetTrialInformation(TrialModeService.UniqueName, true);
                    // If trial is not exist, create it
                    if (information.TrialState == TrialState.NotExisting)
                    {
                        // The first run creates the trial record. It is then read again and the
                        // warning flag is forced on, so the dialog can appear for the new trial.
                        TrialMode.CreateTrialInformation(TrialModeService.UniqueName, TrialModeService.DurationInDays);
                        // This re-read passes false to GetTrialInformation, unlike the first read
                        // at the top of this block.
                        information = TrialMode.GetTrialInformation(TrialModeService.UniqueName, false);
                        Settings.Default.DisplayStartupTrialWarning = true;
                        Settings.Default.Save();
                    }
                    
                    // Records whether the trial was already expired at startup, before the dialog
                    // can start a trial.
                    TrialModeService.TrialExpiredOnStartup = information.TrialState == TrialState.Expired;
                    
                    // An expired trial always shows the dialog. A counting or starting trial shows
                    // it only while the warning setting is on, for example a trial in DaysCounting
                    // after the user ticked the do-not-display box gets no dialog.
                    if (information.TrialState == TrialState.Expired || (Settings.Default.DisplayStartupTrialWarning && (information.TrialState == TrialState.DaysCounting || information.TrialState == TrialState.Starting)))
                    {
                        // Show dialog
                        TrialDialog dialog = new TrialDialog(true, context, information);
                        // Modal, so startup waits for the user's answer.
                        DialogResult result = dialog.ShowDialog();
                        // Saved whatever the answer is, so the checkbox choice applies to the next
                        // startup even when the user refuses.
                        Settings.Default.DisplayStartupTrialWarning = !dialog.DontDisplayMessageAgain;
                        Settings.Default.Save();
                        // Only OK lets startup continue; an expired trial answered with OK still
                        // continues here.
                        if (result == DialogResult.OK)
                        {
                            // Start trial if needed
                            if (dialog.StartTrial)
                                TrialMode.StartTrial(TrialModeService.UniqueName, TrialModeService.DurationInDays);
                            // Runs for every OK answer, whether or not a trial was started.
                            olmOptionService.ResetIndicators(true);
                        }
                        else
                        {
                            // Makes the constructor close the main form.
                            splashSecuenceOn = false;
                        }
                    }
                }
            }
            // Caller closes the application on false.
            return splashSecuenceOn;
        }

        /// <summary>
        /// Preference_DataElementUpdated
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Preference_DataElementUpdated(object sender, EventArgs e)
        {
            // The sender is expected to be the preference data element, whose Value holds the new
            // preferences.
            VariableDataElement<IAppPreferenceModel> model = sender as VariableDataElement<IAppPreferenceModel>;
            // Shows or hides file features to match the EnableFile preference.
            baseApplicationBuilder.EnableDisableFileFunctionality(model.Value.EnableFile);
        }

        /// <summary>
        /// This method implements start stop main button click
        /// </summary>
        public void StartStopMeasurement()
        {
            // Clicks are ignored while the button is disabled, for example during the transitional
            // instrument states set in UpdateUIState.
            if (startButtonService.Enabled == true)
            {
                // Captured before the button state is flipped, so the decision below uses the
                // state at click time.
                State olmApplicationState = instrumentManager.InstrumentState;
                // Set when a save fails or the user cancels it; it then blocks the acquisition
                // start.
                bool isCancelDuringSave = false;
                MeasureModel olmMeasure = workContext.Services.GetService<MeasureModel>();
                // Button shows Start: an acquisition is requested, so a modified measure is saved
                // first when file handling is on.
                if (startButtonService.State == StartButtonState.Start)
                {
                    if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
                    {
                        if (olmMeasure.IsOlmMeasureModified)
                        {
                            // Save the file.
                            if (!workContext.Services.GetService<FileManager>().SaveCurrentFile(ref isCancelDuringSave))
                            {
                                // A failed save is treated the same as a user cancel.
                                isCancelDuringSave = true;
                            }
                        }
                    }
                    // The label flips to Stop at once; the check at 306 then acts on the flipped
                    // state.
                    startButtonService.State = StartButtonState.Stop;
                }
                else
                {
                    // Button showed Stop: a stop is requested.
                    startButtonService.State = StartButtonState.Start;
                }


                // Stop here means the user asked to start.
                if (startButtonService.State == StartButtonState.Stop)
                {
                    // An acquisition starts only from Ready.
                    if (olmApplicationState == State.Ready)
                    {
                        // Example: the instrument is Ready, the file is modified and the user
                        // cancels the save. This block is skipped, and UpdateUIState at 328 puts
                        // the button back to an enabled Start.
                        if (!isCancelDuringSave)
                        {
                            // The new acquisition replaces the last measure, so the on-screen file
                            // name and file-changed listeners are cleared to an empty name.
                            olmMeasure.PreserveLastState = false;
                            workContext.Services.GetService<IStatusStripMessageService>().FileNameText = string.Empty;
                            workContext.Services.GetService<FileManager>().RaiseFileChanged(string.Empty);
                            // Side bar and start button are locked until UpdateUIState re-enables
                            // them for the new instrument state.
                            this.setEnabledPropertyOfSideBarControls(false);

                            this.startButtonService.Enabled = false;

                            // Current test parameters are saved with no presenter attached before
                            // the acquisition reads them; the register and unregister calls
                            // bracket the save.
                            TestParametersModel model = TestParametersModel.GetInstance(workContext);
                            model.RegisterMvpPresenter(null);
                            model.SaveModel(null);
                            model.UnRegisterMvpPresenter(null);

                            // Called last, after the UI is locked and the parameters are saved.
                            instrumentManager.StartAcquisition();
                        }
                        else
                        {
                            // Re-derives the button and controls from the instrument state,
                            // undoing the Stop label set at 298.
                            this.UpdateUIState();
                        }
                    }
                }
                else
                {
                    // A stop is sent only while the instrument is Busy.
                    if (olmApplicationState == State.Busy)
                    {
                        instrumentManager.StopAcquisition();
                    }
                }
            }
        }

        #region IUIManager Members

        /// <summary>
        /// Updates UI According to the new state.
        /// </summary>
        /// <param name="isCalibration">isCalibration</param>
        public void UpdateUIState(bool isCalibration)
        {
            // isCalibration selects whether only the calibration controls are refreshed.
            this.UpdateUIState(instrumentManager.InstrumentState, isCalibration);
        }

        /// <summary>
        /// updates UI state.
        /// </summary>
        public void UpdateUIState()
        {
            // Same as UpdateUIState(false): acquisition controls, button, side bar and power meter
            // tab.
            this.UpdateUIState(instrumentManager.InstrumentState, false);
        }

        /// <summary>
        /// Updates UI According to the new state.
        /// </summary>
        /// <param name="instrumentState">state of instrument.</param>
        /// <param name="isCalibration">isCalibration</param>        
        public void UpdateUIState(State instrumentState, bool isCalibration)
        {
            // With isCalibration true, only the calibration list is refreshed and the button, side
            // bar and tab keep their state.
            if (!isCalibration)
            {
                // Acquisition controls follow IsAcquisitionInProgress as well as the state passed
                // in.
                this.decideAndSetEnabledPropertyOfControls();

                switch (instrumentState)
                {
                    // While busy, the button stays enabled as Stop so that the acquisition can be
                    // stopped.
                    case State.Busy:
                        this.startButtonService.Enabled = true;
                        this.startButtonService.State = StartButtonState.Stop;
                        this.setEnabledPropertyOfSideBarControls(false);
                        this.setEnabledPropertyOfPowerMeterTab(false);
                        break;
                    // Transitional states show a disabled Start, so StartStopMeasurement ignores
                    // clicks until Ready.
                    case State.Unknown:
                    case State.Initializing:
                    case State.PrepareForAcquisition:
                    case State.Disconnecting:
                        this.startButtonService.State = StartButtonState.Start;
                        this.startButtonService.Enabled = false;
                        this.setEnabledPropertyOfSideBarControls(false);
                        this.setEnabledPropertyOfPowerMeterTab(false);
                        break;
                    // Ready is the only state that re-enables the side bar and the power meter
                    // tab.
                    case State.Ready:
                        this.startButtonService.State = StartButtonState.Start;
                        this.startButtonService.Enabled = true;
                        this.setEnabledPropertyOfSideBarControls(true);
                        this.setEnabledPropertyOfPowerMeterTab(true);
                        break;
                }
            }
            else
            {
                this.decideAndSetEnabledPropertyOfCalibrationControls();
            }
        }

        /// <summary>
        /// Adds a control for main button click.
        /// </summary>
        /// <param name="control">control</param>
        public void RegisterAcquisitionControls(Control control)
        {
            // A control registered twice is stored only once.
            if (!this.controls.Contains(control))
            {
                this.controls.Add(control);
            }

            // A late-registered control starts disabled during an acquisition; otherwise its
            // current Enabled value is left as it is.
            if (this.instrumentManager.IsAcquisitionInProgress || this.instrumentManager.InstrumentState == State.Busy)
            {
                control.Enabled = false;
            }
        }
        /// <summary>
        /// RegisterAcquisitionControls
        /// </summary>
        /// <param name="control">control</param>
        public void RegisterCalibrationControls(Control control)
        {
            // A control registered twice is stored only once.
            if (!this.calibrationControls.Contains(control))
            {
                this.calibrationControls.Add(control);
            }
            // Unlike acquisition controls, only Busy disables a calibration control at
            // registration.
            if (this.instrumentManager.InstrumentState == State.Busy)
            {
                control.Enabled = false;
            }
        }

        /// <summary>
        /// De register an action control to enable/disable.
        /// </summary>
        /// <param name="control">control object to add event.</param>
        public void DeRegisterAcquisitionControls(Control control)
        {
            // Removing a control that was never registered does nothing.
            if (this.controls.Contains(control))
            {
                this.controls.Remove(control);
            }
        }
        
        /// <summary>
        /// DeRegisterAcquisitionControls
        /// </summary>
        /// <param name="control">control</param>
        public void DeRegisterCalibrationControls(Control control)
        {
            // Removing a control that was never registered does nothing.
            if (this.calibrationControls.Contains(control))
            {
                this.calibrationControls.Remove(control);
            }
        }

        /// <summary>
        /// Focus the completed tasks.
        /// </summary>
        public void FocusTabs()
        {
            // Forwards to the registered application builder.
            this.workContext.Services.GetService<IApplicationBuilder>().FocusTabs();
        }

        /// <summary>
        /// UpdateStatusStripUI
        /// </summary>
        public void UpdateStatusStripUI()
        {
            // Forwards to the status strip service.
            this.workContext.Services.GetService<IStatusStripMessageService>().UpdateStatusStripUI();
        }

        /// <summary>
        /// UpdateProgressBar
        /// </summary>
        /// <param name="acquisitionProgressed">acquisitionProgressed</param>
        /// <param name="wavelength">wavelength</param>
        public void UpdateProgressBar(int acquisitionProgressed, double wavelength)
        {
            // Progress and the current wavelength are shown together in the status strip.
            this.workContext.Services.GetService<IStatusStripMessageService>().DisplayProgressBarWithCurrentWavelength(acquisitionProgressed, wavelength);
        }
        #endregion

        /// <summary>
        /// SaveToFile
        /// </summary>
        /// <param name="text">text</param>
        public void SaveToFile(string text)
        {
            //// Debug file save desktp
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "OLM_Debug.txt");
            // Appends to a text file on the current user's desktop; AppendAllText creates the file
            // when missing.
            File.AppendAllText(path, text);
        }
        #region Private Methods
        /// <summary>
        /// Register main form clossing and disposed events.
        /// </summary>
        /// <param name="workContext">work context.</param>
        private void registerMainFormEvents(IWorkContext workContext)
        {
            // The stored form is closed by the constructor and owns message boxes.
            this.mainForm = workContext.Services.GetService<IMainFormService>().GetMainForm();
            // Closing can be cancelled by mainForm_Closing when the user cancels a save.
            this.mainForm.FormClosing += new FormClosingEventHandler(this.mainForm_Closing);
            // On dispose the instrument registered as a service is released.
            this.mainForm.Disposed += new EventHandler(this.mainForm_Disposed);
        }

        /// <summary>
        /// Dispose application.
        /// </summary>
        /// 
        private void disposeApplication()
        {
            // Always releases this instance's instrument, even when no application builder is
            // registered.
            this.instrumentManager.ReleaseInstrument();
            // The application is released and the trial timer stopped only when a builder is
            // registered.
            if (this.workContext.Services.IsRegistered<IApplicationBuilder>())
            {
                workContext.Services.GetService<IApplicationBuilder>().ReleaseApplication();
                // Stops the daily callback from calling CheckExpired after release.
                this.trialModeManager.StopTrialExpiredCheckTimer();
            }
        }

        /// <summary>
        /// Set the Enabled property of side bar controls
        /// </summary>
        /// <param name="enabled">Enabled value to set</param>
        private void setEnabledPropertyOfSideBarControls(bool enabled)
        {
            // The side bar is looked up by its registered service name.
            ISideBarService sideBarService = this.workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            // Tool bar and menu bar are always switched together.
            sideBarService.ToolBarAttributes.Enabled = enabled;
            sideBarService.MenuBarAttributes.Enabled = enabled;
        }

        /// <summary>
        /// decides and set Enabled property of controls.          
        /// </summary>
        private void decideAndSetEnabledPropertyOfControls()
        {
            // Acquisition controls are disabled if either flag reports activity.
            if (this.instrumentManager.IsAcquisitionInProgress || this.instrumentManager.InstrumentState == State.Busy)
            {
                // False disables every registered acquisition control.
                setEnabledPropertieOfControls(false);
            }
            else
            {
                // True enables every registered acquisition control.
                setEnabledPropertieOfControls(true);
            }
        }
        /// <summary>
        /// decideAndSetEnabledPropertyOfCalibrationControls
        /// </summary>
        private void decideAndSetEnabledPropertyOfCalibrationControls()
        {
            // Calibration controls ignore IsAcquisitionInProgress and react only to Busy.
            if (this.instrumentManager.InstrumentState == State.Busy)
            {
                // False disables every registered calibration control.
                setEnabledPropertieOfCalibrationControls(false);
            }
            else
            {
                // True enables every registered calibration control.
                setEnabledPropertieOfCalibrationControls(true);
            }
        }

        /// <summary>
        /// set Enabled property of controls.  
        /// </summary>
        /// <param name="enabled">Enabled value to set</param>
        private void setEnabledPropertieOfControls(bool enabled)
        {
            // The list is iterated as is, so the Enabled value is applied in registration order.
            foreach (Control control in this.controls)
            {
                // Disposed controls are skipped but stay in the list until deregistered.
                if (!control.IsDisposed)
                    control.Enabled = enabled;
            }
        }
        /// <summary>
        /// set Enabled property of controls.  
        /// </summary>
        /// <param name="enabled">Enabled value to set</param>
        private void setEnabledPropertieOfCalibrationControls(bool enabled)
        {
            // Same rule as setEnabledPropertieOfControls, applied to the calibration list.
            foreach (Control control in this.calibrationControls)
            {
                // Disposed controls are skipped but stay in the list until deregistered.
                if (!control.IsDisposed)
                    control.Enabled = enabled;
            }
        }
        /// <summary>
        /// Set the Enabled property of power meter tab
        /// </summary>
        /// <param name="enable">parameter that indicate Enabled</param>
        private void setEnabledPropertyOfPowerMeterTab(bool enable)
        {
            // No power meter plug means there is no tab to update.
            IPlugService plugService = this.workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (plugService != null)
            {
                // The tab's current view info is read so that only its enabled flag changes.
                TabViewObject pmLinkViewObject = plugService.GetPowerMeterTabPage();             
                TabViewInfo tabInfoTemp = pmLinkViewObject.TabViewInfo;
                IViewInformable informer = this.workContext.Services.GetService<IRegisteredViewProviderService>().GetViewInformer(pmLinkViewObject.PageViewID);
                // A new TabViewInfo copies title, description and priority order and carries the
                // new enabled value.
                TabViewInfo newViewInfo = new TabViewInfo(tabInfoTemp.Title, tabInfoTemp.Description, enable, tabInfoTemp.PriorityOrder);              
                // The view informer for this page ID applies the new info to the tab.
                informer.SetViewInfo(pmLinkViewObject.PageViewID, newViewInfo);
            }
        }
        #endregion

        #region Event Handler Methods

        /// <summary>
        /// Handles the NotifyApplicationToAbort event of the powerMeterPlug control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void powerMeterPlug_NotifyApplicationToAbort(object sender, EventArgs e)
        {
            // Exits when cancelSaveFileOperation returns false, meaning nothing was cancelled and
            // the application was already released, or when the trial has expired, even if the
            // user cancelled.
            if (!this.cancelSaveFileOperation() || this.workContext.Services.GetService<ITrialModeService>().IsExpired())
            {
                // Application should quit if the user closes the powerMeter tool or the trial expired
                Application.Exit();
            }
        }

        /// <summary>
        /// Saves the file if modified.
        /// </summary>
        /// <returns>bool true if modified values are saved else false</returns>
        private bool cancelSaveFileOperation()
        {
            // Stays false when nothing is modified and no acquisition runs, so closing proceeds.
            bool isCancelDuringSave = false;
            FileManager fileManager = this.workContext.Services.GetService<FileManager>();
            // Example: a measure is modified, no acquisition runs and file handling is off.
            // Nothing is saved, the flag stays false, and the application is released.
            if (this.workContext.Services.GetService<MeasureModel>().IsOlmMeasureModified && !(this.instrumentManager.IsAcquisitionInProgress))
            {
                if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
                {
                    // Save the file.    
                    if (!fileManager.SaveCurrentFile(ref isCancelDuringSave))
                    {
                        // A failed save counts as cancel.
                        isCancelDuringSave = true;
                    }
                }
            }
            else if (this.instrumentManager.IsAcquisitionInProgress)
            {
                // During an acquisition the user chooses Yes to continue closing, or No or Cancel
                // to stay.
                DialogResult theResult = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_ACQUISITION_IN_PROGRESS, Properties.Resources.APPLICATION_NAME, string.Empty, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNoCancel, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question, this.mainForm);
                // Yes continues the close.
                if (theResult == DialogResult.Yes)
                {
                    // Acquisition may have ended while the box was open, so this re-check decides
                    // whether to save.
                    if (!this.instrumentManager.IsAcquisitionInProgress)
                    {
                        // A save is attempted only when file handling is on.
                        if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
                        {
                            // Save the file.   
                            if (!fileManager.SaveCurrentFile(ref isCancelDuringSave))
                            {
                                // A failed save counts as cancel.
                                isCancelDuringSave = true;
                            }
                        }
                    }
                    else
                    {
                        // The acquisition is still running, so the close proceeds without saving.
                        isCancelDuringSave = false;
                    }
                }
                else if (theResult == DialogResult.No || theResult == DialogResult.Cancel)
                {
                    // Both No and Cancel keep the application open.
                    isCancelDuringSave = true;
                }
            }
            // Read after the dialogs, so expiry during a prompt is still seen.
            bool isTrialExpired = workContext.Services.GetService<ITrialModeService>().IsExpired();
            // An expired trial forces release even after a cancel, so the caller can exit.
            if (!isCancelDuringSave || isTrialExpired)
            {
                // The power meter tab is re-enabled before the application is released.
                setEnabledPropertyOfPowerMeterTab(true);
                // Releases the instrument and application, and stops the trial timer.
                this.disposeApplication();
            }

            // The result reflects only the user's cancel or a failed save, not trial expiry;
            // callers combine it with IsExpired themselves.
            return isCancelDuringSave;
        }

        /// <summary>
        /// Handles the Click event of the startButtonService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void startButtonService_Click(object sender, EventArgs e)
        {
            // Button clicks and programmatic calls share the same start and stop logic.
            this.StartStopMeasurement();
        }

        /// <summary>
        /// Handles the Closing event of the mainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>        
        private void mainForm_Closing(object sender, FormClosingEventArgs e)
        {
            //if trial is expired then close event is not cancelled
            bool isTrialNotExpired = !this.workContext.Services.GetService<ITrialModeService>().IsExpired();
            // A Windows shutdown is never cancelled and skips the save prompt.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                // The close is cancelled only when the user cancelled the save and the trial has
                // not expired; the expiry value was read before cancelSaveFileOperation ran.
                e.Cancel = this.cancelSaveFileOperation() && isTrialNotExpired;
            }            
        }

        /// <summary>
        /// Handles the Disposed event of the mainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mainForm_Disposed(object sender, EventArgs e)
        {
            // Releases only when an instrument manager service exists.
            if (this.workContext.Services.IsRegistered<IInstrumentManager>())
            {
                // This is the registered service, which may differ from the instance held in the
                // instrumentManager field.
                this.workContext.Services.GetService<IInstrumentManager>().ReleaseInstrument();
            }
        }

        #endregion
        /// <summary>
        /// DisplayUserMessages
        /// </summary>
        /// <param name="message">message</param>
        public void DisplayUserMessages(string message)
        {
            // Replaces the text shown in the status strip.
            this.workContext.Services.GetService<IStatusStripMessageService>().MessageText = message;

        }

    }
}
