/*
 * Drives the Traffic Generator's global settings page: a test-timer combo, a duration box and a
 * Restore Defaults button. OnInitializeView fetches three page models, requests them with filter
 * callbacks, resolves the services it needs and then fills the controls. RegisterForEvents and
 * UnregisterForEvents use the fields set there, so those must be assigned first. Model and
 * test-injection change events refresh the timer controls and switch the button between Editable
 * and ReadOnly. Dispose releases the three page models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
    /// <summary>
    /// Keeps the page out of the WinForms designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class TrafficGenConfigGlobalPage : ProtocolPage
    {
        #region Fields

        /// <summary>
        /// Supplies the restore-defaults action, the throughput verdict unit and the restore
        /// strings.
        /// </summary>
        private TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
        /// <summary>
        /// Backs the timer combo, the duration box and the timer enable and disable actions.
        /// </summary>
        private TestConfigurationPageModel m_testConfigurationPageModel;
        /// <summary>
        /// Its BaseObjectChanged event toggles the Restore Defaults button by running status.
        /// </summary>
        private ITestInjection m_testInjection;
        /// <summary>
        /// Built in OnInitializeView and used only by ValidateDurationTime.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// Its rate unit decides the throughput verdict unit after a restore.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Its test condition decides whether Restore Defaults is editable.
        /// </summary>
        private TestStatisticsPageModel m_testStatisticsPageModel;
        private IGlobalizationServices m_globalization;

        private IContainer components;
        private A200CompUILabel m_lblTestTimer;
        private A200CompUITextBox m_timeEditorDuration;
        private A200CompUIButton m_btnRestoreDefaults;
        private A200CompUIGroupBox m_gpTestTimer;
        /// <summary>
        /// Holds the model's duration items followed by one appended Disabled entry, always the
        /// last item.
        /// </summary>
        private A200CompUIComboBox m_cbTestTimer;
        #endregion

        #region Constructors

        public TrafficGenConfigGlobalPage()
        {
            // Only builds the controls; models and services are bound later in OnInitializeView.
            InitializeComponent();
        }
        #endregion

        #region Protected Methods

        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_btnRestoreDefaults);
            RegisterControl(m_cbTestTimer);
            RegisterControl(m_timeEditorDuration);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Forces an immediate repaint before subscribing; the handlers below dereference
            // models assigned in OnInitializeView.
            Invalidate();
            Update();
            m_testConfigurationPageModel.ModelChanged += m_testConfigurationPageModel_ModelChanged;

            m_testStatisticsPageModel.ModelChanged += m_testStatisticsPageModel_ModelChanged;
            ((IBaseObjectNotification)m_testInjection).BaseObjectChanged += TrafficGenConfigGlobalPage_BaseNotifyUpdate;
        }

        protected override void UnregisterForEvents()
        {
            // Must detach exactly the three handlers RegisterForEvents attached, or the page keeps
            // reacting to model changes.
            m_testConfigurationPageModel.ModelChanged -= m_testConfigurationPageModel_ModelChanged;

            m_testStatisticsPageModel.ModelChanged -= m_testStatisticsPageModel_ModelChanged;
            ((IBaseObjectNotification)m_testInjection).BaseObjectChanged -= TrafficGenConfigGlobalPage_BaseNotifyUpdate;
        }
        #endregion

        #region Private Methods
        #region Event Handlers
        private void m_cbTestTimer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The last index is the appended Disabled entry; with three model items the combo
                // has four, so index 3 disables the timer and indices 0 to 2 map directly onto the
                // model's items.
                if (m_cbTestTimer.SelectedIndex == m_cbTestTimer.Items.Count - 1)
                {
                    m_testConfigurationPageModel.TimerDisable.SendAction();
                    m_testConfigurationPageModel.DurationStatus.Value = false;
                }
                else
                {
                    m_testConfigurationPageModel.DurationStatus.Value = true;
                    m_testConfigurationPageModel.TimerEnable.SendAction();
                    m_testConfigurationPageModel.DurationItems.SelectedIndex = m_cbTestTimer.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the page's handler instead of escaping the UI event.
                ClientExceptionHandler.Handle(ex);
            }
        }
        private void m_btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is restored unless the user answers Yes.
                var result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
                            m_multiStreamPageModel.StringLoader.RestoreMessage,
                            m_multiStreamPageModel.StringLoader.RestoreDefaults,
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo,
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    // Open message boxes are closed before the activity indicator is shown.
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.CloseAll();
                    string msg = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageStream.ID, "Stream.RestoringDefaults");
                    // The indicator stays up for the whole restore and is removed when the scope
                    // is disposed, even if a step throws.
                    using (DefaultUIActivityIndicator.ScopeIndication(msg, FindForm()))
                    {
                        m_multiStreamPageModel.RestoreDefaultsAction.SendAction();
                        m_scenarioUIElementsProvider.RestoreDefaults();
                        // Mbps or Gbps rates give a bits-per-second verdict unit; any other rate
                        // unit gives percent.
                        if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Mbps ||
                            m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps)
                        {
                            m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value =
                                TrafficGenThresholdUnit.ThresholdUnitBps;
                        }
                        else
                        {
                            m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value =
                                TrafficGenThresholdUnit.ThresholdUnitPercent;
                        }
                        // Reloads the combo and duration box from the restored model values.
                        UpdateTestControls();
                    }
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        #endregion
        #region Update methods
        private void TrafficGenConfigGlobalPage_BaseNotifyUpdate(object sender, NotifyObjectChangedEventArgs e)
        {
            // Uses the nested Action delegate declared at the end of the class.
            Action action = () =>
            {
                // The as-cast yields null for any other object type, which
                // SetRestoreDefaultButtonState then ignores.
                ITestInjection testInjection = e.BaseObject as ITestInjection;
                SetRestoreDefaultButtonState(testInjection);
            };

            // The event may arrive off the UI thread, so the update is marshalled when IInvokable
            // requires it and runs inline otherwise.
            if (WorkContext.Services.GetService<IInvokable>().InvokeRequired)
            {
                WorkContext.Services.GetService<IInvokable>().Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// A running test makes the button ReadOnly and an idle one makes it Editable; a null
        /// injection leaves the state unchanged.
        /// </summary>
        private void SetRestoreDefaultButtonState(ITestInjection testInjection)
        {
            if (testInjection != null)
            {
                // As in UpdateRestoreDefaultsDisplayState, the button is enabled only while no
                // test runs.
                m_btnRestoreDefaults.DisplayState = testInjection.RunningStatus ? DisplayState.ReadOnly : DisplayState.Editable;
            }
        }

        private void m_testConfigurationPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestControls();
        }

        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateRestoreDefaultsDisplayState();
        }
        #endregion
        #region Filtered object list handlers
        /// <summary>
        /// Filter callback passed to Request; the type parameter IBaseObject receives IBaseObject
        /// in RequestPageModels, and the list holds only the test-timer injection instance.
        /// </summary>
        private void GetTestConfigurationFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var filterObjects = new List<IBaseObject>();
            filterObjects.Add((IBaseObject)m_testConfigurationPageModel.InterfaceLoader.TestTimerInjectionInstance);
            filterObjectList = filterObjects;
        }

        private void GetMultiStreamPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var filterObjects = new List<IBaseObject>();
            // Stream ids count up from TrafficStreamIdentifier1 while below NumberOfStream cast to
            // the enum; if no id qualifies, the list holds only the threshold instance.
            for (ETrafficStreamIdentifier streamId = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
                    streamId < (ETrafficStreamIdentifier)m_multiStreamPageModel.InterfaceLoader.NumberOfStream;
                    streamId++)
            {
                filterObjects.Add((IBaseObject)m_multiStreamPageModel.InterfaceLoader.TrafficStreamInjectionInstance(streamId));
            }
            // The threshold instance is always appended after the stream instances.
            filterObjects.Add((IBaseObject)m_multiStreamPageModel.InterfaceLoader.StreamThresholdInjectionInstance);
            filterObjectList = filterObjects;
        }

        private void GetTestStatisticsPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var filterObjects = new List<IBaseObject>();
            // The single statistics instance is the one UpdateRestoreDefaultsDisplayState reads.
            filterObjects.Add((IBaseObject)m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance);
            filterObjectList = filterObjects;
        }
        #endregion
        #region Visibility handler
        private void UpdateRestoreDefaultsDisplayState()
        {
            // Only an idle test condition makes the button editable; any other condition makes it
            // ReadOnly.
            m_btnRestoreDefaults.DisplayState = m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance.TestCondition == ETestCondition.TestConditionIdle
                ? DisplayState.Editable
                : DisplayState.ReadOnly;
        }
        #endregion

        private void UpdateTestControls()
        {
            // Items must be loaded before SetTestControls selects an index into them, including
            // the Disabled entry.
            LoadTestControls();
            SetTestControls();
        }

        private void SetTestControls()
        {
            m_cbTestTimer.DisplayState = m_testConfigurationPageModel.DurationItems.DisplayState;

            // A false duration status selects the trailing Disabled entry; otherwise the combo
            // mirrors the model's selected index.
            if (m_testConfigurationPageModel.DurationStatus.Value == false)
            {
                m_cbTestTimer.SelectedIndex = m_cbTestTimer.Items.Count - 1;
            }
            else
            {
                m_cbTestTimer.SelectedIndex = m_testConfigurationPageModel.DurationItems.SelectedIndex;
            }

            m_timeEditorDuration.DisplayState = m_testConfigurationPageModel.Duration.DisplayState;
            m_timeEditorDuration.Text = m_testConfigurationPageModel.Duration.Value;
        }

        private void LoadTestControls()
        {
            m_cbTestTimer.FillFromList(m_testConfigurationPageModel.DurationItems.Items);
            // Added after the model items so it lands last, the position the selection handler and
            // SetTestControls treat as Disabled.
            m_cbTestTimer.Items.Add(m_testConfigurationPageModel.StringLoader.Disabled);
        }

        protected override void LoadStrings()
        {
            // Reads the two page models and m_globalization, which are assigned in
            // OnInitializeView.
            m_cbTestTimer.LabelText = m_testConfigurationPageModel.DurationItems.Label;
            m_btnRestoreDefaults.Text = m_multiStreamPageModel.StringLoader.RestoreDefaultsLabel;
            m_gpTestTimer.Text = m_globalization.GetString(LanguageStream.ID, "Stream.GlobalTestTimer");
        }

        private void GetPageModels()
        {
            // Each model is fetched with instance id 1; the casts throw if the provider returns
            // another type.
            m_testConfigurationPageModel = (TestConfigurationPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestConfigurationPageModel), 1));

            m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1));

            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));
        }

        private void RequestPageModels()
        {
            // Each model is requested with its own filter callback, closed over IBaseObject.
            m_multiStreamPageModel.Request(GetMultiStreamPageModelFilteredObjectList<IBaseObject>);

            m_testConfigurationPageModel.Request(GetTestConfigurationFilteredObjectList<IBaseObject>);

            m_testStatisticsPageModel.Request(GetTestStatisticsPageModelFilteredObjectList<IBaseObject>);
        }

        private void UpdateTextControls()
        {
            // Despite the name, refreshes the timer controls and the Restore Defaults state.
            UpdateTestControls();
            UpdateRestoreDefaultsDisplayState();
        }

        protected override void OnInitializeView()
        {
            // Models are fetched and requested before anything reads them; base initialization
            // follows the service lookups, and the controls are filled last.
            GetPageModels();

            RequestPageModels();

            m_testInjection = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().TestInjectionModel;
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);

            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IFrameAnalyzerScenarioModelProvider>().ScenarioUIElementsProvider;

            base.OnInitializeView();

            // The keyboard takes the duration limits and the combo's label text as they stand at
            // this point.
            SetVirtualKeyboard();

            UpdateTextControls();
        }

        private void SetVirtualKeyboard()
        {
            var virtualKeyboardFactory = new Ralsanex.Kernos.UI.Framework.TextInput.VirtualKeyboardFactory();
            // Duration is entered in hours-minutes-seconds form within the model's Min and Max,
            // and each entry passes through ValidateDurationTime.
            m_timeEditorDuration.TextInputManager = virtualKeyboardFactory.CreateDurationTextInputManager(
                                Ralsanex.Kernos.UI.Framework.TextInput.DurationFormatType.DurationHms,
                                m_testConfigurationPageModel.Duration.Min, m_testConfigurationPageModel.Duration.Max,
                                m_cbTestTimer.LabelText, ValidateDurationTime);
        }

        private void ValidateDurationTime(object sender,
            Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs textinputvalidationargs)
        {
            // The arguments go by ref so the validator can write its verdict back into them.
            m_virtualKbValidator.ValidateInputValue(m_testConfigurationPageModel.Duration, ref textinputvalidationargs);
        }
        protected override void Dispose(bool disposing)
        {
            // Releases all three page models, with the test-configuration model doubling as a
            // guard; setting it to null stops a second Dispose from releasing them again.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The page models requested in OnInitializeView are released here.
            if (disposing && (m_testConfigurationPageModel != null))
            {
                m_testConfigurationPageModel.Release();
                m_multiStreamPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_testConfigurationPageModel = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays the label, combo and duration box inside the timer group box, with the button below
        /// it; every control starts ReadOnly until the state methods run.
        /// </summary>
        private void InitializeComponent()
        {
            m_btnRestoreDefaults = new A200CompUIButton();
            m_timeEditorDuration = new A200CompUITextBox();
            m_lblTestTimer = new A200CompUILabel();
            m_gpTestTimer = new A200CompUIGroupBox();
            m_cbTestTimer = new A200CompUIComboBox();
            m_gpTestTimer.SuspendLayout();
            SuspendLayout();
            // 
            // m_btnRestoreDefaults
            // 
            m_btnRestoreDefaults.AvsRegistrationName = null;
            m_btnRestoreDefaults.ControlIDString = "RestoreDefaults";
            m_btnRestoreDefaults.DisplayState = DisplayState.ReadOnly;
            m_btnRestoreDefaults.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnRestoreDefaults.Label = null;
            m_btnRestoreDefaults.Location = new Point(5, 58);
            m_btnRestoreDefaults.Margin = new Padding(4);
            m_btnRestoreDefaults.Name = "m_btnRestoreDefaults";
            m_btnRestoreDefaults.Size = new Size(151, 32);
            m_btnRestoreDefaults.TabIndex = 40;
            m_btnRestoreDefaults.Text = "Restore Defaults";
            m_btnRestoreDefaults.UseVisualStyleBackColor = true;
            m_btnRestoreDefaults.Click += m_btnRestoreDefaults_Click;
            // 
            // m_timeEditorDuration
            // 
            m_timeEditorDuration.AvsRegistrationName = null;
            m_timeEditorDuration.ControlIDString = "Duration";
            m_timeEditorDuration.DisplayState = DisplayState.ReadOnly;
            m_timeEditorDuration.Label = null;
            m_timeEditorDuration.Location = new Point(317, 15);
            m_timeEditorDuration.Margin = new Padding(4);
            m_timeEditorDuration.Name = "m_timeEditorDuration";
            m_timeEditorDuration.Size = new Size(144, 22);
            m_timeEditorDuration.TabIndex = 39;
            m_timeEditorDuration.TextInputManager = null;
            // 
            // m_lblTestTimer
            // 
            m_lblTestTimer.AutoSize = true;
            m_lblTestTimer.AvsRegistrationName = null;
            m_lblTestTimer.BackColor = Color.FromArgb(242, 242, 242);
            m_lblTestTimer.ControlIDString = "m_lblTestTimer";
            m_lblTestTimer.DisplayState = DisplayState.ReadOnly;
            m_lblTestTimer.Font = new Font("Tahoma", 9.25F);
            m_lblTestTimer.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblTestTimer.Location = new Point(7, 17);
            m_lblTestTimer.Name = "m_lblTestTimer";
            m_lblTestTimer.Size = new Size(56, 16);
            m_lblTestTimer.TabIndex = 38;
            m_lblTestTimer.Text = "Duration";
            m_lblTestTimer.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_gpTestTimer
            // 
            m_gpTestTimer.AvsRegistrationName = null;
            m_gpTestTimer.ControlIDString = "TestTimer";
            m_gpTestTimer.Controls.Add(m_cbTestTimer);
            m_gpTestTimer.Controls.Add(m_timeEditorDuration);
            m_gpTestTimer.Controls.Add(m_lblTestTimer);
            m_gpTestTimer.DisplayState = DisplayState.ReadOnly;
            m_gpTestTimer.Location = new Point(5, 5);
            m_gpTestTimer.Name = "m_gpTestTimer";
            m_gpTestTimer.Padding = new Padding(4);
            m_gpTestTimer.Size = new Size(469, 46);
            m_gpTestTimer.TabIndex = 44;
            m_gpTestTimer.TabStop = false;
            m_gpTestTimer.Text = "Test Timer";
            // 
            // m_cbTestTimer
            // 
            m_cbTestTimer.AvsRegistrationName = null;
            m_cbTestTimer.ControlIDString = "TestTimer";
            m_cbTestTimer.DisplayState = DisplayState.ReadOnly;
            m_cbTestTimer.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbTestTimer.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbTestTimer.FormattingEnabled = true;
            m_cbTestTimer.Label = m_lblTestTimer;
            m_cbTestTimer.Location = new Point(144, 15);
            m_cbTestTimer.Margin = new Padding(4);
            m_cbTestTimer.Name = "m_cbTestTimer";
            m_cbTestTimer.Size = new Size(165, 23);
            m_cbTestTimer.TabIndex = 40;
            m_cbTestTimer.SelectionChangeCommitted += m_cbTestTimer_SelectionChangeCommitted;
            // 
            // TrafficGenConfigGlobalPage
            // 
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_gpTestTimer);
            Controls.Add(m_btnRestoreDefaults);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "TrafficGenConfigGlobalPage";
            Padding = new Padding(4);
            Size = new Size(624, 408);
            m_gpTestTimer.ResumeLayout(false);
            m_gpTestTimer.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Inside this class, Action resolves to this nested parameterless delegate rather than
        /// System.Action.
        /// </summary>
        private delegate void Action();
    }
}
