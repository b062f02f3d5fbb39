/*
 * Shows the ramp of test steps as a stepped chart and lets the user add, delete or reset steps and
 * set the step time, all through one page model. The model is fetched in OnInitializeView, and
 * every other member that reads it needs that to have run first. RegisterForEvents asks the model
 * for its data and subscribes to ModelChanged. Each change then runs UpdateRamConfigurationPage,
 * which rebuilds the chart, the step time, the ramp duration and the button states from the model.
 * Adding a step happens inside the keypad's validation callback, not in the click handler.
 * InitializeGraph splits the model's single list of points into three area series, storing each
 * level as an increment over the level below it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Services.UI;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    ///  This class is the user control to host on stream configuration ramp settings form.
    /// </summary>
    [ToolboxItem(false)]
    public class EtherSamConfigStreamRampPage : ProtocolPage
    {
        /// <summary>
        /// Set only in OnInitializeView; it supplies the localized strings, the step data, the step
        /// time limits and the display states used throughout the page.
        /// </summary>
        private EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
        /// <summary>
        /// Built in OnInitializeView from ClientExceptionHandler; only ValidateStepTime uses it.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Chart that holds the three area series and the custom left-axis labels.
        /// </summary>
        private Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph m_grpRampStep;
        /// <summary>
        /// Absolute level of the most recent CIR step at each X position.
        /// </summary>
        private Steema.TeeChart.Styles.Area m_rampAreaCIR;
        /// <summary>
        /// EIR increment above the current CIR level, or zero before an EIR point.
        /// </summary>
        private Steema.TeeChart.Styles.Area m_rampAreaEIR;
        /// <summary>
        /// Overshoot increment above the combined CIR and EIR level.
        /// </summary>
        private Steema.TeeChart.Styles.Area m_rampAreaOvershoot;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnAddStep;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDeleteStep;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblStepTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblStepDuration;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtStepTime;
        /// <summary>
        /// The designer disables this box; its text is always computed by InitializeRampDuration.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtRampDuration;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDefaults;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EtherSamConfigStreamRampPage"/> class.
        /// </summary>
        public EtherSamConfigStreamRampPage()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Register controls to the test on Analyzer.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_txtStepTime);
            RegisterControl(m_txtRampDuration);
            RegisterControl(m_btnAddStep);
            RegisterControl(m_btnDeleteStep);
            RegisterControl(m_btnDefaults);
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Register controls to listen for events.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Request pairs with Release in UnregisterForEvents. The handler is attached only when
            // the model exists.
            if (m_etherSamRamConfigPageModel != null)
            {
                m_etherSamRamConfigPageModel.Request();
                m_etherSamRamConfigPageModel.ModelChanged += m_etherSamRamConfigPageModel_ModelChanged;
            }

            // The step time keypad takes its Min and Max from the model's StepTime, so it is built
            // here once the model has been requested.
            SetVirtualKeyboard();
        }

        /// <summary>
        /// Unregister controls to listen for events.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Undoes RegisterForEvents in reverse order: detach first, then release the model.
            m_etherSamRamConfigPageModel.ModelChanged -= m_etherSamRamConfigPageModel_ModelChanged;
            m_etherSamRamConfigPageModel.Release();
        }

        /// <summary>
        /// Displays the virtual keyboard for Add test step button on eSAM test.
        /// The user can enter a percentage CIR value for the test step. If the 
        /// percentage CIR value is already added to the test steps the message
        /// is shown accordingly.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="e">Instance que EventArgs to hold event information arguments if any.</param>
        private void m_btnAddStep_Click(object sender, EventArgs e)
        {
            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();

            // Integer keypad limited to 1..99 and titled with the StepValue string.
            // ValidateStepValue is what actually adds the step to the model.
            ITextInputManager txtManager = 
                virtualKeyboardFactory.CreateIntegerTextInputManager
                    ("D0[##]",
                    1,
                    99,
                    m_etherSamRamConfigPageModel.StringLoader.StepValue,
                    ValidateStepValue);

            // The keypad opens pre-filled with 50.
            txtManager.Text = "50";

            // Modal. Any step added during validation comes back to this page through
            // ModelChanged, not through this call.
            txtManager.ShowDialog(this);
        }

        /// <summary>
        /// Displays the delete steps popup if any test step is already added. When the 
        /// user select yes button in the pop up the test step gets deleted along with the 
        /// associated ramp values.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="e">Instance que EventArgs to hold event information arguments if any.</param>
        private void m_btnDeleteStep_Click(object sender, EventArgs e)
        {
            // Workspace builder for the popup context; it is passed to the Popup below.
            DeckWorkspaceBuilder deckWorkspaceBuilder = new DeckWorkspaceBuilder
                (new ViewID(typeof (DeckWorkspace), new ViewContext("Popup")), 
                false, 
                false);

            // The using block disposes the popup once its modal dialog closes.
            using (Popup popup = new Popup(WorkContext, deckWorkspaceBuilder))
            {
                ViewInfo viewInfo = new ViewInfo("DeleteStep", "Delete Step");

                // The delete-step page shares this page's WorkContext and PageModelProvider and
                // activates through the popup's own zone manager.
                ProtocolPageBuilder<EtherSamConfigStreamRampDeleteStepPopup> popupBuilder =
                    new ProtocolPageBuilder<EtherSamConfigStreamRampDeleteStepPopup>
                        (WorkContext, 
                        new ViewID(typeof (EtherSamConfigStreamRampDeleteStepPopup), 1), 
                        true, 
                        PageModelProvider,
                        popup.WorkspaceRoot.ZoneActivationManager,
                        1);

                // Registering the builder under "DeleteStep" is what makes the popup host the
                // delete page.
                popup.WorkspaceRoot.ViewRegistration.Add(popupBuilder, viewInfo);

                popup.Size = new System.Drawing.Size(421, 350);

                popup.HelpRegisteration(8510);
                popup.StartPosition = FormStartPosition.CenterParent;
                // Title is the same localized DeleteStep string used on the button.
                popup.Text = m_etherSamRamConfigPageModel.StringLoader.DeleteStep;
                // Nothing is read back after the dialog closes; this page refreshes only through
                // ModelChanged.
                popup.ShowDialog();
            }
        }

        /// <summary>
        /// When the default button is clicked the test steps are set to 
        /// default values.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="e">Instance que EventArgs to hold event information arguments if any.</param>
        private void m_btnDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a COMException is caught. In that case the page is redrawn from the model's
                // current values. Any other exception propagates to the caller.
                m_etherSamRamConfigPageModel.RestoreDefaultStepValues();
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                UpdateRamConfigurationPage();
            }
        }

        /// <summary>
        /// Sets graph title.
        /// </summary>
        public string GraphTitle
        {
            // Setter only. The null check turns it into a no-op while the chart does not exist.
            set
            {
                if (m_grpRampStep == null)
                {
                    return;
                }

                // Replaces every header line with this single value, including the one set by
                // LoadStrings.
                m_grpRampStep.Header.Lines = new[] { value };
            }
        }

        /// <summary>
        /// Sets the Y axis title on the Test Step Graph.
        /// </summary>
        public string GraphLeftAxisTitle
        {
            set
            {
                if (m_grpRampStep == null)
                {
                    return;
                }

                // Sets Title.Text, whereas LoadStrings sets Caption and Lines.
                m_grpRampStep.Axes.Left.Title.Text = value;
            }
        }

        /// <summary>
        /// Sets the X axis title on the Test Step Graph.
        /// </summary>
        public string BottomAxisText
        {
            set
            {
                if (m_grpRampStep == null)
                {
                    return;
                }

                m_grpRampStep.Axes.Bottom.Title.Text = value;
            }
        }

        /// <summary>
        /// Updates the ram configuration page once ram step list model is changed.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="e">Instance que EventArgs to hold event information arguments if any.</param>
        private void m_etherSamRamConfigPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Any model change rebuilds the whole page rather than patching single controls.
            UpdateRamConfigurationPage();
        }

        /// <summary>
        /// Loads labels for buttons and text control.
        /// </summary>
        protected override void LoadStrings()
        {
            m_btnAddStep.Text = m_etherSamRamConfigPageModel.StringLoader.AddStep;
            m_btnDeleteStep.Text = m_etherSamRamConfigPageModel.StringLoader.DeleteStep;
            m_btnDefaults.Text = m_etherSamRamConfigPageModel.StringLoader.Defaults;
            m_txtStepTime.LabelText = m_etherSamRamConfigPageModel.StringLoader.StepTime;
            m_txtRampDuration.LabelText = m_etherSamRamConfigPageModel.StringLoader.RampDuration;
            // Caption and Lines both get the same localized label, replacing the designer's
            // "Time(s)" in each.
            m_grpRampStep.Axes.Bottom.Title.Caption = m_etherSamRamConfigPageModel.StringLoader.RampXAxisLabel;
            m_grpRampStep.Axes.Bottom.Title.Lines =
                new[] {m_etherSamRamConfigPageModel.StringLoader.RampXAxisLabel};
            // Same as the bottom axis: the designer's "% of CIR" is replaced in both properties.
            m_grpRampStep.Axes.Left.Title.Caption = m_etherSamRamConfigPageModel.StringLoader.RampYAxisLabel;
            m_grpRampStep.Axes.Left.Title.Lines =
                new[] { m_etherSamRamConfigPageModel.StringLoader.RampYAxisLabel };
            // Overrides the designer's "Dynamic Ramp" header.
            m_grpRampStep.Header.Lines = new[] { m_etherSamRamConfigPageModel.StringLoader.RampGraphLabel };
        }

        /// <summary>
        /// Populates ramp value to the graph.
        /// </summary>
        /// <param name="stepTime">
        /// Represents step time where CIR value will be placed on the graph.
        /// </param>
        /// <param name="cirPercent">
        /// Represents CIR value for the corresponding step time.
        /// </param>
        /// <param name="valueLabel">
        /// Represents CIR value in string format with different labels.
        /// </param>
        public void AddRampValue(double stepTime, double cirPercent, string valueLabel)
        {
            // The guard checks the chart, not the series. Add appends a labelled point to the CIR
            // series.
            if (m_grpRampStep == null)
            {
                return;
            }

            m_rampAreaCIR.Add(stepTime, cirPercent, valueLabel);
        }

        /// <summary>
        /// Populates EIR ramp value to the graph.
        /// </summary>
        /// <param name="stepTime">
        /// Represents step time where EIR value will be placed on the graph.
        /// </param>
        /// <param name="cirPercent">
        /// Represents EIR value for the corresponding step time.
        /// </param>
        /// <param name="valueLabel">
        /// Represents EIR value in string format with different labels.
        /// </param>
        public void AddEIRRampValue(double stepTime, double cirPercent, string valueLabel)
        {
            if (m_grpRampStep == null)
            {
                return;
            }

            // The cirPercent argument here carries the EIR increment, not a CIR level.
            m_rampAreaEIR.Add(stepTime, cirPercent, valueLabel);
        }

        /// <summary>
        /// Populates Overshoot ramp value to the graph.
        /// </summary>
        /// <param name="stepTime">Represents step time.</param>
        /// <param name="cirPercent">Represents Overshoot CIR value.</param>
        /// <param name="valueLabel">
        /// Represents Overshoot CIR value in string format with different labels.
        /// </param>
        public void AddOvershootRampValue(double stepTime, double cirPercent, string valueLabel)
        {
            if (m_grpRampStep == null)
            {
                return;
            }

            // Receives the overshoot increment computed in InitializeGraph.
            m_rampAreaOvershoot.Add(stepTime, cirPercent, valueLabel);
        }

        /// <summary>
        /// Clears graph values.
        /// </summary>
        public void ClearGraph()
        {
            if (m_grpRampStep == null)
            {
                return;
            }

            // All three series are emptied so that InitializeGraph refills them from scratch. Axis
            // labels are left untouched here.
            m_rampAreaCIR.Clear();
            m_rampAreaEIR.Clear();
            m_rampAreaOvershoot.Clear();
        }

        /// <summary>
        /// Initializes step time editbox value.
        /// </summary>
        private void InitializeStepTime()
        {
            // Display state and text both come straight from the model's StepTime.
            m_txtStepTime.DisplayState = m_etherSamRamConfigPageModel.StepTime.DisplayState;
            m_txtStepTime.Text = m_etherSamRamConfigPageModel.StepTime.Value;
        }

        /// <summary>
        /// Initializes Ramp Duration edit box value.
        /// </summary>
        private void InitializeRampDuration()
        {           
            // Ramp duration is the total number of steps times the step time. For example, 5 steps
            // × 10 s gives "50".
            int totalNumberOfSteps = m_etherSamRamConfigPageModel.GetTotalNumberOfStpes();
            // Reads the step time from the model, not from the text box, so unconfirmed keypad
            // input has no effect here.
            int stepTime = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Value);

            m_txtRampDuration.Text = (totalNumberOfSteps * stepTime).ToString();
        }

        /// <summary>
        /// Initializes add button accordingly based on the conditions, number of test step is limited to 8.
        /// </summary>
        private void InitializeAddButton()
        {
            // The threshold is 7 pre-CIR steps: with 6 the button is enabled, with 7 or more it is
            // disabled.
            if (m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes() >= 7)
            {
                m_btnAddStep.Enabled = false;
            }
            else
            {
                m_btnAddStep.Enabled = true;
            }
        }

        /// <summary>
        /// Initializes graph values.
        /// </summary>
        private void InitializeGraph()
        {
            // Add only appends, so without this clear each refresh would stack new points onto the
            // old ones.
            ClearGraph();

            // The model supplies one ordered line of points, and each point's Label decides which
            // branch below handles it.
            ReadOnlyCollection<DoubleDataPoint> graphValue = 
                m_etherSamRamConfigPageModel.RampStepList.Line;

            // Running state for the walk. val is the last CIR level, eirVal is the EIR increment
            // above val, overshootCIR is the increment above val+eirVal, and isEIR records that an
            // EIR point has been seen.
            bool isEIR = false;
            int index = 0;
            double val = 0;
            double eirVal = 0;
            double overshootCIR = 0;

            // Marks are hidden for CIR and EIR; the overshoot series keeps the visible marks set
            // in the designer.
            m_rampAreaCIR.Marks.Visible = false;
            m_rampAreaEIR.Marks.Visible = false;

            // Every point adds exactly one point to each of the three series, so all three share
            // the same X positions.
            foreach (DoubleDataPoint point in graphValue)
            {
                // Labels are compared with the localized StringLoader strings, so the model must
                // label its points with those same strings.
                if (point.Label == m_etherSamRamConfigPageModel.StringLoader.Overshoot)
                {
                    if (isEIR)
                    {
                        // Example: val 80 and an EIR point at 100 give eirVal 20. An overshoot
                        // point at Y 115 then gives 115 - 20 - 80 = 15.
                        overshootCIR = point.YCoordinate - eirVal - val;
                    }
                    else
                    {
                        // With no EIR point seen, overshoot is measured from the CIR level alone.
                        // For example, 110 - 100 = 10.
                        overshootCIR = point.YCoordinate - val;
                    }

                    // CIR and EIR repeat their current levels at this X so the areas beneath the
                    // overshoot continue.
                    AddRampValue(point.XCoordinate, val, point.Label);
                    AddEIRRampValue(point.XCoordinate, eirVal, point.Label);
                    AddOvershootRampValue(point.XCoordinate, overshootCIR, point.Label);
                }
                else if (point.Label == m_etherSamRamConfigPageModel.StringLoader.EndOfRamp)
                {
                    // The end-of-ramp point repeats all three current levels, including any
                    // earlier overshoot, to close the stairs at the final X.
                    AddRampValue(point.XCoordinate, val, point.Label);
                    AddEIRRampValue(point.XCoordinate, eirVal, point.Label);
                    AddOvershootRampValue(point.XCoordinate, overshootCIR, point.Label);
                }
                else if (point.Label == m_etherSamRamConfigPageModel.StringLoader.EIR)
                {
                    // Till this point all cirpercent are stored under
                    // rampAreaCIR
                    isEIR = true;
                    // EIR is stored as the increment over the last CIR level. For example, a point
                    // at Y 100 over val 80 stores 20.
                    eirVal = point.YCoordinate - val;
                    AddRampValue(point.XCoordinate, val, point.Label);
                    AddEIRRampValue(point.XCoordinate, eirVal, point.Label);
                    // No overshoot has been reached at an EIR point, so that series gets 0.
                    AddOvershootRampValue(point.XCoordinate, 0, point.Label);
                }
                else
                {
                    // Any other label counts as a CIR step: its Y is the absolute level, and the
                    // other two series get 0.
                    AddRampValue(point.XCoordinate, point.YCoordinate, point.Label);
                    AddEIRRampValue(point.XCoordinate, 0, point.Label);
                    AddOvershootRampValue(point.XCoordinate, 0, point.Label);
                    // val is updated after the points are added, so later EIR and overshoot points
                    // build on this level.
                    val = point.YCoordinate;
                }

                index++;
            }

            // The automatic left-axis labels are replaced by a fixed custom set.
            m_grpRampStep.Axes.Left.Labels.Items.Clear();

            // j from 0 to 11 produces labels 0, 10, …, 110.
            for (int j = 0; j <= 11; j++)
            {
                m_grpRampStep.Axes.Left.Labels.Items.Add(
                    j * 10, (j * 10).ToString());
            
                // Only 110 exceeds 100, so that label is hidden. Items[j] matches because the list
                // was cleared and filled in order.
                if (j * 10 > 100)
                {
                    m_grpRampStep.Axes.Left.Labels.Items[j].Visible = false;
                }
            }
        }
        
        /// <summary>
        /// Sets Virtual keyboard for each user input fileds.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // Converts the model's StepTime bounds to int for the integer keypad.
            int minStepTime = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Min);
            int maxStepTime = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Max);

            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();

            // The keypad is titled with the text box's current LabelText and rejects values
            // outside the model's bounds.
            m_txtStepTime.TextInputManager =
              virtualKeyboardFactory.CreateIntegerTextInputManager
                  ("D0[##]",
                  minStepTime,
                  maxStepTime,
                  m_txtStepTime.LabelText,
                  ValidateStepTime);
        }

        /// <summary>
        /// Validates step time with a valid range.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="textInputValidationArgs">Object present the value typed in for the step time.</param>
        private void ValidateStepTime(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The validator receives the args by ref and checks the entered value against the
            // model's StepTime.
            m_virtualKbValidator.ValidateInputValue(m_etherSamRamConfigPageModel.StepTime, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates that the value the user chooses to be added as a test step is within the range of 
        /// 1 to 99 and that the value is not already added as a test step.
        /// </summary>
        /// <param name="sender">Control raising the event.</param>
        /// <param name="textInputValidationArgs">Object presenting the value typed in for the step value.</param>
        private void ValidateStepValue(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // The entered percentage is scaled to a fraction. For example, "50" becomes 0.5
                // before AddStep is called.
                m_etherSamRamConfigPageModel.AddStep(Convert.ToDouble(textInputValidationArgs.EnteredValue) / 100);
                // Reached only when AddStep returns without throwing.
                textInputValidationArgs.IsValid = true;
            }
            catch (Exception ex)
            {
                // Without a WorkContext the exception is caught and not reported.
                if (WorkContext != null)
                {
                    // Only the exact message "Invalid value" is turned into an
                    // ArgumentOutOfRangeException. Other exceptions go to the handler unchanged,
                    // in both cases with the bounds "1" and "99".
                    if (ex.Message.Equals("Invalid value"))
                    {
                        WorkContext.Services.GetService<IClientExceptionHandlerService>().Handle(new ArgumentOutOfRangeException(), "1", "99");    
                    }
                    else
                    {
                        WorkContext.Services.GetService<IClientExceptionHandlerService>().Handle(ex, "1", "99");   
                    }
                }
            }
        }

        /// <summary>
        /// Updates  Ram configuration page.
        /// </summary>
        private void UpdateRamConfigurationPage()
        {
            // Rebuilds the chart first, then the text boxes, then the add button's Enabled state,
            // then the model-supplied display states.
            InitializeGraph();
            InitializeStepTime();
            InitializeRampDuration();
            InitializeAddButton();
            // Applied after InitializeAddButton has set Enabled; both values come from the model.
            m_btnAddStep.DisplayState = m_etherSamRamConfigPageModel.GetAddDisplayState();
            m_btnDeleteStep.DisplayState = m_etherSamRamConfigPageModel.GetDeleteDisplayState();
            m_btnDefaults.DisplayState = m_etherSamRamConfigPageModel.GetDefaultsDisplayState();
        }

        /// <summary>
        /// This method is called when initializing view.
        /// </summary>
        protected override void OnInitializeView()
        {
            // The base runs first, then the model and the validator that the rest of the page
            // relies on are created.
            base.OnInitializeView();
            // The model is looked up by its type and the id 1.
            PageModelID pageModelId = new PageModelID(typeof (EtherSamRamConfigPageModel), 1);
            // The cast throws if the provider returns a model of another type.
            m_etherSamRamConfigPageModel = 
                (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(pageModelId);

            // The validator reports errors through this page's ClientExceptionHandler.
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
        }

        /// <summary>
        /// Disposes objects of the user control.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal always runs, whichever path was taken.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent method
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnAddStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_btnDeleteStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblStepTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblStepDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtStepTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtRampDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_btnDefaults = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_grpRampStep = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph();
            this.m_rampAreaCIR = new Steema.TeeChart.Styles.Area();
            this.m_rampAreaEIR = new Steema.TeeChart.Styles.Area();
            this.m_rampAreaOvershoot = new Steema.TeeChart.Styles.Area();
            this.SuspendLayout();
            // 
            // m_btnAddStep
            // 
            this.m_btnAddStep.AvsRegistrationName = null;
            this.m_btnAddStep.ControlIDString = "a200CompUIButton1";
            this.m_btnAddStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_btnAddStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnAddStep.Label = null;
            this.m_btnAddStep.Location = new System.Drawing.Point(71, 338);
            this.m_btnAddStep.Name = "m_btnAddStep";
            this.m_btnAddStep.RepeatKeyboardClick = false;
            this.m_btnAddStep.RepeatMouseClick = false;
            this.m_btnAddStep.Size = new System.Drawing.Size(95, 32);
            this.m_btnAddStep.TabIndex = 1;
            this.m_btnAddStep.Text = "Add Step";
            this.m_btnAddStep.UseVisualStyleBackColor = true;
            this.m_btnAddStep.Click += new System.EventHandler(this.m_btnAddStep_Click);
            // 
            // m_btnDeleteStep
            // 
            this.m_btnDeleteStep.AvsRegistrationName = null;
            this.m_btnDeleteStep.ControlIDString = "a200CompUIButton1";
            this.m_btnDeleteStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_btnDeleteStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDeleteStep.Label = null;
            this.m_btnDeleteStep.Location = new System.Drawing.Point(172, 338);
            this.m_btnDeleteStep.Name = "m_btnDeleteStep";
            this.m_btnDeleteStep.RepeatKeyboardClick = false;
            this.m_btnDeleteStep.RepeatMouseClick = false;
            this.m_btnDeleteStep.Size = new System.Drawing.Size(95, 32);
            this.m_btnDeleteStep.TabIndex = 2;
            this.m_btnDeleteStep.Text = "Delete Step";
            this.m_btnDeleteStep.UseVisualStyleBackColor = true;
            this.m_btnDeleteStep.Click += new System.EventHandler(this.m_btnDeleteStep_Click);
            // 
            // m_lblStepTime
            // 
            this.m_lblStepTime.AvsRegistrationName = null;
            this.m_lblStepTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblStepTime.ControlIDString = "a200CompUILabel1";
            this.m_lblStepTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_lblStepTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblStepTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblStepTime.Location = new System.Drawing.Point(398, 348);
            this.m_lblStepTime.Name = "m_lblStepTime";
            this.m_lblStepTime.Size = new System.Drawing.Size(117, 21);
            this.m_lblStepTime.TabIndex = 3;
            this.m_lblStepTime.Text = "Step Time (s)";
            // 
            // m_lblStepDuration
            // 
            this.m_lblStepDuration.AvsRegistrationName = null;
            this.m_lblStepDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblStepDuration.ControlIDString = "a200CompUILabel1";
            this.m_lblStepDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_lblStepDuration.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblStepDuration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblStepDuration.Location = new System.Drawing.Point(398, 376);
            this.m_lblStepDuration.Name = "m_lblStepDuration";
            this.m_lblStepDuration.Size = new System.Drawing.Size(117, 21);
            this.m_lblStepDuration.TabIndex = 4;
            this.m_lblStepDuration.Text = "Ramp Duration (s)";
            // 
            // m_txtStepTime
            // 
            this.m_txtStepTime.AvsRegistrationName = null;
            this.m_txtStepTime.ControlIDString = "MaxBurstDuration";
            this.m_txtStepTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_txtStepTime.Label = this.m_lblStepTime;
            this.m_txtStepTime.Location = new System.Drawing.Point(521, 348);
            this.m_txtStepTime.Name = "m_txtStepTime";
            this.m_txtStepTime.Size = new System.Drawing.Size(90, 22);
            this.m_txtStepTime.TabIndex = 35;
            this.m_txtStepTime.Text = "10";
            this.m_txtStepTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtStepTime.TextInputManager = null;
            // 
            // m_txtRampDuration
            // 
            this.m_txtRampDuration.AvsRegistrationName = null;
            this.m_txtRampDuration.ControlIDString = "MaxBurstDuration";
            this.m_txtRampDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_txtRampDuration.Enabled = false;
            this.m_txtRampDuration.Label = this.m_lblStepDuration;
            this.m_txtRampDuration.Location = new System.Drawing.Point(521, 376);
            this.m_txtRampDuration.Name = "m_txtRampDuration";
            this.m_txtRampDuration.Size = new System.Drawing.Size(90, 22);
            this.m_txtRampDuration.TabIndex = 36;
            this.m_txtRampDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtRampDuration.TextInputManager = null;
            // 
            // m_btnDefaults
            // 
            this.m_btnDefaults.AvsRegistrationName = null;
            this.m_btnDefaults.ControlIDString = "a200CompUIButton1";
            this.m_btnDefaults.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_btnDefaults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDefaults.Label = null;
            this.m_btnDefaults.Location = new System.Drawing.Point(71, 376);
            this.m_btnDefaults.Name = "m_btnDefaults";
            this.m_btnDefaults.RepeatKeyboardClick = false;
            this.m_btnDefaults.RepeatMouseClick = false;
            this.m_btnDefaults.Size = new System.Drawing.Size(95, 32);
            this.m_btnDefaults.TabIndex = 37;
            this.m_btnDefaults.Text = "Defaults";
            this.m_btnDefaults.UseVisualStyleBackColor = true;
            this.m_btnDefaults.Click += new System.EventHandler(this.m_btnDefaults_Click);
            // 
            // m_grpRampStep
            // 
            this.m_grpRampStep.Aspect.Chart3DPercent = 30;
            this.m_grpRampStep.Aspect.ElevationFloat = 345D;
            this.m_grpRampStep.Aspect.RotationFloat = 345D;
            // 
            // m_grpRampStep.Axes.Bottom
            // 
            this.m_grpRampStep.Axes.Bottom.Automatic = true;
            this.m_grpRampStep.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.Bottom.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.Bottom.Labels.Font
            // 
            this.m_grpRampStep.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Bottom.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Bottom.Labels.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.m_grpRampStep.Axes.Bottom.MaximumOffset = 2;
            this.m_grpRampStep.Axes.Bottom.MinimumOffset = 1;
            this.m_grpRampStep.Axes.Bottom.Title.Caption = "Time(s)";
            // 
            // m_grpRampStep.Axes.Bottom.Title.Font
            // 
            this.m_grpRampStep.Axes.Bottom.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Bottom.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Bottom.Title.Lines = new string[] {
        "Time(s)"};
            this.m_grpRampStep.Axes.Bottom.Title.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.Depth
            // 
            this.m_grpRampStep.Axes.Depth.Automatic = true;
            this.m_grpRampStep.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.Depth.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.Depth.Labels.Font
            // 
            this.m_grpRampStep.Axes.Depth.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Depth.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Depth.Labels.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.Depth.Title.Font
            // 
            this.m_grpRampStep.Axes.Depth.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Depth.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Depth.Title.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.DepthTop
            // 
            this.m_grpRampStep.Axes.DepthTop.Automatic = true;
            this.m_grpRampStep.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.DepthTop.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.DepthTop.Labels.Font
            // 
            this.m_grpRampStep.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.DepthTop.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.DepthTop.Labels.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.DepthTop.Title.Font
            // 
            this.m_grpRampStep.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.DepthTop.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.DepthTop.Title.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.Left
            // 
            this.m_grpRampStep.Axes.Left.AutomaticMaximum = false;
            this.m_grpRampStep.Axes.Left.AutomaticMinimum = false;
            this.m_grpRampStep.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.Left.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.Left.Labels.Font
            // 
            this.m_grpRampStep.Axes.Left.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Left.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Left.Labels.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Left.Maximum = 115D;
            this.m_grpRampStep.Axes.Left.MaximumOffset = 5;
            this.m_grpRampStep.Axes.Left.Minimum = 5D;
            this.m_grpRampStep.Axes.Left.MinimumOffset = 2;
            this.m_grpRampStep.Axes.Left.Title.Caption = "% of CIR";
            // 
            // m_grpRampStep.Axes.Left.Title.Font
            // 
            this.m_grpRampStep.Axes.Left.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Left.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Left.Title.Lines = new string[] {
        "% of CIR"};
            this.m_grpRampStep.Axes.Left.Title.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.Right
            // 
            this.m_grpRampStep.Axes.Right.AutomaticMaximum = false;
            this.m_grpRampStep.Axes.Right.AutomaticMinimum = false;
            this.m_grpRampStep.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.Right.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.Right.Labels.Font
            // 
            this.m_grpRampStep.Axes.Right.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Right.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Right.Labels.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Right.Maximum = 100D;
            this.m_grpRampStep.Axes.Right.Minimum = 0D;
            // 
            // m_grpRampStep.Axes.Right.Title.Font
            // 
            this.m_grpRampStep.Axes.Right.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Right.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Right.Title.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Right.Visible = false;
            // 
            // m_grpRampStep.Axes.Top
            // 
            this.m_grpRampStep.Axes.Top.Automatic = true;
            this.m_grpRampStep.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_grpRampStep.Axes.Top.Grid.ZPosition = 0D;
            // 
            // m_grpRampStep.Axes.Top.Labels.Font
            // 
            this.m_grpRampStep.Axes.Top.Labels.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Top.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Top.Labels.Shadow.Visible = false;
            // 
            // m_grpRampStep.Axes.Top.Title.Font
            // 
            this.m_grpRampStep.Axes.Top.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Axes.Top.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Axes.Top.Title.Shadow.Visible = false;
            this.m_grpRampStep.BackColor = System.Drawing.Color.Transparent;
            this.m_grpRampStep.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // m_grpRampStep.Footer.Font
            // 
            this.m_grpRampStep.Footer.Font.Shadow.Visible = false;
            this.m_grpRampStep.Footer.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Footer.Shadow.Visible = false;
            // 
            // m_grpRampStep.Header.Font
            // 
            this.m_grpRampStep.Header.Font.Name = "Microsoft Sans Serif";
            this.m_grpRampStep.Header.Font.Shadow.Visible = false;
            this.m_grpRampStep.Header.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Header.Lines = new string[] {
        "Dynamic Ramp"};
            this.m_grpRampStep.Header.Shadow.Visible = false;
            // 
            // m_grpRampStep.Legend.Font
            // 
            this.m_grpRampStep.Legend.Font.Shadow.Visible = false;
            this.m_grpRampStep.Legend.Font.Unit = System.Drawing.GraphicsUnit.World;
            // 
            // m_grpRampStep.Legend.Title.Font
            // 
            this.m_grpRampStep.Legend.Title.Font.Bold = true;
            this.m_grpRampStep.Legend.Title.Font.Shadow.Visible = false;
            this.m_grpRampStep.Legend.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.Legend.Title.Pen.Visible = false;
            this.m_grpRampStep.Legend.Title.Shadow.Visible = false;
            this.m_grpRampStep.Legend.Visible = false;
            this.m_grpRampStep.Location = new System.Drawing.Point(6, 6);
            this.m_grpRampStep.Name = "m_grpRampStep";
            // 
            // m_grpRampStep.Panel
            // 
            this.m_grpRampStep.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            this.m_grpRampStep.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.m_grpRampStep.Panel.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.m_grpRampStep.Panel.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            this.m_grpRampStep.Panel.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(108)))), ((int)(((byte)(255)))));
            this.m_grpRampStep.Panel.Gradient.UseMiddle = true;
            this.m_grpRampStep.Panel.Gradient.Visible = true;
            this.m_grpRampStep.Panel.MarginRight = 10D;
            this.m_grpRampStep.Panel.Pen.Width = 3;
            this.m_grpRampStep.Panel.Shadow.Visible = false;
            this.m_grpRampStep.Series.Add(this.m_rampAreaCIR);
            this.m_grpRampStep.Series.Add(this.m_rampAreaEIR);
            this.m_grpRampStep.Series.Add(this.m_rampAreaOvershoot);
            this.m_grpRampStep.Size = new System.Drawing.Size(648, 326);
            // 
            // m_grpRampStep.SubFooter.Font
            // 
            this.m_grpRampStep.SubFooter.Font.Shadow.Visible = false;
            this.m_grpRampStep.SubFooter.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.SubFooter.Shadow.Visible = false;
            // 
            // m_grpRampStep.SubHeader.Font
            // 
            this.m_grpRampStep.SubHeader.Font.Shadow.Visible = false;
            this.m_grpRampStep.SubHeader.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_grpRampStep.SubHeader.Shadow.Visible = false;
            this.m_grpRampStep.TabIndex = 0;
            this.m_grpRampStep.Walls.Back.AutoHide = false;
            this.m_grpRampStep.Walls.Back.Brush.Visible = false;
            this.m_grpRampStep.Walls.Back.Shadow.Visible = false;
            this.m_grpRampStep.Walls.Bottom.ApplyDark = false;
            this.m_grpRampStep.Walls.Bottom.AutoHide = false;
            this.m_grpRampStep.Walls.Bottom.Shadow.Visible = false;
            this.m_grpRampStep.Walls.Bottom.Size = 3;
            this.m_grpRampStep.Walls.Left.ApplyDark = false;
            this.m_grpRampStep.Walls.Left.AutoHide = false;
            this.m_grpRampStep.Walls.Left.Brush.Color = System.Drawing.Color.White;
            this.m_grpRampStep.Walls.Left.Shadow.Visible = false;
            this.m_grpRampStep.Walls.Left.Size = 3;
            this.m_grpRampStep.Walls.Right.AutoHide = false;
            this.m_grpRampStep.Walls.Right.Shadow.Visible = false;
            this.m_grpRampStep.Zoom.Allow = false;
            // 
            // m_rampAreaCIR
            // 
            this.m_rampAreaCIR.AreaBrush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_rampAreaCIR.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_rampAreaCIR.AreaLines.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaCIR.Brush.Color = System.Drawing.Color.Green;
            this.m_rampAreaCIR.TopGradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_rampAreaCIR.TopGradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.m_rampAreaCIR.TopGradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaCIR.TopGradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaCIR.TopGradient.Transparency = 30;
            this.m_rampAreaCIR.TopGradient.UseMiddle = true;
            this.m_rampAreaCIR.TopGradient.Visible = false;
            this.m_rampAreaCIR.ColorEach = false;
            this.m_rampAreaCIR.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaCIR.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.m_rampAreaCIR.Marks.Callout.ArrowHeadSize = 8;
            this.m_rampAreaCIR.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.m_rampAreaCIR.Marks.Callout.Distance = 0;
            this.m_rampAreaCIR.Marks.Callout.Draw3D = false;
            this.m_rampAreaCIR.Marks.Callout.Length = 10;
            this.m_rampAreaCIR.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            // 
            // m_rampAreaCIR.Marks.Font
            // 
            this.m_rampAreaCIR.Marks.Font.Shadow.Visible = false;
            this.m_rampAreaCIR.Marks.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_rampAreaCIR.Marks.Visible = true;
            this.m_rampAreaCIR.MultiArea = Steema.TeeChart.Styles.MultiAreas.Stacked;
            this.m_rampAreaCIR.Pointer.Brush.Color = System.Drawing.Color.Red;
            this.m_rampAreaCIR.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.m_rampAreaCIR.Stacked = Steema.TeeChart.Styles.CustomStack.Stack;
            this.m_rampAreaCIR.Stairs = true;
            this.m_rampAreaCIR.Title = "m_rampArea";
            // 
            // m_rampAreaCIR.XValues
            // 
            this.m_rampAreaCIR.XValues.DataMember = "X";
            this.m_rampAreaCIR.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            // 
            // m_rampAreaCIR.YValues
            // 
            this.m_rampAreaCIR.YValues.DataMember = "Y";
            this.m_rampAreaCIR.Transparency = 30;
            // 
            // m_rampAreaEIR
            // 
            this.m_rampAreaEIR.AreaBrush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_rampAreaEIR.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_rampAreaEIR.AreaLines.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaEIR.Brush.Color = System.Drawing.Color.Yellow;
            this.m_rampAreaEIR.TopGradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_rampAreaEIR.TopGradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.m_rampAreaEIR.TopGradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaEIR.TopGradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaEIR.TopGradient.Transparency = 30;
            this.m_rampAreaEIR.TopGradient.UseMiddle = true;
            this.m_rampAreaEIR.TopGradient.Visible = true;
            this.m_rampAreaEIR.ColorEach = false;
            this.m_rampAreaEIR.AreaLines.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_rampAreaEIR.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaEIR.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.m_rampAreaEIR.Marks.Callout.ArrowHeadSize = 8;
            this.m_rampAreaEIR.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.m_rampAreaEIR.Marks.Callout.Distance = 0;
            this.m_rampAreaEIR.Marks.Callout.Draw3D = false;
            this.m_rampAreaEIR.Marks.Callout.Length = 10;
            this.m_rampAreaEIR.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            // 
            // m_rampAreaEIR.Marks.Font
            // 
            this.m_rampAreaEIR.Marks.Font.Shadow.Visible = false;
            this.m_rampAreaEIR.Marks.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_rampAreaEIR.Marks.Visible = true;
            this.m_rampAreaEIR.Pointer.Brush.Color = System.Drawing.Color.Red;
            this.m_rampAreaEIR.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.m_rampAreaEIR.Stairs = true;
            this.m_rampAreaEIR.Title = "m_rampArea";
            // 
            // m_rampAreaEIR.XValues
            // 
            this.m_rampAreaEIR.XValues.DataMember = "X";
            this.m_rampAreaEIR.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            // 
            // m_rampAreaEIR.YValues
            // 
            this.m_rampAreaEIR.YValues.DataMember = "Y";
            this.m_rampAreaEIR.Transparency = 30;
            // 
            // m_rampAreaOvershoot
            // 
            this.m_rampAreaOvershoot.AreaBrush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rampAreaOvershoot.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rampAreaOvershoot.AreaLines.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaOvershoot.Brush.Color = System.Drawing.Color.Red;
            this.m_rampAreaOvershoot.TopGradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_rampAreaOvershoot.TopGradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.m_rampAreaOvershoot.TopGradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaOvershoot.TopGradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.m_rampAreaOvershoot.TopGradient.Transparency = 30;
            this.m_rampAreaOvershoot.TopGradient.UseMiddle = true;
            this.m_rampAreaOvershoot.TopGradient.Visible = true;
            this.m_rampAreaOvershoot.ColorEach = false;
            this.m_rampAreaOvershoot.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(51)))), ((int)(((byte)(82)))));
            this.m_rampAreaOvershoot.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.m_rampAreaOvershoot.Marks.Callout.ArrowHeadSize = 8;
            this.m_rampAreaOvershoot.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.m_rampAreaOvershoot.Marks.Callout.Distance = 0;
            this.m_rampAreaOvershoot.Marks.Callout.Draw3D = false;
            this.m_rampAreaOvershoot.Marks.Callout.Length = 10;
            this.m_rampAreaOvershoot.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            // 
            // m_rampAreaOvershoot.Marks.Font
            // 
            this.m_rampAreaOvershoot.Marks.Font.Shadow.Visible = false;
            this.m_rampAreaOvershoot.Marks.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.m_rampAreaOvershoot.Marks.Visible = true;
            this.m_rampAreaOvershoot.AreaLines.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_rampAreaOvershoot.Pointer.Brush.Color = System.Drawing.Color.Red;
            this.m_rampAreaOvershoot.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.m_rampAreaOvershoot.Stairs = true;
            this.m_rampAreaOvershoot.Title = "m_rampAreaOvershoot";
            // 
            // m_rampAreaOvershoot.XValues
            // 
            this.m_rampAreaOvershoot.XValues.DataMember = "X";
            this.m_rampAreaOvershoot.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            // 
            // m_rampAreaOvershoot.YValues
            // 
            this.m_rampAreaOvershoot.YValues.DataMember = "Y";
            this.m_rampAreaOvershoot.Transparency = 30;
            // 
            // EtherSamConfigStreamRampPage
            // 
            this.Controls.Add(this.m_btnDefaults);
            this.Controls.Add(this.m_txtRampDuration);
            this.Controls.Add(this.m_txtStepTime);
            this.Controls.Add(this.m_lblStepDuration);
            this.Controls.Add(this.m_lblStepTime);
            this.Controls.Add(this.m_btnDeleteStep);
            this.Controls.Add(this.m_btnAddStep);
            this.Controls.Add(this.m_grpRampStep);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EtherSamConfigStreamRampPage";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(660, 365);
            this.ResumeLayout(false);

        }
    }
}
