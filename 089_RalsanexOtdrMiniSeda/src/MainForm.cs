/*
 * Main window of the CD/PMD test application. The constructor builds the menu and calls
 * InitializeCommon, which subscribes to the shared AppModel's application-state and instrument
 * events and starts the instrument. Start requests go through StartAcquisition, which toggles
 * between stopping a running measurement and starting a new one, after asking what to do with
 * unsaved results. Instrument events can arrive off the UI thread, so each handler re-invokes
 * itself on it. The handlers then fill the measurement from the setup or from the redo fiber, copy
 * thresholds from the selected threshold entry, and store the result on AppModel.CurrentFiber.
 * ApplicationState_ApplicationStateChanged maps the acquisition and instrument states onto the
 * buttons and menu, and closing asks again about unsaved results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Otdr.MiniSeda.Properties;
using System.Runtime.InteropServices;
using Ralsanex.Otdr.SignalProcessing;
using AppModel = Ralsanex.Otdr.Seda.AppModel;
using AcquisitionState = Ralsanex.Otdr.Seda.AppModel.AcquisitionState;
using Help = Ralsanex.Kernos.Windows.Forms.Help;


namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// Main form of the application.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// An event to indicate we want to display values.
        /// </summary>
        public static event EventHandler ShowValues;
        /// <summary>
        /// Text after the "/URL:" switch on the command line, or empty when none is given. It is
        /// passed to AppModel.StartInstrument.
        /// </summary>
        private string rallelix = string.Empty;
        /// <summary>
        /// Set to true by the constructor before InitializeCommon hands it to
        /// AppModel.StartInstrument.
        /// </summary>
        private bool noHosted = false;
        /// <summary>
        /// Set by the module-missing and module-changed handlers just before they close the form.
        /// FiberNotSavedValidation then offers only Yes/No, so that close cannot be cancelled from
        /// the prompt.
        /// </summary>
        private bool moduleNotPresentOrChanged = false;
        /// <summary>
        /// Left null by the constructor and passed as-is to AppModel.StartInstrument.
        /// </summary>
        private string instrumentFactoryUrl = null;
        /// <summary>
        /// The menu items are created in BuildMenu. The order they are added in fixes the MenuItems
        /// indices used by the Enable*Button methods: 0 open, 1 close, 2 delete, 3 report, 4 setup,
        /// 5 about.
        /// </summary>
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuFileOpen;
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuCloseFile;
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuDeleteFile;
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuReport;
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuSetup;
        private Ralsanex.Kernos.Windows.Forms.MenuItem menuAbout;
        /// <summary>
        /// Control to give focus back to after the on-screen keyboard is shown. It is set from
        /// outside through LastControlLostFocus.
        /// </summary>
        private Control m_lastControlLostFocus = null;

        /// <summary>
        /// Order matters here. Application-state handlers are hooked before the instrument starts,
        /// so state changes raised during start-up reach this form. Instrument handlers can only be
        /// hooked after StartInstrument and CreateDone, when AppModel.Instrument exists.
        /// </summary>
        private void InitializeCommon()
        {
            AppModel.AppModel.ApplicationState.ApplicationStateChanged += this.ApplicationState_ApplicationStateChanged;
            AppModel.AppModel.ApplicationState.ChangedToResultTab += this.ApplicationState_ChangedToResultTab;
            AppModel.AppModel.ApplicationState.ErrorInAutomaticMode += this.ApplicationState_ErrorInAutomaticMode;

            InitializeRedo();

            // Uses the fields filled in by the constructor, so the constructor must set them
            // before calling this method.
            AppModel.AppModel.StartInstrument(rallelix, noHosted, instrumentFactoryUrl);
                        
            AppModel.AppModel.CreateDone();
            // Runs the fiber-test panel's display validation once the model has been created.
            mainFormFiberTest.CDPMDControlsDisplayValidation();
           
            AppModel.AppModel.Instrument.InitializationCompleted += new EventHandler(Instrument_InitializationCompleted);
            AppModel.AppModel.Instrument.AsyncError += new EventHandler<AsyncErrorEventArgs>(Instrument_AsyncError);
            AppModel.AppModel.Instrument.ModuleNotPresent += new EventHandler(Instrument_ModuleNotPresent);
            AppModel.AppModel.Instrument.ModuleChanged += new EventHandler(Instrument_ModuleChanged);
            AppModel.AppModel.Instrument.CDMeasureCompleted += new EventHandler<CDMeasureCompletedEventArgs>(Instrument_CDMeasureCompleted);
            AppModel.AppModel.Instrument.CDMeasureStarted += new EventHandler(Instrument_CDMeasureStarted);
            AppModel.AppModel.Instrument.Connected += new EventHandler(Instrument_Connected);
            AppModel.AppModel.Instrument.Disconnected += new EventHandler(Instrument_Disconnected);
            AppModel.AppModel.Instrument.PmdMeasureCompleted += new EventHandler<PmdMeasureCompletedEventArgs>(Instrument_PmdMeasureCompleted);
            AppModel.AppModel.Instrument.PmdMeasureStarted += new EventHandler(Instrument_PmdMeasureStarted);
            AppModel.AppModel.Instrument.PmdMeasureStepCompleted += new EventHandler(Instrument_PmdMeasureStepCompleted);
            AppModel.AppModel.Instrument.StateChanged += new EventHandler<Ralsanex.Kernos.Instrument.StateChangedEventArgs>(Instrument_StateChanged);         
            AppModel.AppModel.Instrument.FiberLengthEstimated += new EventHandler(Instrument_FiberLengthEstimated);
            AppModel.AppModel.Instrument.FiberLengthFound += new EventHandler<FiberLengthFoundEventArgs>(Instrument_FiberLengthFound);
            AppModel.AppModel.Instrument.LiveFiberDetected += new EventHandler(Instrument_LiveFiberDetected);
            AppModel.AppModel.Instrument.FiberCheckCompleted += new EventHandler(Instrument_FiberCheckCompleted);
            AppModel.AppModel.Instrument.FiberCheckStarted += new EventHandler(Instrument_FiberCheckStarted);

            // Copies the instrument's state once, because a StateChanged raised before the
            // subscription above would not have reached Instrument_StateChanged.
            AppModel.AppModel.ApplicationState.InstrumentState = AppModel.AppModel.Instrument.InstrumentState;

        }

        /// <summary>
        /// Subscribed in InitializeCommon, but an error in automatic mode causes no UI action here.
        /// </summary>
        void ApplicationState_ErrorInAutomaticMode(object sender, EventArgs e)
        {
        }

        void ApplicationState_ChangedToResultTab(object sender, EventArgs e)
        {
            // The model asks for the results tab, for example after a measurement; this also
            // raises ShowValues.
            this.SelectResultTab();
        }

        private void mainFormResults_Redo(object sender, EventArgs e)
        {
            // Redo passes true, which keeps AppModel.RedoFiber so the completion handlers fill the
            // new measurement with FillAcquisitionWithFiber instead of the setup.
            StartAcquisition(true);
        }

        /// <summary>
        /// Shows the About dialog.
        /// </summary>
        private void ShowAbout()
        {
            // The About form is owned by this window and shown modally. Any failure is reported
            // through Program.ShowException and does not reach the menu handler.
            try
            {
                using (AboutForm about = new AboutForm())
                {
                    about.Owner = this;
                    about.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Starts the acquisition of data.
        /// </summary>
        private void Start( bool redo)
        {
            // The test tab is shown first so progress is visible. A normal start clears RedoFiber,
            // so the completion handlers fill results from the setup.
            SelectTestTab();
            if (!redo)
            {
                AppModel.AppModel.RedoFiber = null;
            }

            // With no instrument, nothing is reset or started and no exception is raised.
            if (AppModel.AppModel.Instrument != null)
            {
                try
                {
                    // Clears the per-run flags before the new run. The Refresh repaints the
                    // start/stop button straight away instead of waiting for the next paint.
                    AppModel.AppModel.ApplicationState.ResetBeforeStart();
                    this.btnStartStop.Refresh();

                    // Only an InstrumentSeda receives the user-assisted length detection setting.
                    // With it on, the SDK raises FiberLengthEstimated and waits for the user's
                    // choice in Instrument_FiberLengthEstimated.
                    InstrumentSeda instrumentV1 = AppModel.AppModel.Instrument as InstrumentSeda;
                    if (instrumentV1 != null)
                    {
                        instrumentV1.Instrument.ManualFiberEndEventSelection = AppModel.AppModel.Setup.SetupApplication.UserAssistedLengthDetection;
                    }

                    // The started flags are set before the measure call, so events raised by the
                    // instrument already see a running acquisition.
                    AppModel.AppModel.ApplicationState.IsLengthStarted = true;
                    AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStart;

                    

                    // When CD is selected it always runs first; PMD, if also selected, is chained
                    // from Instrument_CDMeasureCompleted. PMD alone is started here with false.
                    if (AppModel.AppModel.ApplicationState.Cd)
                    {
                        AppModel.AppModel.Instrument.StartMeasureCd();
                    }
                    else
                    {
                        AppModel.AppModel.Instrument.StartMeasurePmd(false);
                    }
                }
                catch (Exception ex)
                {
                    // A failed start rolls the flags back to stopped, which re-enables the
                    // controls through the state-change handler, and then shows the error.
                    AppModel.AppModel.ApplicationState.IsLengthStarted = false;
                    AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                    Program.ShowException(this, ex);
                }
            }
        }

        /// <summary>
        /// Stops an acquisition.
        /// </summary>
        private void Stop()
        {
            if (AppModel.AppModel.Instrument != null)
            {
                // Turning automatic acquisition off means the completion and error handlers will
                // not loop back into StartAcquisition after this stop.
                AppModel.AppModel.Instrument.Stop();
                AppModel.AppModel.Setup.SetupApplication.AutomaticAcquisition = false;
            }
        }

        /// <summary>
        /// Saves the current results file.
        /// </summary>
        /// <param name="fileName">The name of the file under which to save the current data.</param>
        private void SaveAs(string fileName)
        {
            // The app extension is appended when the name lacks it, compared without regard to
            // case. For example, "run1" becomes "run1" plus that extension, while "run1" already
            // ending in it in upper case stays as is.
            string ext = System.IO.Path.GetExtension(fileName);
            if (!ext.Equals(AppModel.AppModel.GetFileAppExtension(), StringComparison.OrdinalIgnoreCase))
            {
                fileName = fileName + AppModel.AppModel.GetFileAppExtension();
            }

            throw new ApplicationException("Todo");
        }

        /// <summary>
        /// Edits the setup.
        /// </summary>
        private void ShowSetup()
        {
            try
            {
                // The dialog edits a clone, so cancelling leaves AppModel.Setup untouched. The
                // clone replaces the live setup only when the user confirms with OK.
                AppModel.Setup setup = (Setup)AppModel.AppModel.Setup.Clone();
                using (SetupForm form = new SetupForm(setup))
                {
                    form.Owner = this;
                    DialogResult drOk = form.ShowDialog();
                    if (drOk == DialogResult.OK)
                    {
                        AppModel.AppModel.Setup = setup;
                        this.mainFormFiberTest.ShowInformations();
                    }
                }
                // Thresholds and the results selection are refreshed whether or not the dialog was
                // confirmed.
                mainFormFiberTest.UpdateThresholds();
                mainFormResults.SelectedIndexChanged();

                // Indexes the threshold list with SelectedIndex. An out-of-range index would throw
                // and be reported by the catch below.
                mainFormFiberTest.UpdateCurrentThreshold(AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex]);
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Program.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Creates a new report.
        /// </summary>
        private void CreateReport()
        {
            // The report covers only the fiber selected in the results list; with nothing
            // selected, no dialog is shown.
            AppModel.ConverterToHtml converter = new AppModel.ConverterToHtml();

            List<AppModel.ConverterToHtml.OpticalDataWithFile> OpticalDataWithFile = new List<AppModel.ConverterToHtml.OpticalDataWithFile>();

            AppModel.Fiber fiber = mainFormResults.GetSelectedFiber();
            if (fiber != null)
            {
                // One OpticalData holds the fiber's measures, CD first and then PMD. A null
                // acquisition is skipped, so the report may contain one measure or none.
                OpticalData opticalData = new OpticalData();                
                OpticalDataWithFile.Add(new AppModel.ConverterToHtml.OpticalDataWithFile(opticalData, fiber.FileName));
                if (fiber.AcquisitionCd != null)
                {
                    opticalData.Measures.Add(fiber.AcquisitionCd);
                }
                if (fiber.AcquisitionPmd != null)
                {
                    opticalData.Measures.Add(fiber.AcquisitionPmd);
                }

                // The XSL template is looked up in the install folder, joined with a single
                // backslash.
                string reportTemplate = AppModel.AppModel.RegistryInformations.InstallPath + "\\" + Resources.ReportTemplateFileName;

                SaveReport(converter, reportTemplate, OpticalDataWithFile);
            }
        }

        /// <summary>
        /// Instrument events may be raised on a worker thread. The handler re-enters itself on the
        /// UI thread with a blocking Invoke and returns from the original call.
        /// </summary>
        private void Instrument_CDMeasureCompleted(object sender, CDMeasureCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<CDMeasureCompletedEventArgs> cb = this.Instrument_CDMeasureCompleted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }
            
            Ralsanex.Otdr.CD.SingleEndedCD cdMeasure = AppModel.AppModel.Instrument.CDMeasureResults;
            // A normal run takes fiber details from the setup. A redo takes them from
            // AppModel.RedoFiber.
            if (AppModel.AppModel.RedoFiber == null)
            {
                AppModel.AppModel.FillAcquisitionWithSetup(cdMeasure);
            }
            else
            {
                AppModel.AppModel.FillAcquisitionWithFiber(cdMeasure);
            }

            // Fiber type and all CD thresholds come from the entries currently selected in the
            // setup, using the 1550 values for coefficient and dispersion.
            cdMeasure.FiberInformation.Type = AppModel.AppModel.Setup.SetupFiberType.SetupFibers[AppModel.AppModel.Setup.SetupFiberType.SelectedIndex].Name;
            cdMeasure.Thresholds = new CDThresholds();
            cdMeasure.Thresholds.Coefficient = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550;
            cdMeasure.Thresholds.Dispersion = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550;
            cdMeasure.Thresholds.MaximumDispersion = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMax;
            cdMeasure.Thresholds.CoefficientEnabled = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550Active;
            cdMeasure.Thresholds.DispersionEnabled = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550Active;
            cdMeasure.Thresholds.MaximumDispersionEnabled = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMaxActive;
            cdMeasure.Thresholds.Name = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].Name;

            // The result is stored and flagged before any PMD chaining, so the CD result is kept
            // even if the PMD start below fails.
            AppModel.AppModel.CurrentFiber.AcquisitionCd = cdMeasure;
            AppModel.AppModel.ApplicationState.IsCdCompleted = true;
            


            // Verify if the pmd should proceed
            // if the below is correct, it means the acquisition was completed and it is time to start the acquisition for pmd
            if (e.AllStepsCompleted && AppModel.AppModel.ApplicationState.Pmd)
            {
                try
                {
                    // PMD is started with the CD result as input. Afterwards, the length and
                    // fiber-check flags are set to completed and the progress bar is kept visible
                    // for the PMD phase.
                    AppModel.AppModel.Instrument.StartMeasurePmd(cdMeasure); 
                    ShowWarningForPmd();

                    AppModel.AppModel.ApplicationState.IsLengthCompleted = true;
                    AppModel.AppModel.ApplicationState.IsFiberCheckCompleted = true;
                    this.mainFormFiberTest.ProgressBarVisible(true);                    
                }
                catch (Exception ex)
                {
                    // If PMD cannot start, the CD result stays stored as an unsaved stop and the
                    // progress bar is hidden.
                    AppModel.MessageForms.ShowError(this.Text, ex.Message);
                    AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                    this.mainFormFiberTest.ProgressBarVisible(false);
                }
            }
            else
            {
                // Reached for a CD-only run or an incomplete CD run. In automatic mode the fiber
                // is stored and the start button is clicked again. StartAcquisition then finds an
                // unsaved completed result and takes the Yes path without prompting.
                AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                if (AppModel.AppModel.Setup.SetupApplication.AutomaticAcquisition)
                {
                    this.mainFormFiberTest.AddToCable();
                    btnStartStop_Click(sender, EventArgs.Empty);
                }

                this.mainFormFiberTest.ProgressBarVisible(false);

                // The beep is only given for a run whose steps all completed and only when sound
                // is enabled in the setup.
                if (e.AllStepsCompleted && AppModel.AppModel.Setup.SetupApplication.UseSoundSignal)
                {
                    this.mainFormFiberTest.Beep();
                }
            }

            // Intermediate data is trimmed after the result has been stored and used, unless the
            // setup asks to keep it.
            if (!AppModel.AppModel.Setup.SetupApplication.KeepIntermediateData)
            {
                cdMeasure.RemoveUnneededData();
            }

            this.mainFormFiberTest.InvalidateDisplay();            
        }

        private void Instrument_PmdMeasureCompleted(object sender, PmdMeasureCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<PmdMeasureCompletedEventArgs> cb = this.Instrument_PmdMeasureCompleted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // The PMD-completed flag is set first, before the results are read and filled.
            AppModel.AppModel.ApplicationState.IsPmdCompleted = true;

            Ralsanex.Otdr.Pmd.SingleEndedPmd pmdMeasure = AppModel.AppModel.Instrument.PmdMeasureResults;
            if (!AppModel.AppModel.Setup.SetupApplication.KeepIntermediateData)
            {
                // Unlike the CD path, PMD data is trimmed before filling and storing. The argument
                // is passed through unchanged to the measure.
                pmdMeasure.RemoveUnneededData(6);
            }
            if (AppModel.AppModel.RedoFiber == null)
            {
                AppModel.AppModel.FillAcquisitionWithSetup(pmdMeasure);
            }
            else
            {
                AppModel.AppModel.FillAcquisitionWithFiber(pmdMeasure);
            }
            
            // PMD thresholds come from the same selected threshold entry as the CD ones.
            pmdMeasure.Thresholds = new PmdThresholds();
            pmdMeasure.Thresholds.Name = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].Name;
            pmdMeasure.Thresholds.Pmd = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].Pmd;
            pmdMeasure.Thresholds.PmdCoefficient = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].PmdCoefficient;
            pmdMeasure.Thresholds.PmdEnabled = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].PmdActive;
            pmdMeasure.Thresholds.PmdCoefficientEnabled = AppModel.AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.AppModel.Setup.SetupThresholds.SelectedIndex].PmdCoefficientActive;
            
            AppModel.AppModel.CurrentFiber.AcquisitionPmd = pmdMeasure;
            // When a CD result exists for this fiber, both measures get the same new Guid in Link,
            // which ties the CD/PMD pair together.
            if (AppModel.AppModel.CurrentFiber.AcquisitionCd != null)
            {
                AppModel.AppModel.CurrentFiber.AcquisitionPmd.Link = Guid.NewGuid();
                AppModel.AppModel.CurrentFiber.AcquisitionCd.Link = AppModel.AppModel.CurrentFiber.AcquisitionPmd.Link;
            }

            
            // Marks the fiber as measured but unsaved, so closing or starting again will ask about
            // saving.
            AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                        
            this.mainFormFiberTest.InvalidateDisplay();

            if (e.AllStepsCompleted && AppModel.AppModel.Setup.SetupApplication.UseSoundSignal)
            { 
                mainFormFiberTest.Beep();
            }

            this.mainFormFiberTest.ProgressBarVisible(false);

            // Automatic mode waits one second on the UI thread, stores the fiber in the cable and
            // starts the next acquisition through the start button path.
            if (AppModel.AppModel.Setup.SetupApplication.AutomaticAcquisition)
            {
                Thread.Sleep(1000);
                this.mainFormFiberTest.AddToCable();
                btnStartStop_Click(sender, EventArgs.Empty);
            }

            
        }

        private void Instrument_PmdMeasureStarted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_PmdMeasureStarted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Flags PMD as started and moves the progress bar to the PMD position.
            AppModel.AppModel.ApplicationState.IsPmdStarted = true;
            this.mainFormFiberTest.MoveProgressBar(MainFormFiberTest.ProgressBarLocation.Pmd);
        }

        private void Instrument_CDMeasureStarted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_CDMeasureStarted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Flags CD as started and moves the progress bar to the CD position.
            AppModel.AppModel.ApplicationState.IsCdStarted = true;
            this.mainFormFiberTest.MoveProgressBar(MainFormFiberTest.ProgressBarLocation.CD);


        }

        private void Instrument_Disconnected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_Disconnected;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Without a connection no measurement can be started. Instrument_Connected re-enables
            // the button.
            this.btnStartStop.Enabled = false;


        }

        private void Instrument_Connected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_Connected;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Re-enables starting once the instrument reports a connection.
            this.btnStartStop.Enabled = true;
        }

        private void Instrument_ModuleNotPresent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_ModuleNotPresent;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // The message is shown before closing. The flag makes FiberNotSavedValidation offer
            // Yes/No only, so the close cannot be cancelled.
            MessageBox.Show(Properties.Resources.ModuleNotPresent, this.Text);
            this.moduleNotPresentOrChanged = true;
            this.Close();
        }

        /// <summary>
        /// Manage the event ModuleChanged sent by the instrument.
        /// </summary>        
        private void Instrument_ModuleChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_ModuleChanged;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Same shutdown path as Instrument_ModuleNotPresent, with the module-changed message
            // instead.
            MessageBox.Show(Properties.Resources.ModuleChanged, this.Text);
            this.moduleNotPresentOrChanged = true;
            this.Close();
        }

        private void Instrument_AsyncError(object sender, AsyncErrorEventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<AsyncErrorEventArgs> cb = this.Instrument_AsyncError;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Partial results are kept on error. Each of CD and PMD that exists is filled and
            // stored on the current fiber, but no thresholds are attached here, and only CD gets
            // the fiber type.
            Ralsanex.Otdr.CD.SingleEndedCD cdMeasure = AppModel.AppModel.Instrument.CDMeasureResults;
            if (cdMeasure != null)
            {
                if (AppModel.AppModel.RedoFiber == null)
                {
                    AppModel.AppModel.FillAcquisitionWithSetup(cdMeasure);
                }
                else
                {
                    AppModel.AppModel.FillAcquisitionWithFiber(cdMeasure);
                }

                cdMeasure.FiberInformation.Type = AppModel.AppModel.Setup.SetupFiberType.SetupFibers[AppModel.AppModel.Setup.SetupFiberType.SelectedIndex].Name;
                AppModel.AppModel.CurrentFiber.AcquisitionCd = cdMeasure;
            }

            Ralsanex.Otdr.Pmd.SingleEndedPmd pmdMeasure = AppModel.AppModel.Instrument.PmdMeasureResults;
            if (pmdMeasure != null)
            {
                if (AppModel.AppModel.RedoFiber == null)
                {
                    AppModel.AppModel.FillAcquisitionWithSetup(pmdMeasure);
                }
                else
                {
                    AppModel.AppModel.FillAcquisitionWithFiber(pmdMeasure);
                }

                AppModel.AppModel.CurrentFiber.AcquisitionPmd = pmdMeasure;
            }

            // Verify if the error is a polarization fluctuation error.                
            if (e.Error is Ralsanex.Otdr.SignalProcessing.UnstableLinkException)
            {

                // When PolarizationTimeVariationAcquisitionCheck is false, the run is retried. CD
                // stays completed, all other flags and CdStep are reset, the PMD result is
                // dropped, and after 1.5 seconds PMD is restarted with true.
                if (!((Ralsanex.Otdr.SignalProcessing.UnstableLinkException)e.Error).PolarizationTimeVariationAcquisitionCheck)
                {
                    AppModel.AppModel.ApplicationState.IsLengthCompleted = false;
                    AppModel.AppModel.ApplicationState.IsFiberCheckCompleted = false;
                    AppModel.AppModel.ApplicationState.IsCdCompleted = true;
                    AppModel.AppModel.ApplicationState.IsPmdCompleted = false;
                    AppModel.AppModel.ApplicationState.IsLengthStarted = false;
                    AppModel.AppModel.ApplicationState.IsCdStarted = false;
                    AppModel.AppModel.ApplicationState.IsPmdStarted = false;
                    AppModel.AppModel.ApplicationState.CdStep = 0;
                    this.btnStartStop.Refresh();

                    AppModel.AppModel.CurrentFiber.AcquisitionPmd = null;
                    Thread.Sleep(1500);
                    AppModel.AppModel.Instrument.StartMeasurePmd(true);
                    this.mainFormFiberTest.ProgressBarVisible(false);
                    this.mainFormFiberTest.InvalidateDisplay();
                    // The presence of the file named by Resources.FileExeptionAerialFiber
                    // suppresses the restart message. In the branch below it likewise suppresses
                    // the error message before stopping.
                    if (!System.IO.File.Exists(Resources.FileExeptionAerialFiber))
                    {
                        AppModel.MessageForms.ShowError(this.Text, Properties.Resources.ErrorPolarizationFluctuationsAcquisitionRestarted);
                    }
                    this.mainFormFiberTest.InvalidateDisplay();
                }
                else
                {                    
                    if (System.IO.File.Exists(Resources.FileExeptionAerialFiber))
                    {
                        this.StopMeasureOnError();
                    }
                    else
                    {
                        AppModel.MessageForms.ShowError(this.Text, Properties.Resources.ErrorPolarizationFluctuations);
                        this.StopMeasureOnError();
                    }
                }
            }
            else
            {
                // Any other error is shown as an exception and ends the acquisition through
                // StopMeasureOnError.
                Program.ShowException(this, e.Error);
                this.StopMeasureOnError();
            }
        }

        private void Instrument_InitializationCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_InitializationCompleted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Redo is only offered when a fiber is already selected in the results list. The
            // estimated-time timer starts once the instrument is ready.
            if (mainFormResults.IsFiberSelected())
            {
                mainFormResults.EnableRedoButton(true);
            }

            mainFormFiberTest.StartEstimatedTimeTimer();
                        
        }

        private void ShowWarningForCD()
        {
            // Ranges are differences of the first and last wavelengths, taken as absolute values
            // and converted from metres to nm. For example, a setting of 1.5e-6 m to 1.6e-6 m
            // gives 100 nm.
            Ralsanex.Otdr.CD.SingleEndedCD cdMeasure = AppModel.AppModel.Instrument.CDMeasureResults;
            if (cdMeasure != null)
            {
                double settingRange = Math.Abs(cdMeasure.SettingAcquisitionRangeFirstWavelength - cdMeasure.SettingAcquisitionRangeLastWavelength);
                settingRange = Ralsanex.Kernos.Convert.ToUnit(settingRange, Unit.m, Unit.nm);
                double measureRange = Math.Abs(cdMeasure.AcquisitionRangeFirstWavelength - cdMeasure.AcquisitionRangeLastWavelength);
                measureRange = Ralsanex.Kernos.Convert.ToUnit(measureRange, Unit.m, Unit.nm);
                // Both checks write the same label, so the minimum-range message replaces the
                // range-changed one. For example, with setting 100 nm, measured 60 nm, difference
                // limit 30 and minimum 80, the second text is what remains.
                if (settingRange - measureRange > AppModel.AppModel.SetupInfo.AqcuqisitionWarningDifferenceRange)
                {
                    labelWarning.Text = Resources.MainFromWarningRangeHasBeenChange;
                }
                if (measureRange < AppModel.AppModel.SetupInfo.AqcuqisitionWarningMinimumRange)
                {
                    labelWarning.Text = string.Format(Resources.MainFromWarningRangeIslessThanXnm, AppModel.AppModel.SetupInfo.AqcuqisitionWarningMinimumRange);
                }
            }
        }

        private void ShowWarningForPmd()
        {
            // Each frequency is converted to nm before subtracting, since a frequency span does
            // not map linearly to a wavelength span. The two checks then work as in
            // ShowWarningForCD.
            Ralsanex.Otdr.Pmd.SingleEndedPmd pmdMeasure = AppModel.AppModel.Instrument.PmdMeasureResults;
            if (pmdMeasure != null)
            {
                double settingRange = Math.Abs(Ralsanex.Kernos.Convert.ToUnit(pmdMeasure.SettingFrequencyStart, Unit.Hz, Unit.nm) - Ralsanex.Kernos.Convert.ToUnit(pmdMeasure.SettingFrequencyStop, Unit.Hz, Unit.nm));
                double measureRange = Math.Abs(Ralsanex.Kernos.Convert.ToUnit(pmdMeasure.FrequencyStart, Unit.Hz, Unit.nm) - Ralsanex.Kernos.Convert.ToUnit(pmdMeasure.FrequencyStop, Unit.Hz, Unit.nm));
                if (settingRange - measureRange > AppModel.AppModel.SetupInfo.AqcuqisitionWarningDifferenceRange)
                {
                    labelWarning.Text = Resources.MainFromWarningRangeHasBeenChange;
                }
                if (measureRange < AppModel.AppModel.SetupInfo.AqcuqisitionWarningMinimumRange)
                {
                    labelWarning.Text = string.Format(Resources.MainFromWarningRangeIslessThanXnm, AppModel.AppModel.SetupInfo.AqcuqisitionWarningMinimumRange);
                }
            }
        }

        /// <summary>
        /// Subscribed in InitializeCommon, but a fiber-check start causes no UI action.
        /// </summary>
        private void Instrument_FiberCheckStarted(object sender, EventArgs e)
        {
            
        }

        private void Instrument_FiberCheckCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_FiberCheckCompleted;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // After the fiber check, the range warning is for the measurement that Start launched
            // first: CD when selected, otherwise PMD.
            AppModel.AppModel.ApplicationState.IsFiberCheckCompleted = true;
            this.mainFormFiberTest.ProgressBarVisible(true);

            if (AppModel.AppModel.ApplicationState.Cd)
            {
                ShowWarningForCD();
            }
            else
            {
                ShowWarningForPmd();
            }
        }

        private void Instrument_LiveFiberDetected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_LiveFiberDetected;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // A live fiber aborts the run after the error message, through the common error stop.
            AppModel.MessageForms.ShowError(this.Text, Properties.Resources.MainFormErrorLiveFiberDetected);
            this.StopMeasureOnError();
        }

        private void StopMeasureOnError()
        {
            
            // The run is left as an unsaved stop, so partial results stored by the error handlers
            // can still be saved.
            AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
            
            // Automatic mode marks PMD completed so that StartAcquisition sees a completed,
            // unsaved result and stores it without asking. It then retries after waiting ten
            // seconds on the UI thread.
            if (AppModel.AppModel.Setup.SetupApplication.AutomaticAcquisition)
            {
                AppModel.AppModel.ApplicationState.IsPmdCompleted = true;
                Thread.Sleep(10000);
                StartAcquisition(false);
            }
            
            this.mainFormFiberTest.InvalidateDisplay();
        }

        /// <summary>
        /// Manage the event FiberLengthEstimated sent by the instrument when the user assisted mode is activated.
        /// </summary>
        private void Instrument_FiberLengthEstimated(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_FiberLengthEstimated;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // The SDK object's list of candidate fiber-end events is shown to the user, after a
            // beep to draw attention.
            InstrumentSeda instrument = AppModel.AppModel.Instrument as InstrumentSeda;
            Instrument5700 sdk = instrument.Instrument;

            // Show a form with the different fiber end event.
            ManualFiberLength manualFiberLength = new ManualFiberLength();
            mainFormFiberTest.Beep();
            PhysicalEvent selectedFiberEndEvent = manualFiberLength.SelectFiberEndEvent(sdk.ManualFiberEndEvents);
            if (selectedFiberEndEvent != null)
            {
                // The chosen event is passed back with LossThreshold added to its existing status
                // flags.
                selectedFiberEndEvent.Status = selectedFiberEndEvent.Status | EventStatus.LossThreshold;
                sdk.ApplySelectedFiberEndEvent(selectedFiberEndEvent);
            }
            else
            {
                // With no event chosen, null is applied and the run is abandoned. The state
                // becomes stopped and both acquisitions on the current fiber are cleared.
                sdk.ApplySelectedFiberEndEvent(null);
                AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                AppModel.AppModel.CurrentFiber.AcquisitionCd = null;
                AppModel.AppModel.CurrentFiber.AcquisitionPmd = null;
            }
        }

        private void Instrument_FiberLengthFound(object sender, FiberLengthFoundEventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<FiberLengthFoundEventArgs> cb = this.Instrument_FiberLengthFound;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Stores the measured length and marks the length step done. A low injection level
            // adds a warning without stopping the run.
            AppModel.AppModel.CurrentLength = e.FiberLength;
            AppModel.AppModel.ApplicationState.IsLengthCompleted = true;
            this.mainFormFiberTest.InvalidateDisplay();
            if (e.LowInjectionLevel)
            {
                labelWarning.Text = Properties.Resources.MainFormWarningInjectionLevel;
            }
        }

        private void Instrument_StateChanged(object sender, Ralsanex.Kernos.Instrument.StateChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<Ralsanex.Kernos.Instrument.StateChangedEventArgs> cb = this.Instrument_StateChanged;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Mirrors the instrument state into the application state; OnFormClosing later reads
            // it from there.
            AppModel.AppModel.ApplicationState.InstrumentState = e.State;
        }

        private void Instrument_PmdMeasureStepCompleted(object sender, EventArgs e)
        {
            // On the UI thread this handler has no work; the invoke re-enters it and nothing
            // further happens.
            if (this.InvokeRequired)
            {
                EventHandler cb = this.Instrument_PmdMeasureStepCompleted;
                this.Invoke(cb, new object[] { sender, e });
            }
        }

        private FormClosingEventArgs FiberNotSavedValidation(FormClosingEventArgs e)
        {
            // The prompt only appears for an unsaved stop with at least one completed measurement.
            // For any other state the args come back unchanged.
            if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStopNotSaved)
            {
                if (AppModel.AppModel.ApplicationState.IsCdCompleted || AppModel.AppModel.ApplicationState.IsPmdCompleted)
                {
                    MessageBoxButtons messageBoxButtons;
                    if (moduleNotPresentOrChanged)
                    {
                        messageBoxButtons = MessageBoxButtons.YesNo;
                    }
                    else
                    {
                        messageBoxButtons = MessageBoxButtons.YesNoCancel;
                    }

                    DialogResult drFileNotSave = MessageBox.Show(this, 
                                                                Resources.MainFormMessageBoxFileNotSaveTitle, 
                                                                this.Text, 
                                                                messageBoxButtons, 
                                                                MessageBoxIcon.Question, 
                                                                MessageBoxDefaultButton.Button3);
                    // Yes keeps the form open if storing into the cable fails. No discards the
                    // result by moving to AcquisitionStop. Cancel keeps the form open.
                    if (drFileNotSave == DialogResult.Yes)
                    {
                        if (!this.mainFormFiberTest.AddToCable())
                        {
                            e.Cancel = true;
                        }
                    }
                    else if (drFileNotSave == DialogResult.No)
                    {
                        AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                    }
                    else if (drFileNotSave == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
            return e;
        }

        protected virtual void OnShowValues(EventArgs e)
        {
            // The event is static, so subscribers see every MainForm instance as sender.
            if (MainForm.ShowValues != null)
            {
                ShowValues(this, e);
            }
        }

        #region NON-SaFE
        #region Constructors and Destructors
        /// <summary>
        /// Creates a new MainForm.
        /// </summary>
        /// <param name="arguments"></param>
        public MainForm(string[] arguments)
            : base()
        {
            // BuildMenu must run before EnableFiberMenuButtons, which relies on the item indices
            // BuildMenu creates. The fiber menu starts disabled until a result item is selected.
            this.InitializeComponent();
            
            this.panTitle.Text = RegistryInformations.GetAppTitle();
            this.BuildMenu();
                        
            this.mainFormResults.NoItemSelected += this.mainFormResults_NoItemSelected;
            this.mainFormResults.ItemSelected += this.mainFormResults_ItemSelected;
            
            // The instrument settings are set here because InitializeCommon passes them straight
            // to StartInstrument.
            this.rallelix = this.GetRalleLix(arguments);
            this.noHosted = true;
            this.instrumentFactoryUrl = null;
            this.InitializeCommon();
            this.EnableFiberMenuButtons(false);
        }

        private string GetRalleLix(string[] arguments)
        {
            // Takes the first argument that starts with "/URL:" in any case and drops those five
            // characters. For example, "/url:abc" gives "abc". With no match the result is empty.
            string rallelix = string.Empty;
            foreach (string arg in arguments)
            {
                if (arg.StartsWith("/URL:", StringComparison.OrdinalIgnoreCase))
                {
                    rallelix = arg.Remove(0, 5);
                    break;
                }
            }

            return rallelix;
        }

        private void mainFormResults_ItemSelected(object sender, EventArgs e)
        {
            // Selecting a result only enables the fiber menu while the instrument is neither
            // measuring nor acquiring.
            if (AppModel.AppModel.Instrument.InstrumentState != Ralsanex.Kernos.Instrument.State.Measuring && AppModel.AppModel.Instrument.InstrumentState != Ralsanex.Kernos.Instrument.State.Acquiring)
            {
                this.EnableFiberMenuButtons(true);
            }
        }

        private void mainFormResults_NoItemSelected(object sender, EventArgs e)
        {
            this.EnableFiberMenuButtons(false);
        }

        public void EnableSetupButton(bool enabled)
        {
            // Index 4 is the setup item added by BuildMenu; index 0 in EnableOpenButton is the
            // open item.
            this.menuBar.MainMenu.MenuItems[4].Enabled = enabled;
            this.menuBar.Refresh();
        }
        public void EnableOpenButton(bool enabled)
        {
            this.menuBar.MainMenu.MenuItems[0].Enabled = enabled;
            this.menuBar.Refresh();
        }

        public void EnableFiberMenuButtons(bool enabled)
        {
            // Indices 1 to 3 are close, delete and report, the same items EnableFiberButtons sets
            // through their fields.
            this.menuBar.MainMenu.MenuItems[1].Enabled = enabled;
            this.menuBar.MainMenu.MenuItems[2].Enabled = enabled;
            this.menuBar.MainMenu.MenuItems[3].Enabled = enabled;
            this.menuBar.Refresh();
        }

        #endregion

        private void BuildMenu()
        {
            // Clearing first keeps a repeated call from adding duplicate items and shifting the
            // indices.
            this.menuBar.MainMenu.Clear();

            this.menuBar.MainMenu.Text = Properties.Resources.MainForm_menuBar.ToString();

            this.menuFileOpen = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuFileOpen.Text = Properties.Resources.MainForm_menuFileOpen.ToString();
            this.menuFileOpen.Click += this.menuFileOpen_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuFileOpen);

            this.menuCloseFile = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuCloseFile.Text = Properties.Resources.MainForm_menuCloseFile.ToString();
            this.menuCloseFile.Click += this.menuCloseFile_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuCloseFile);
            

            this.menuDeleteFile = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuDeleteFile.Text = Properties.Resources.MainForm_menuDeleteFile.ToString();
            this.menuDeleteFile.Click += this.menuDeleteFile_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuDeleteFile);


            this.menuReport = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuReport.Text = Properties.Resources.MainForm_menuReport.ToString();
            this.menuReport.Click += this.menuReport_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuReport);

            this.menuSetup = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuSetup.Text = Properties.Resources.MainForm_menuSetup.ToString();
            this.menuSetup.Click += this.menuSetup_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuSetup);

            this.menuAbout = new Ralsanex.Kernos.Windows.Forms.MenuItem();
            this.menuAbout.Text = Properties.Resources.MainForm_menuAbout.ToString();
            this.menuAbout.Click += this.menuAbout_Click;
            this.menuBar.MainMenu.MenuItems.Add(this.menuAbout);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is picked by UI language. Errors are shown with the help button's
                // text as the title.
                Help.ShowHelp(this, GetHelpFilename());
            }
            catch (Exception ex)
            {
                AppModel.MessageForms.ShowError(this.btnHelp.Text, ex.Message);
            }
        }

        private bool CloseCable()
        {
            return true;
        }

        private bool SaveCable()
        {
            // Returns true only when the user confirmed the dialog and SaveAs returned. An
            // IOException is shown as a warning and gives false. Other exceptions are not caught
            // here.
            bool saved = false;
            try
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = Properties.Resources.MainFormSaveAsCdPmdFilter;

                    saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(AppModel.AppModel.GetDataPath());
                    DialogResult drOk = saveFileDialog.ShowDialog();
                    if (drOk == DialogResult.OK)
                    {
                        SaveAs(saveFileDialog.FileName);
                        saved = true;
                    }
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return saved;
        }

        private void menuCloseFile_Click(object sender, EventArgs e)
        {
            // Close and delete act on the results panel's current selection.
            this.mainFormResults.Close();            
        }
                
        private void menuDeleteFile_Click(object sender, EventArgs e)
        {
            // Deletion needs confirmation, and No is the default button.
            if (MessageBox.Show(Properties.Resources.MainFormDeteFiberConfirmation,
                    this.menuDeleteFile.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                this.mainFormResults.Delete();
            }
        }
        
        private void menuFileOpen_Click(object sender, EventArgs e)
        {                          
            // Kept outside the dialog so the error messages below can name the file being opened.
            string currentFile = "";
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = Properties.Resources.MainFormSaveAsFilter;                    
                    openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(AppModel.AppModel.GetDataPath());
                    DialogResult drOk = openFileDialog.ShowDialog();
                    if (drOk == DialogResult.OK)
                    {
                        // The chosen folder becomes the new data path, with a trailing backslash,
                        // before the file is opened. It remains so even if opening fails.
                        AppModel.AppModel.SetDataPath(System.IO.Path.GetDirectoryName(openFileDialog.FileName) + "\\");
                        currentFile = openFileDialog.FileName;
                        AppModel.AppModel.FileManager.OpenFile(openFileDialog.FileName, AppModel.AppModel.FileManager.Fibers);                     
                        this.SelectResultTab();
                        
                        // The results tab is shown and the list refilled after the file's fibers
                        // have been loaded.
                        mainFormResults.FillListView(true);

                    }
                }
            }
            catch (IOException ex)
            {
                // Read and format errors show the message plus the file name; anything else goes
                // through Program.ShowException.
                System.Windows.Forms.MessageBox.Show(ex.Message + " File name: " + currentFile, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            catch (SerializationException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + " File name: " + currentFile, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                Program.ShowException(this, ex);
            }
        }

        private void menuReport_Click(object sender, EventArgs e)
        {
            CreateReport();            
        }

        private void menuSetup_Click(object sender, EventArgs e)
        {
            ShowSetup();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }


        private void btnStartStop_Click(object sender, EventArgs e)
        {
            // The same button both starts and stops; StartAcquisition decides which from the
            // current state.
            StartAcquisition(false);            
        }


        private void SelectResultTab()
        {
            // The two panels share one area: the results tab shows mainFormResults and highlights
            // btnTab2, the test tab does the reverse. Only the results tab raises ShowValues.
            mainFormResults.Visible = true;
            btnTab1.ForeColor = SystemColors.ControlText;
            btnTab1.BackColor = SystemColors.Control;
            btnTab2.ForeColor = SystemColors.HighlightText;
            btnTab2.BackColor = SystemColors.Highlight;
            mainFormFiberTest.Visible = false;
            this.OnShowValues(EventArgs.Empty);
        }
        private void SelectTestTab()
        {
            mainFormResults.Visible = false;
            btnTab2.ForeColor = SystemColors.ControlText;
            btnTab2.BackColor = SystemColors.Control;
            btnTab1.ForeColor = SystemColors.HighlightText;
            btnTab1.BackColor = SystemColors.Highlight;
            mainFormFiberTest.Visible = true;
        }

        private void btnTab2_Click(object sender, EventArgs e)
        {
            this.SelectResultTab();
        }

        private void btnTab1_Click(object sender, EventArgs e)
        {
            this.SelectTestTab();
        }

        private bool MeasurementSelectionValidation()
        {
            bool result = true;
            
            // At least one of CD or PMD must be selected, or a warning is shown and nothing
            // starts.
            if (!AppModel.AppModel.ApplicationState.Pmd && !AppModel.AppModel.ApplicationState.Cd)
            {
                MessageBox.Show(Properties.Resources.MainFormMessageBoxMeasurementNotSelected, 
                                    this.Text, MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning, 
                                    MessageBoxDefaultButton.Button1);
                result = false;
            }
            
            return result;
        }

        private void StartAcquisition(bool redo)
        {
            if (MeasurementSelectionValidation())
            {
                
                // While a run is active, the call acts as Stop, but only when the instrument is
                // actually measuring or acquiring; otherwise it does nothing.
                if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStart)
                {
                    if (AppModel.AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Measuring || AppModel.AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Acquiring)
                    {
                        this.Stop();
                    }
                }
                else
                {
                    // A new run may only start when the instrument is Ready. In any other state
                    // the call only repaints the display.
                    if (AppModel.AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Ready)
                    {
                        if (AppModel.AppModel.ApplicationState.AcquistionState != AcquisitionState.AcquistionStart)
                        {                            
                            // An unsaved stop with a completed measurement needs a decision.
                            // Automatic mode always takes Yes; otherwise the user may choose
                            // Cancel, the default, which does nothing.
                            if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStopNotSaved
                                && (AppModel.AppModel.ApplicationState.IsCdCompleted || AppModel.AppModel.ApplicationState.IsPmdCompleted))
                            {
                                DialogResult drFileNotSave;
                                if (!AppModel.AppModel.Setup.SetupApplication.AutomaticAcquisition)
                                {
                                    drFileNotSave = MessageBox.Show(Resources.MainFormMessageBoxFileNotSaveTitle,
                                        this.Text,
                                        MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button3);
                                }
                                else
                                {
                                    drFileNotSave = DialogResult.Yes;
                                }

                                if (drFileNotSave == DialogResult.Yes)
                                {
                                    // With Yes, the run only starts if storing the fiber in the
                                    // cable succeeds. The fiber is then reset for the new run.
                                    if (this.mainFormFiberTest.AddToCable())
                                    {
                                        AppModel.AppModel.ResetFiber();
                                        AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStart;
                                        this.Start(redo);
                                    }
                                }
                                else if (drFileNotSave == DialogResult.No)
                                {
                                    // With No, the old results are discarded and the state passes
                                    // through AcquisitionStop before AcquistionStart.
                                    AppModel.AppModel.CurrentFiber.AcquisitionCd = null;
                                    AppModel.AppModel.CurrentFiber.AcquisitionPmd = null;
                                    AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                                    AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStart;
                                    this.Start(redo);
                                }
                            }
                            else
                            {
                                // With no unsaved completed result, both acquisitions are cleared
                                // and the run starts straight away.
                                AppModel.AppModel.CurrentFiber.AcquisitionCd = null;
                                AppModel.AppModel.CurrentFiber.AcquisitionPmd = null;
                                AppModel.AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStart;
                                this.Start(redo);
                            }
                        }
                    }
                }
                this.mainFormFiberTest.InvalidateDisplay();
            }
        }


        void ApplicationState_ApplicationStateChanged(object sender, EventArgs e)
        {
            // State changes can come from worker threads, so the update is re-run on the UI
            // thread. The menu bar redraw is batched between BeginUpdate and EndUpdate.
            if (this.InvokeRequired)
            {
                EventHandler cb = this.ApplicationState_ApplicationStateChanged;
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            
            this.menuBar.BeginUpdate();
            // Controls are set first from the acquisition state. The instrument-state switch below
            // then runs in every case and can override them; for example, AcquisitionStop enables
            // Start, but a Disconnected instrument disables it again.
            if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStart)
            {
                this.btnExit.Enabled = false;
                this.EnableOpenButton(false);
                StartButtonState(false);
                this.EnableSetupButton(false);
            }
            else if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStopNotSaved)
            {
                this.btnExit.Enabled = true;
                this.EnableOpenButton(true);
                StartButtonState(true);
                this.EnableSetupButton(true);
                // After an unsaved stop, the fiber menu items only come back when a fiber has
                // focus in the results list.
                if (mainFormResults.IsFiberFocused())
                {
                    this.EnableFiberButtons(true);
                }
            }
            else if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.Cancelling)
            {
                this.btnExit.Enabled = true;
                this.EnableOpenButton(true);
                this.EnableSetupButton(true);
                this.labelWarning.Text = string.Empty;
            }
            else if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquisitionStop)
            {
                this.btnExit.Enabled = true;
                this.labelWarning.Text = string.Empty;
                this.EnableOpenButton(true);
                this.btnStartStop.Enabled = true;
                StartButtonState(true);
                this.EnableSetupButton(true);
            }
                     

            else if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.ExitAutomatic)
            {
                this.btnExit.Enabled = true;
                this.EnableOpenButton(true);

                this.EnableSetupButton(true);
            }

                Ralsanex.Kernos.Instrument.State state = AppModel.AppModel.Instrument.InstrumentState;
                switch (state)
                {
                    // While measuring or acquiring, exit, open and setup are locked. The button
                    // shows Stop only when the run is this form's own started acquisition,
                    // otherwise Start.
                    case Ralsanex.Kernos.Instrument.State.Measuring:
                    case Ralsanex.Kernos.Instrument.State.Acquiring:
                        AcquisitionState acquisitionState = AppModel.AppModel.ApplicationState.AcquistionState;
                        if (acquisitionState == AcquisitionState.AcquistionStart)
                        {
                            this.btnExit.Enabled = false;
                            this.EnableOpenButton(false);
                            this.EnableFiberButtons(false);
                            this.btnStartStop.Enabled = true;
                            StartButtonState(false);
                            this.EnableSetupButton(false);
                        }
                        else
                        {
                            this.btnExit.Enabled = false;
                            this.EnableOpenButton(false);
                            this.btnStartStop.Enabled = true;
                            StartButtonState(true);
                            this.EnableSetupButton(false);
                        }
                        
                        break;
                    case Ralsanex.Kernos.Instrument.State.Disconnecting:
                        this.btnExit.Enabled = true;
                        this.EnableOpenButton(false);
                        this.btnStartStop.Enabled = false;
                        this.EnableSetupButton(false);
                        break;
                    case Ralsanex.Kernos.Instrument.State.Initializing:
                        this.btnExit.Enabled = true;
                        this.EnableOpenButton(false);
                        this.btnStartStop.Enabled = false;
                        this.EnableSetupButton(false);
                        break;
                    case Ralsanex.Kernos.Instrument.State.Disconnected:
                        this.btnExit.Enabled = true;
                        this.EnableOpenButton(false);
                        this.btnStartStop.Enabled = false;
                        this.EnableSetupButton(false);
                        break;
                    // In an unknown state, opening files is allowed but exit, start and setup are
                    // not.
                    case Ralsanex.Kernos.Instrument.State.Unknown:
                        this.btnExit.Enabled = false;
                        this.EnableOpenButton(true);
                        this.btnStartStop.Enabled = false;
                        this.EnableSetupButton(false);
                        break;
                    default:
                        // Any other instrument state, such as Ready, enables the start/stop
                        // button.
                        this.btnStartStop.Enabled = true;
                        break;
                }
                                   


            menuBar.EndUpdate();
        }

        private void EnableFiberButtons(bool enabled)
        {
            // Sets the same close, delete and report items as EnableFiberMenuButtons, without
            // refreshing the menu bar.
            this.menuCloseFile.Enabled = enabled;
            this.menuDeleteFile.Enabled = enabled;
            this.menuReport.Enabled = enabled;
        }

        private void InitializeRedo()
        {
            // Called once from InitializeCommon; a second call would make a redo start twice.
            mainFormResults.Redo += new EventHandler(mainFormResults_Redo);           
        }

        private void StartButtonState(bool started)
        {
            // True shows the green Start label and false shows the orange-red Stop label, so true
            // means no run is in progress.
            if (started)
            {
                btnStartStop.Text = Properties.Resources.MainForm_buttonStart;
                btnStartStop.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                btnStartStop.Text = Properties.Resources.MainForm_ButtonStop;
                btnStartStop.BackColor = System.Drawing.Color.OrangeRed;
            }

        }

        /// <summary>
        /// Single handler to show the TouchIt Keyboard
        /// </summary>
        private void btnKbd_Click(object sender, EventArgs e)
        {
            // Create an instance of the TouchAutomation class
            object kybd = Activator.CreateInstance(Type.GetTypeFromProgID("TouchIt.Automation"));
            // Show the keyboard
            kybd.GetType().InvokeMember("Show", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, kybd, null);
            // The keyboard is created through a late-bound COM object by ProgID and shown. Focus
            // then returns to the last control that lost it, so typed keys go there.
            if (m_lastControlLostFocus != null)
            {
                m_lastControlLostFocus.Focus();
            }
        }


        /// <summary>
        /// Set by other code when a control loses focus; btnKbd_Click uses it to restore focus.
        /// </summary>
        public Control LastControlLostFocus
        {
            get 
            {
                return this.m_lastControlLostFocus;
            }

            set 
            {
                this.m_lastControlLostFocus = value;
            }
        }
        #endregion

        #region Overrided Methods
        /// <summary>
        /// Raises the FormClosing event.
        /// </summary>
        /// <param name="e">A <see cref="FormClosingEventArgs"></see> that contains the event data.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A Task Manager close is only allowed in ExitAutomatic or AcquisitionStop. Every
            // other acquisition state cancels it.
            if (e.CloseReason == CloseReason.TaskManagerClosing)
            {                
                if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.ExitAutomatic)
                {
                    // The setup is written and the base method called whether or not the
                    // unsaved-results prompt cancelled the close.
                    e = this.FiberNotSavedValidation(e);  
                    this.WriteSetup();
                    base.OnFormClosing(e);
                }
                else if (AppModel.AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquisitionStop)
                {
                    e = this.FiberNotSavedValidation(e);
                    this.WriteSetup();
                    base.OnFormClosing(e);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Any other close is refused while the instrument is measuring or acquiring, based
                // on the state mirrored into ApplicationState.
                if (AppModel.AppModel.ApplicationState.InstrumentState == Ralsanex.Kernos.Instrument.State.Measuring || AppModel.AppModel.ApplicationState.InstrumentState == Ralsanex.Kernos.Instrument.State.Acquiring)
                {
                    e.Cancel = true;
                }
                else
                {
                    e = this.FiberNotSavedValidation(e);
                    this.WriteSetup();

                    base.OnFormClosing(e);
                }
            }
        }

        private void WriteSetup()
        {
            try
            {
                // The fiber-test panel pushes its current entries into the setup first, so those
                // entries are saved too. Errors are only shown.
                this.mainFormFiberTest.UpdateInformations();
                AppModel.AppModel.Setup.WriteCurrent();
            }
            catch (Exception ex)
            {
                Program.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"></see> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before its child controls.
            switch (e.KeyCode)
            {
                // F21 acts like the start/stop button, and only while that button is enabled.
                case Keys.F21: // Start/Stop key.
                    if (this.btnStartStop.Enabled)
                    {
                        StartAcquisition(false);
                    }
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }
        #endregion

        #region SaFE
        
        /// <summary>
        /// Save the report.
        /// </summary>
        private void SaveReport(AppModel.ConverterToHtml converter, string xslPath, List<AppModel.ConverterToHtml.OpticalDataWithFile> OpticalDataWithFile)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = Properties.Resources.MainFormReportSaveAsFilter;
                saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(AppModel.AppModel.GetDataPath());
                // The default name comes from resources. It is replaced by the first file's name
                // without its extension when there is one.
                saveFileDialog.FileName = Properties.Resources.MainFormReprtDefaultFileName;
                if (OpticalDataWithFile.Count > 0)
                {
                    saveFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(OpticalDataWithFile[0].fileName);
                }
                

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // ".html" is appended when missing; for example, "Fiber12" becomes
                    // "Fiber12.html". Only then is overwriting confirmed here, since the appended
                    // name was not the one checked by the dialog.
                    if (!saveFileDialog.FileName.EndsWith(".html"))
                    {
                        saveFileDialog.FileName = saveFileDialog.FileName + ".html";
                        
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            DialogResult drCreate = AppModel.MessageForms.ShowYesNoQuestion(Properties.Resources.MainForm_menuFileSaveAs, string.Format(Resources.SetupConfigurationReplaceMessage, saveFileDialog.FileName));
                            if (drCreate == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    string tempFile = null;
                    try
                    {
                        // The converter gets a temp file along with the target path. The finally
                        // block deletes the temp file whatever happens.
                        tempFile = System.IO.Path.GetTempFileName();
                        converter.ConvertToHTML(OpticalDataWithFile, xslPath, tempFile, saveFileDialog.FileName);
                    }
                    catch (System.IO.IOException)
                    {
                        // On an IO error the target file is deleted after the message is shown.
                        AppModel.MessageForms.ShowError(this.Text, Properties.Resources.SavingError);
                        File.Delete(saveFileDialog.FileName);
                    }
                    catch (UnauthorizedAccessException uaex)
                    {
                        AppModel.MessageForms.ShowError(this.Text, uaex.Message);                        

                    }
                    catch (Exception)
                    {
                        // Any other failure shows a generic report error instead of the exception
                        // text.
                        AppModel.MessageForms.ShowError(this.Text, Properties.Resources.MainFormUnableToCreateHTMLReport);
                    }
                    finally
                    {
                        if (!string.IsNullOrEmpty(tempFile))
                        {
                            File.Delete(tempFile);
                        }
                    }


                }
            }
        }

        private void mainFormFiberTest_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Private Methods

        private string GetHelpFilename()
        {
            // English is the default. Supported languages use a subfolder of the same name, while
            // Chinese uses "zh-CHS" only for that Windows language and otherwise falls back to the
            // root file.
            string filename = "CDPMD.chm";

            switch (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "en":
                    filename = "CDPMD.chm";
                    break;
                case "zh":
                    if (System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName == "CHS")
                    {
                        filename = "zh-CHS\\CDPMD.chm";
                    }
                    break;
                case "ru":
                    filename = "ru\\CDPMD.chm";
                    break;
                case "de":
                    filename = "de\\CDPMD.chm";
                    break;
                case "es":
                    filename = "es\\CDPMD.chm";
                    break;
                case "fr":
                    filename = "fr\\CDPMD.chm";
                    break;
                default:
                    break;
            }
            // The name is appended directly to RegistryInformations.HelpFile with no separator
            // added. For example, German gives HelpFile + "de\\CDPMD.chm".
            return AppModel.AppModel.RegistryInformations.HelpFile + filename;
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The shared instrument is disposed together with the form, before the designer
                // components.
                Ralsanex.Otdr.Seda.AppModel.AppModel.DisposeInstrument();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private Ralsanex.Kernos.Windows.Forms.Panel panMenuZone;
        private Ralsanex.Kernos.Windows.Forms.Button btnStartStop;
        private Ralsanex.Kernos.Windows.Forms.Button btnKbd;
        private Ralsanex.Kernos.Windows.Forms.Panel panTitle;
        private Ralsanex.Kernos.Windows.Forms.Button btnExit;
        private Ralsanex.Kernos.Windows.Forms.Button btnHelp;
        private ButtonBar menuBar;
        private Ralsanex.Kernos.Windows.Forms.Button btnTab1;
        private Ralsanex.Kernos.Windows.Forms.Button btnTab2;
        /// <summary>
        /// Results and fiber-test panels fill the same area; the tab buttons switch which one is
        /// visible.
        /// </summary>
        private MainFormResults mainFormResults;
        private MainFormFiberTest mainFormFiberTest;
        private BatteryIndicator batteryIndicator;
        private System.Windows.Forms.Label labelWarning;
        private IContainer components;

                
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panMenuZone = new Ralsanex.Kernos.Windows.Forms.Panel();
            this.btnStartStop = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnKbd = new Ralsanex.Kernos.Windows.Forms.Button();
            this.panTitle = new Ralsanex.Kernos.Windows.Forms.Panel();
            this.batteryIndicator = new Ralsanex.Kernos.Windows.Forms.BatteryIndicator();
            this.btnExit = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnHelp = new Ralsanex.Kernos.Windows.Forms.Button();
            this.menuBar = new Ralsanex.Kernos.Windows.Forms.ButtonBar();
            this.btnTab1 = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnTab2 = new Ralsanex.Kernos.Windows.Forms.Button();
            this.mainFormResults = new Ralsanex.Otdr.MiniSeda.MainFormResults();
            this.mainFormFiberTest = new Ralsanex.Otdr.MiniSeda.MainFormFiberTest();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panMenuZone.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMenuZone
            // 
            resources.ApplyResources(this.panMenuZone, "panMenuZone");
            this.panMenuZone.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panMenuZone.Controls.Add(this.btnStartStop);
            this.panMenuZone.Controls.Add(this.btnKbd);
            this.panMenuZone.Controls.Add(this.panTitle);
            this.panMenuZone.Controls.Add(this.btnExit);
            this.panMenuZone.Controls.Add(this.btnHelp);
            this.panMenuZone.Controls.Add(this.menuBar);
            this.panMenuZone.FlatBorderColor = System.Drawing.Color.LightSteelBlue;
            this.panMenuZone.Name = "panMenuZone";
            // 
            // btnStartStop
            // 
            this.btnStartStop.ActiveBackColor = System.Drawing.Color.DarkGreen;
            this.btnStartStop.ActiveForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnStartStop, "btnStartStop");
            this.btnStartStop.BackColor = System.Drawing.Color.Lime;
            this.btnStartStop.BorderColor = System.Drawing.Color.DarkGreen;
            this.btnStartStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // btnKbd
            // 
            this.btnKbd.ActiveBackColor = System.Drawing.Color.SteelBlue;
            this.btnKbd.ActiveForeColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.btnKbd, "btnKbd");
            this.btnKbd.BackColor = System.Drawing.Color.AliceBlue;
            this.btnKbd.BorderColor = System.Drawing.Color.SteelBlue;
            this.btnKbd.DisabledBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnKbd.DisabledBorderColor = System.Drawing.Color.SteelBlue;
            this.btnKbd.DisabledForeColor = System.Drawing.Color.SteelBlue;
            this.btnKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnKbd.Image")));
            this.btnKbd.Name = "btnKbd";
            this.btnKbd.Click += new System.EventHandler(this.btnKbd_Click);
            // 
            // panTitle
            // 
            resources.ApplyResources(this.panTitle, "panTitle");
            this.panTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panTitle.Controls.Add(this.batteryIndicator);
            this.panTitle.FlatBorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.panTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panTitle.Name = "panTitle";
            this.panTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.panTitle.TextMargins.Left = 2;
            this.panTitle.TextMargins.Right = 22;
            // 
            // batteryIndicator
            // 
            resources.ApplyResources(this.batteryIndicator, "batteryIndicator");
            this.batteryIndicator.DisplayNumeric = false;
            this.batteryIndicator.IconOrientation = Ralsanex.Kernos.Windows.Forms.Orientation.Vertical;
            this.batteryIndicator.Name = "batteryIndicator";
            // 
            // btnExit
            // 
            this.btnExit.ActiveBackColor = System.Drawing.Color.SaddleBrown;
            this.btnExit.ActiveForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.BackColor = System.Drawing.Color.Wheat;
            this.btnExit.BorderColor = System.Drawing.Color.SaddleBrown;
            this.btnExit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnExit.DisabledImage")));
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Name = "btnExit";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.ActiveBackColor = System.Drawing.Color.SteelBlue;
            this.btnHelp.ActiveForeColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.Color.AliceBlue;
            this.btnHelp.BorderColor = System.Drawing.Color.SteelBlue;
            this.btnHelp.DisabledBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnHelp.DisabledBorderColor = System.Drawing.Color.SteelBlue;
            this.btnHelp.DisabledForeColor = System.Drawing.Color.SteelBlue;
            this.btnHelp.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.DisabledImage")));
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // menuBar
            // 
            resources.ApplyResources(this.menuBar, "menuBar");
            this.menuBar.ButtonBackColor = System.Drawing.Color.AliceBlue;
            this.menuBar.ButtonBorderColor = System.Drawing.Color.SteelBlue;
            this.menuBar.ButtonDisabledBackColor = System.Drawing.Color.LightSteelBlue;
            this.menuBar.ButtonDisabledBorderColor = System.Drawing.Color.SteelBlue;
            this.menuBar.ButtonDisabledForeColor = System.Drawing.Color.SteelBlue;
            this.menuBar.HeaderPanelBorderColor = System.Drawing.Color.SteelBlue;
            this.menuBar.HeaderPanelColor = System.Drawing.Color.LightSteelBlue;
            this.menuBar.HeaderPanelHeaderColor1 = System.Drawing.Color.White;
            this.menuBar.HeaderPanelHeaderColor2 = System.Drawing.Color.SteelBlue;
            this.menuBar.HeaderPanelTextColor = System.Drawing.Color.Black;
            this.menuBar.Name = "menuBar";
            // 
            // btnTab1
            // 
            resources.ApplyResources(this.btnTab1, "btnTab1");
            this.btnTab1.BackColor = System.Drawing.SystemColors.Highlight;
            this.btnTab1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnTab1.Name = "btnTab1";
            this.btnTab1.Click += new System.EventHandler(this.btnTab1_Click);
            // 
            // btnTab2
            // 
            resources.ApplyResources(this.btnTab2, "btnTab2");
            this.btnTab2.Name = "btnTab2";
            this.btnTab2.Click += new System.EventHandler(this.btnTab2_Click);
            // 
            // mainFormResults
            // 
            resources.ApplyResources(this.mainFormResults, "mainFormResults");
            this.mainFormResults.Name = "mainFormResults";
            // 
            // mainFormFiberTest
            // 
            resources.ApplyResources(this.mainFormFiberTest, "mainFormFiberTest");
            this.mainFormFiberTest.Name = "mainFormFiberTest";
            this.mainFormFiberTest.Click += new System.EventHandler(this.mainFormFiberTest_Click);
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.mainFormFiberTest);
            this.Controls.Add(this.mainFormResults);
            this.Controls.Add(this.btnTab1);
            this.Controls.Add(this.btnTab2);
            this.Controls.Add(this.panMenuZone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.panMenuZone.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
