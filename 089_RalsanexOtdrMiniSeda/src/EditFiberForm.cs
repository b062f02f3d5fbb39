/*
 * Edits one fiber's CD and/or PMD acquisition in a dialog: cable and job details, comment, fiber
 * type, fit equation, analysis range and pass/fail thresholds. The constructor fills the combo
 * boxes from the setup, selects the threshold entry whose name matches the fiber's stored
 * thresholds, copies the fiber's values into the controls, and hides the controls for an
 * acquisition that is absent. The threshold combo decides the threshold mode: when the last setup
 * entry is selected, the check boxes and text boxes become editable and show the fiber's own
 * values; any other entry shows its setup values read-only. Four tab buttons switch group boxes
 * through ShowTab. On closing with OK, OnClosing validates the input and, unless it cancels the
 * close, UpdateFiber writes the controls back into the fiber and reruns the CD analysis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.MiniSeda
{
    public partial class EditFiberForm : Form
    {

        #region Public Class
        /// <summary>
        /// Class use to associate name with enum into combobox of fit equation
        /// </summary>
        public class LinkTextWithEnumFitEquation
        {
            /// <summary>
            /// Text shown in the combo box; ToString returns it, so the combo box displays this
            /// instead of the type name.
            /// </summary>
            public string Name;
            /// <summary>
            /// Fit equation that the entry stands for; selection code compares this value, not the
            /// text.
            /// </summary>
            public Kernos.Optical.CDEquationFit Fit;
            public LinkTextWithEnumFitEquation(string Name, Kernos.Optical.CDEquationFit Fit)
            {
                this.Name = Name;
                this.Fit = Fit;
            }

            /// <summary>
            /// ComboBox calls ToString on each item to get its display text, so this decides what
            /// the user sees.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Class use to associate name with enum into combobox of fiber usage
        /// </summary>
        public class LinkTextWithEnumFiberUsage
        {
            /// <summary>
            /// Text shown in the combo box for this coupling entry.
            /// </summary>
            public string Name;
            public Kernos.Optical.FiberCouplingType FiberCoupling;
            public LinkTextWithEnumFiberUsage(string Name, Kernos.Optical.FiberCouplingType FiberCoupling)
            {
                this.Name = Name;
                this.FiberCoupling = FiberCoupling;
            }

            /// <summary>
            /// Returns the display name so a combo box holding these items shows readable text.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
        #endregion

        #region Private declarations
        /// <summary>
        /// Backing field for SetupFiberType; the form itself only reads it through the property.
        /// </summary>
        private SetupFiberType setupFiberType = null;   // Setup fiber type object

        /// <summary>
        /// Set by Control_LostFocus for the text boxes registered in DeclareEvents; btnKbd_Click
        /// puts focus back here because clicking the keyboard button takes focus away from the
        /// field being edited.
        /// </summary>
        private Control lastControlLostFocus;           // Control that lost focus

        /// <summary>
        /// Fiber whose acquisitions are shown and written back by UpdateFiber. Many methods
        /// dereference AcquisitionCd when AcquisitionPmd is null, or the other way round, so at
        /// least one of the two must be non-null.
        /// </summary>
        private Fiber currentFiber;                     // Fiber being edited

        /// <summary>
        /// Supplies the threshold list and the fiber type list. ThresholdsDisplayValidation indexes
        /// its threshold list with the combo's SelectedIndex, so the combo must hold that list in
        /// the same order, as UpdateComboThreshold fills it.
        /// </summary>
        private Setup setupClone;                       // Clone of the setup used to populate the form

        /// <summary>
        /// Gets or sets a setupfibertype object
        /// </summary>
        public SetupFiberType SetupFiberType
        {
            get
            {
                return setupFiberType;
            }
            set
            {
                setupFiberType = value;
                // A null assignment only clears the field. A non-null one rebuilds the fiber type
                // combo, which UpdateFormFiberType fills from setupClone rather than from the
                // object assigned here.
                if (null != setupFiberType)
                    UpdateFormFiberType();
            }
        }

        /// <summary>
        /// Gets or sets the last control that lost focus
        /// </summary>
        public Control LastControlLostFocus
        {
            get
            {
                return lastControlLostFocus;
            }
            set
            {
                lastControlLostFocus = value;
            }
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Initialize form with a current fiber object and a clone of the setup object
        /// </summary>
        public EditFiberForm(Fiber fiber, Setup clone)
        {
            // Must run first: every later step reads or writes the controls it creates, and it
            // also wires the SelectedIndexChanged and CheckStateChanged handlers that fire during
            // the steps below.
            InitializeComponent();
            // Centers the form on the primary screen's working area. For example, a 1024x768
            // working area and a 400x300 form give a location of (512-200, 384-150) = (312, 234).
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2));

            currentFiber = fiber;
            setupClone = clone;

            // The threshold combo must be filled before UpdateFormThresholds picks an index.
            // Setting that index already fires comboBoxThresholds_SelectedIndexChanged, so
            // currentFiber and setupClone must be assigned before this line.
            UpdateComboThreshold();
            UpdateFormThresholds();
            // Fills the fiber type combo without selecting anything; the fit combo is filled next
            // so that a later fiber type selection can pick its matching fit entry.
            UpdateFiberType();
            UpdateFit();


            // Keeps the designer title in Tag, because ShowError and OnClosing use Tag as the
            // message box caption, while the title bar then shows the fiber's file name.
            Tag = Text;
            Text = fiber.FileName;
            // Hides or greys the controls of a missing acquisition before values are copied in,
            // and moves the PMD block up when there is no CD acquisition.
            ShowFiberItem(fiber);


            // ShowComments, ShowDate, ShowFiber and UpdateFiberName each read whichever
            // acquisition is present, preferring one of them when both exist.
            ShowComments();
            ShowDate();
            ShowFiber();
            UpdateFiberName();
            // Checks the threshold boxes from the selected setup entry and disables every
            // threshold control; the direct handler call below then re-enables them when the
            // custom entry is selected.
            ThresholdsDisplayValidation();
            ShowFiberControls(true);
            DeclareEvents();
            SetTextProperties();
            // Reruns the selection logic once all controls hold fiber values, so the threshold
            // boxes end up in the state that matches the selected entry instead of the state left
            // by ThresholdsDisplayValidation above.
            comboBoxThresholds_SelectedIndexChanged(this, EventArgs.Empty);

        }

        /// <summary>
        /// Attach the lost focus handler to the editable controls
        /// </summary>
        private void DeclareEvents()
        {
            // Generic event extension.
            EventHandler btnControl_TextChanged = new EventHandler(Control_LostFocus);

            // Cable info
            txtCustomer.LostFocus += btnControl_TextChanged;
            // Only these text boxes are tracked; the cable ID, job ID, range and threshold boxes
            // are not registered, so the keyboard button does not return focus to them.
            txtCompany.LostFocus += btnControl_TextChanged;
            txtOperator.LostFocus += btnControl_TextChanged;
            txtLocationA.LostFocus += btnControl_TextChanged;
            txtLocationB.LostFocus += btnControl_TextChanged;
            txtDate.LostFocus += btnControl_TextChanged;
            txtFiberName.LostFocus += btnControl_TextChanged;
            richTextComments.LostFocus += btnControl_TextChanged;

            // Fiber group box
            txtFiberName.LostFocus += btnControl_TextChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Remember the last control that lost focus
        /// </summary>
        private void Control_LostFocus(Object sender, EventArgs e)
        {
            // The cast assumes the sender is a control, which holds because the handler is only
            // attached to text box LostFocus events.
            LastControlLostFocus = (Control)sender;
        }

        private void SetTextProperties()
        {
        }


        /// <summary>
        /// Return a string containing the form title
        /// </summary>
        private string GetFormTitle(Fiber fiber)
        {
            string result = string.Empty;

            if (null != fiber.AcquisitionCd)
            {
                result = fiber.AcquisitionCd.CableInformation.Id.ToString();
            }
            // When both acquisitions exist, the PMD cable ID is assigned second and so is the one
            // returned; the result stays empty only when neither acquisition is present.
            if(null != fiber.AcquisitionPmd)
            {
                result = fiber.AcquisitionPmd.CableInformation.Id.ToString();
            }
            return result;
        }

        /// <summary>
        /// Move the different controls when pmd acquisition has been made
        /// The controls about cd don't be shown.
        /// </summary>
        private void ControlsFiberMoving()
        {

            // Layout is suspended so the seven controls are moved in one pass without a redraw
            // after each move.
            this.SuspendLayout();
            // Vertical distance from the PMD title separator to the CD title separator; it is
            // negative when the CD block sits above. Example: CD separator at Top 40 and PMD
            // separator at Top 160 give -120, so every PMD control moves up 120 pixels.
            int dif = SeparatorCDTitle.Top - SeparatorPMDTitle.Top;

            // The PMD separator itself is in the list, so after one call it shares the CD
            // separator's Top; a second call computes a difference of zero and moves nothing.
            foreach (Control i in new Control[]{SeparatorPMDTitle,lblPmd,lblCoefficient,txtPmdValue,txtPmdCoefficientValue,checkBoxPmd,checkBoxPmdCoefficient})
            {
                Point p = i.Location;
                p.Offset(0, dif);
                i.Location = p;
            }

            this.ResumeLayout();

        }

        /// <summary>
        /// Show the group box associated with the tab identifier
        /// and highlight its button
        /// </summary>
        public void ShowTab(int tabID)
        {
            // The tab number matches the Tag strings set in the designer: 0 cable, 1 job, 2
            // thresholds, 3 analysis. Any other value leaves the visible group boxes and button
            // colors unchanged.
            switch (tabID)
            {
                // Cable information tab: only its group box is shown, and only its button gets the
                // highlight colors, as in the designer's initial state.
                case 0:
                    groupBoxJobInfo.Visible = false;
                    groupBoxCableInfo.Visible = true;
                    groupBoxFiber.Visible = false;
                    groupBoxThreshold.Visible = false;
                    buttonCableInformation.BackColor = SystemColors.Highlight;
                    buttonCableInformation.ForeColor = SystemColors.HighlightText;
                    buttonJobInformation.BackColor = SystemColors.Control;
                    buttonJobInformation.ForeColor = SystemColors.ControlText;
                    buttonAnalysis.BackColor = SystemColors.Control;
                    buttonAnalysis.ForeColor = SystemColors.ControlText;
                    buttonThreshold.BackColor = SystemColors.Control;
                    buttonThreshold.ForeColor = SystemColors.ControlText;
                    break;
                // Job information tab, shown with its button highlighted and the other three reset
                // to the normal control colors.
                case 1:
                    groupBoxJobInfo.Visible = true;
                    groupBoxCableInfo.Visible = false;
                    groupBoxFiber.Visible = false;
                    groupBoxThreshold.Visible = false;
                    buttonCableInformation.BackColor = SystemColors.Control;
                    buttonCableInformation.ForeColor = SystemColors.ControlText;
                    buttonJobInformation.BackColor = SystemColors.Highlight;
                    buttonJobInformation.ForeColor = SystemColors.HighlightText;
                    buttonAnalysis.BackColor = SystemColors.Control;
                    buttonAnalysis.ForeColor = SystemColors.ControlText;
                    buttonThreshold.BackColor = SystemColors.Control;
                    buttonThreshold.ForeColor = SystemColors.ControlText;
                    break;
                // Threshold tab: the group box holding the threshold combo, check boxes and value
                // boxes.
                case 2:
                    groupBoxJobInfo.Visible = false;
                    groupBoxCableInfo.Visible = false;
                    groupBoxFiber.Visible = false;
                    groupBoxThreshold.Visible = true;
                    buttonCableInformation.BackColor = SystemColors.Control;
                    buttonCableInformation.ForeColor = SystemColors.ControlText;
                    buttonJobInformation.BackColor = SystemColors.Control;
                    buttonJobInformation.ForeColor = SystemColors.ControlText;
                    buttonAnalysis.BackColor = SystemColors.Control;
                    buttonAnalysis.ForeColor = SystemColors.ControlText;
                    buttonThreshold.BackColor = SystemColors.Highlight;
                    buttonThreshold.ForeColor = SystemColors.HighlightText;
                    break;
                // The analysis button shows groupBoxFiber, which holds the fiber type, fit
                // equation and analysis range controls.
                case 3:
                    groupBoxJobInfo.Visible = false;
                    groupBoxCableInfo.Visible = false;
                    groupBoxFiber.Visible = true;
                    groupBoxThreshold.Visible = false;
                    buttonCableInformation.BackColor = SystemColors.Control;
                    buttonCableInformation.ForeColor = SystemColors.ControlText;
                    buttonJobInformation.BackColor = SystemColors.Control;
                    buttonJobInformation.ForeColor = SystemColors.ControlText;
                    buttonAnalysis.BackColor = SystemColors.Highlight;
                    buttonAnalysis.ForeColor = SystemColors.HighlightText;
                    buttonThreshold.BackColor = SystemColors.Control;
                    buttonThreshold.ForeColor = SystemColors.ControlText;
                    break;
            }
        }

        public void ShowFiberControls(bool visible)
        {
        }

        #endregion


        #region Event
        /// <summary>
        /// When user select another setup in combobox threshold
        /// </summary>
        private void comboBoxThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast item is used only on the non-custom path below; on the custom path the
            // displayed values come from the fiber instead.
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;

            // Custom path: show the fiber's stored values, enable the controls according to the
            // fiber's stored enable flags, copy the checked values back into the fiber, then show
            // them again. Choosing the custom entry therefore writes to the fiber at once, before
            // OK, with values rounded to the number of decimals shown.
            if (IsCustomThresholdSelected())
            {
                ShowFiberThresholdsInformationCustom();
            }
            if (IsCustomThresholdSelected())
            {
                CustomThresholdDisplay();
            }
            else
            {
                // Non-custom path: the check boxes follow the setup entry's active flags and all
                // threshold controls become read-only.
                ThresholdsDisplayValidation();
            }


            if (IsCustomThresholdSelected())
            {
                // Writes only checked values, and creates a Thresholds object first if the
                // acquisition has none, so the fiber may gain a thresholds object just from this
                // selection.
                UpdateFiberThresholdsInformation();
            }
            if (IsCustomThresholdSelected())
            {
                ShowFiberThresholdsInformationCustom();
            }
            else
            {
                // Fills every threshold text box from the selected setup entry, including the
                // boxes of an acquisition that is absent and hidden.
                ShowFiberThresholdsInformation(setupThreshold);
            }

        }

        /// <summary>
        /// Enable or disable custom threshold according to the value pass
        /// </summary>
        private void EnableCustomThresholdTextBox(Boolean enabled)
        {
            // Each value box is switched together with its check box, so a disabled pair can be
            // neither ticked nor edited.
            txtDispersion1550Value.Enabled = enabled;
            checkBoxDispersion1550.Enabled = enabled;

            txtCoefficient1550Value.Enabled = enabled;
            checkBoxCoefficient1550.Enabled = enabled;

            txtDispersionMaxValue.Enabled = enabled;
            checkBoxDispersionMax.Enabled = enabled;

            txtPmdValue.Enabled = enabled;
            checkBoxPmd.Enabled = enabled;

            txtPmdCoefficientValue.Enabled = enabled;
            checkBoxPmdCoefficient.Enabled = enabled;
        }

        /// <summary>
        /// Validate if there is a custom threhold in the listoftheshold
        /// in setup
        /// return true if the custom exist
        /// </summary>
        private Boolean IsCustomThresholdSelected()
        {

            // The last entry of the global setup's threshold list is taken as the custom entry,
            // and only its Name is compared. This reads AppModel.Setup rather than setupClone, so
            // the two lists must end with the same name, and the list must not be empty.
            string lastName = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SetupListOfThresholds.Count - 1].Name;

            // The comparison inside does not depend on i, so the loop acts as one check of the
            // selected item; with an empty combo it returns false without reading SelectedIndex,
            // and with items but no selection the index -1 throws.
            for (int i = 0; i < this.comboBoxThresholds.Items.Count; i++)
            {
                if (this.comboBoxThresholds.Items[this.comboBoxThresholds.SelectedIndex].ToString() == lastName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// When user choose a different type of fiber
        /// </summary>
        private void comboBoxFiberType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Uses the combo index to pick from setupClone's fiber list, so the combo must hold
            // that list in the same order. UpdateFormFiberType fills it from setupClone, while
            // UpdateFiberType fills it from AppModel.Setup.
            SetupFiber setupfiber = (SetupFiber)setupClone.SetupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex];
            // The fit equation can only be changed for fiber types marked editable; for the others
            // the fit is selected from the setup and left greyed.
            comboBoxCurveFitting.Enabled = setupfiber.Editable;
            UpdateFormFit(setupfiber);
        }

        private void buttonInformation_Click(object sender, EventArgs e)
        {
            // Each tab button's Tag holds its tab number as a string ("0" to "3") from the
            // designer, converted here for ShowTab.
            ShowTab(Convert.ToInt16(buttonCableInformation.Tag));
        }

        private void buttonAnalysis_Click(object sender, EventArgs e)
        {
            ShowTab(Convert.ToInt16(buttonAnalysis.Tag));
        }

        private void buttonJobInformation_Click(object sender, EventArgs e)
        {
            ShowTab(Convert.ToInt16(buttonJobInformation.Tag));
        }

        private void buttonThreshold_Click(object sender, EventArgs e)
        {
            ShowTab(Convert.ToInt16(buttonThreshold.Tag));
        }

        /// <summary>
        /// Show the help file
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help file path comes from a RegistryInformations instance created on each click.
            RegistryInformations registryInformations = new RegistryInformations();
            Kernos.Windows.Forms.Help.ShowHelp(this, registryInformations.HelpFile);
        }

        /// <summary>
        /// Show the virtual keyboard and give the focus back to the last edited control
        /// </summary>
        private void btnKbd_Click(object sender, EventArgs e)
        {
            // Creates the on-screen keyboard through COM late binding from its ProgID and calls
            // its public Show method by name. If the ProgID is not registered, GetTypeFromProgID
            // returns null and CreateInstance throws, which this handler does not catch.
            object keyboard = Activator.CreateInstance(Type.GetTypeFromProgID("TouchIt.Automation"));
            keyboard.GetType().InvokeMember("Show", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, keyboard, null);
            // Clicking the button moved focus to it; returning focus lets typing from the keyboard
            // go into the field the user was editing.
            if (lastControlLostFocus != null)
            {
                lastControlLostFocus.Focus();
            }
        }

        private void SeparatorCDTitle_Click(object sender, EventArgs e)
        {
        }

        private void groupBoxJobInfo_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Show or enable the chromatic dispersion controls
        /// </summary>
        private void CdControlsVisible(Boolean visible)
        {
            // Threshold controls for CD are hidden, while the fiber type, fit and analysis range
            // controls below are only enabled or disabled, so a fiber without CD still shows them
            // greyed on the analysis tab.
            SeparatorCDTitle.Visible = visible;
            txtDispersion1550Value.Visible = visible;
            checkBoxDispersion1550.Visible = visible;
            txtCoefficient1550Value.Visible = visible;
            checkBoxCoefficient1550.Visible = visible;
            txtDispersionMaxValue.Visible = visible;
            checkBoxDispersionMax.Visible = visible;
            btnDefaultAnalysisRange.Enabled = visible;
            xSeparatorAnalysisRange.Enabled = visible;
    
            lblUnitDispersion1550.Visible = visible;
            lblUnitCoefficient1550.Visible = visible;
            lblUnitDispersionMax.Visible = visible;
            SeparatorCDTitle2.Enabled = visible;
            lblFiberType.Enabled = visible;
            comboBoxFiberType.Enabled = visible;
            lblFit.Enabled = visible;
            comboBoxCurveFitting.Enabled = visible;
            lblLimitMinimum.Enabled = visible;
            txtMaxRangeLimitMin.Enabled = visible;
            lblUnitMax.Enabled = visible;
            lblLimitMaximum.Enabled = visible;
            txtMaxRangeLimitMax.Enabled = visible;
            lblUnitMin.Enabled = visible;
        }

        /// <summary>
        /// Show the PMD controls and move them up when there is no CD acquisition
        /// </summary>
        private void PmdControlsVisible(Boolean visible)
        {
            // Shows or hides the PMD threshold controls; unlike the CD block, labels are included
            // here.
            SeparatorPMDTitle.Visible = visible;
            txtPmdValue.Visible = visible;
            checkBoxPmd.Visible = visible;
            txtPmdCoefficientValue.Visible = visible;
            checkBoxPmdCoefficient.Visible = visible;
            lblPmd.Visible = visible;
            lblCoefficient.Visible = visible;

            // With no CD acquisition the CD threshold area is empty, so the PMD controls are moved
            // up into its place. ShowFiberItem calls this only when one acquisition is missing, so
            // here PMD is the one present.
            if (currentFiber.AcquisitionCd == null)
            {
                // Moves by the difference between the two title separators; see
                // ControlsFiberMoving for the offset rule.
                ControlsFiberMoving();
            }
        }

        /// <summary>
        /// Validate the minimum and maximum of the analysis range
        /// <return>true if both limits are valid</return>
        /// </summary>
        public Boolean LimitRangeValidation(ErrorList errorList)
        {
            // Both boxes are checked even after the first fails, so all errors reach the list.
            // RangeValidation compares both boxes each time, so a shared error such as equal
            // limits is added twice, once per call.
            bool result = true;
            if (!RangeValidation(txtMaxRangeLimitMin, lblLimitMinimum.Text, errorList))
            {
                result = false;
            }
            if (!RangeValidation(txtMaxRangeLimitMax, lblLimitMaximum.Text, errorList))
            {
                result = false;
            }
            return result;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Validate an analysis range text box against its limits and the other range bound
        /// <return>true if the value is valid</return>
        /// </summary>
        private bool RangeValidation(TextBox txt, string label, ErrorList errorList)
        {
            bool result = true;
            double userValueMin;
            double userValueMax;

            // Only the box passed in is tested for emptiness; the other bound is tested by the
            // other call from LimitRangeValidation.
            if (txt.Text == string.Empty)
            {
                errorList.Add(Properties.Resources.ErrorValueMissing);
                result = false;
            }
            else
            {
                // Compares the text, not the numbers: "1300" and "1300" are caught here, but
                // "1300" and "1300.0" pass on, and being equal numbers they are not caught by the
                // min/max tests below either.
                if (txtMaxRangeLimitMax.Text == txtMaxRangeLimitMin.Text)
                {
                    errorList.Add(Properties.Resources.SetupAcquisitionMinMaxEqual);
                    return false;

                }
                else
                {
                    // Both boxes are parsed whatever box was passed in, because the min/max order
                    // check below needs both numbers.
                    bool charValidationMin = CharValidation(txtMaxRangeLimitMin);
                    bool charValidationMax = CharValidation(txtMaxRangeLimitMax);

                    if ((charValidationMin == false) || (charValidationMax == false))
                    {
                        if (charValidationMin == false)
                        {
                            errorList.Add(Properties.Resources.ErrorInvalidValue);
                        }
                        if (charValidationMax == false)
                        {
                            errorList.Add(Properties.Resources.ErrorInvalidValue);
                        }
                        return false;
                    }
                    else
                    {
                        // Checks the box against its absolute bounds, chosen by control name in
                        // LimitsValidation; a failure ends the check before the order test.
                        if (!LimitsValidation(txt, label, errorList)) { return false; }

                        userValueMin = Convert.ToDouble(txtMaxRangeLimitMin.Text);
                        userValueMax = Convert.ToDouble(txtMaxRangeLimitMax.Text);

                        CharValidation(txt);
                        // Example: minimum 1600 and maximum 1300 adds ErrorMinimumValue and makes
                        // the result false.
                        if (userValueMin > userValueMax)
                        {
                            errorList.Add(Properties.Resources.ErrorMinimumValue);
                            result = false;
                        }
                        CharValidation(txt);
                        // The reversed comparison is the same condition as the test above, and the
                        // result guard stops it once that test has failed, so it never adds a
                        // second message.
                        if (result && userValueMax < userValueMin)
                        {
                            errorList.Add(Properties.Resources.ErrorMinimumValue);
                            result = false;
                        }
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Validate the low and high range text boxes against the limits
        /// and the minimum range, adding the errors to the list
        /// </summary>
        private Boolean TextBoxValidation(ErrorList errorList, TextBox txtLowRange, string labelLowRange, TextBox txtHighRange, string labelHighRange, double lowRange, double highRange, double minimumRange)
        {

            // The return value is always true; callers find failures through the error list.
            // Missing and unparsable values are reported per box, with the label inserted into the
            // message.
            if (txtLowRange.Text == string.Empty)
            {
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorMissingValue, labelLowRange));
            }
            else if (!CharValidation(txtLowRange))
            {
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrtErrorInvalidValue, labelLowRange));
            }

            if (txtHighRange.Text == string.Empty)
            {
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorMissingValue, labelHighRange));
            }
            else if (!CharValidation(txtHighRange))
            {
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrtErrorInvalidValue, labelHighRange));
            }

            // Stops before any numeric check if either box cannot be parsed, since double.Parse
            // below would throw on that text.
            if (!CharValidation(txtLowRange) || !CharValidation(txtHighRange))
            {
                return true;
            }

            Boolean isVerified = false;

            // Each bound is checked on its own, so one box can add two messages only in theory;
            // limits are printed with format "0", so a bound of 1260.4 appears as 1260.
            if (double.Parse(txtLowRange.Text) < lowRange)
            {
                isVerified = true;
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelLowRange, lowRange.ToString("0"), highRange.ToString("0")));
            }
            if (double.Parse(txtLowRange.Text) > highRange)
            {
                isVerified = true;
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelLowRange, lowRange.ToString("0"), highRange.ToString("0")));
            }

            if (double.Parse(txtHighRange.Text) < lowRange)
            {
                isVerified = true;
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelHighRange, lowRange.ToString("0"), highRange.ToString("0")));
            }
            if (double.Parse(txtHighRange.Text) > highRange)
            {
                isVerified = true;
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelHighRange, lowRange.ToString("0"), highRange.ToString("0")));
            }

            // The minimum span is checked only when both values lie within bounds. Example: low
            // 1500, high 1550 and minimumRange 100 give 50 < 100, adding the "greater than" error
            // for the high box.
            if (!isVerified && double.Parse(txtHighRange.Text) - double.Parse(txtLowRange.Text) < minimumRange)
            {
                errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorGreaterThan, labelHighRange, minimumRange.ToString("0"), labelLowRange));
            }

            return true;
        }

        /// <summary>
        /// Validate if fields is empty or don't exceed limts
        /// return true if field textbox pass validation without error.
        /// </summary>
        private Boolean TextBoxValidation(TextBox txt, string label, ErrorList errorList)
        {
            // An empty box adds the generic missing-value message without its label, unlike the
            // range version above.
            if (txt.Text == string.Empty)
            {
                errorList.Add(Properties.Resources.ErrorValueMissing);
                return false;
            }
            else
            {
                if (!LimitsValidation(txt, label, errorList)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Validate if fields is empty or don't exceed limts and 
        /// return true if field limit pass validation without error.
        /// </summary>
        public Boolean LimitsValidation(TextBox txt, string label, ErrorList errorList)
        {

            bool result = true;

            // Bounds are picked by the control's designer Name, so renaming a control makes it
            // fall through the switch and pass with result true.
            switch (txt.Name)
            {
                case "txtMaxRangeLimitMin":
                    // Both range boxes use the same overall bounds, from the lowest minimum to the
                    // highest maximum.
                    if (!LimitCheck(txt, label, AppModel.SetupInfo.MaxRangeLimitMinMin, AppModel.SetupInfo.MaxRangeLimitMaxMax, errorList))
                        return false;
                    break;

                case "txtMaxRangeLimitMax":
                    if (!LimitCheck(txt, label, AppModel.SetupInfo.MaxRangeLimitMinMin, AppModel.SetupInfo.MaxRangeLimitMaxMax, errorList))
                        return false;
                    break;

                case "txtDispersion1550Value":
                    result = LimitCheck(txt, label, AppModel.SetupInfo.Dispersion1550NmMin, AppModel.SetupInfo.Dispersion1550NmMax, errorList);
                    break;

                case "txtCoefficient1550Value":
                    result = LimitCheck(txt, label, AppModel.SetupInfo.Coefficient1550NmMin, AppModel.SetupInfo.Coefficient1550NmMax, errorList);
                    break;

                case "txtDispersionMaxValue":
                    result = LimitCheck(txt, label, AppModel.SetupInfo.DispersionMaxMin, AppModel.SetupInfo.DispersionMaxMax, errorList);
                    break;

                case "txtPmdValue":
                    result = LimitCheck(txt, label, AppModel.SetupInfo.PmdMin, AppModel.SetupInfo.PmdMax, errorList);
                    break;

                case "txtPmdCoefficientValue":
                    result = LimitCheck(txt, label, AppModel.SetupInfo.PmdCoefficientMin, AppModel.SetupInfo.PmdCoefficientMax, errorList);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Validate if the user value is between the minimum and the maximum
        /// </summary> 
        /// <param name="txt">Text box</param>
        /// <param name="label">Label use to identified the textbox</param>
        /// <param name="min">Value minimum to validate</param>
        /// <param name="max">Value maximum to validate</param>
        /// <param name="errorList">List of error to display validation failure</param>
        /// <return>Retrun true if the value pass the limit</return>
        private bool LimitCheck(TextBox txt, string label, double min, double max, ErrorList errorList)
        {
            bool result = true;
            double val;
            try
            {
                // Uses the current culture. Any parse failure, including an empty or non-numeric
                // text, is caught below and reported with ErrorIntegerValueType.
                val = double.Parse(txt.Text);

                // Bounds are inclusive: with min 0 and max 100, a value of 100 passes and 100.01
                // fails.
                if (val < min || val > max)
                {
                    // The limits are printed with their decimals, so a limit of 0.25 appears as
                    // 0.25 in the message.
                    errorList.Add(string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, label, min.ToString(), max.ToString()));
                    result = false;
                }
            }
            catch
            {
                errorList.Add(Properties.Resources.ErrorIntegerValueType);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Validate if the value in the textbox is valide
        /// </summary>
        /// <param name="txt">Textbox to verify</param>
        /// <return>Return true if the value in the textbox is a double value</return>
        private bool CharValidation(TextBox txt)
        {
            bool result = true;
            try
            {
                Convert.ToDouble(txt.Text);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Show a dialog box wit a message display to user
        /// </summary>
        /// <param name="errorMessage">Error message that will be display to user</param>
        private void ShowError(string errorMessage)
        {
            // The caption comes from Tag, which the constructor set to the designer title before
            // replacing Text with the file name.
            System.Windows.Forms.MessageBox.Show(errorMessage, (string)Tag, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        #endregion

        #region Update Form
        /// <summary>
        /// Display comments from fiber
        /// </summary>
        public void ShowComments()
        {
            // When both acquisitions exist the PMD comment is shown. UpdateComments later writes
            // the one text into both, so they end up equal after OK.
            if (currentFiber.AcquisitionPmd == null)
            {
                richTextComments.Text = currentFiber.AcquisitionCd.Comment;
            }
            else
            {
                richTextComments.Text = currentFiber.AcquisitionPmd.Comment;
            }
        }
        /// <summary>
        /// Display measurement information from fiber
        /// </summary>
        public void ShowFiber()
        {

            // When both acquisitions exist, the PMD block below overwrites the shared text boxes,
            // so the PMD cable and job details are shown. The analysis range is only read from CD.
            if (null != currentFiber.AcquisitionCd)
            {
                txtCableID.Text = currentFiber.AcquisitionCd.CableInformation.Id;
                txtJobID.Text = currentFiber.AcquisitionCd.JobInformation.Id;
                txtLocationA.Text = currentFiber.AcquisitionCd.FiberInformation.LocationA;
                txtLocationB.Text = currentFiber.AcquisitionCd.FiberInformation.LocationB;
                txtCompany.Text = currentFiber.AcquisitionCd.JobInformation.CompanyName;
                txtCustomer.Text = currentFiber.AcquisitionCd.JobInformation.CustomerName;
                txtOperator.Text = currentFiber.AcquisitionCd.OperatorA;

                // Convert.ToInt32 rounds to the nearest whole number with ties going to the even
                // one: 1310.6 gives 1311 and 1310.5 gives 1310. UpdateFiber writes the range back
                // from these texts, so a fractional range becomes a whole one after OK.
                int firstWavelength = Convert.ToInt32(UnitConverterTools.ConvertToNm(currentFiber.AcquisitionCd.AnalysisRangeFirstWavelength));
                int lastWavelength = Convert.ToInt32(UnitConverterTools.ConvertToNm(currentFiber.AcquisitionCd.AnalysisRangeLastWavelength));
                txtMaxRangeLimitMin.Text = firstWavelength.ToString();
                txtMaxRangeLimitMax.Text = lastWavelength.ToString();
            }

            if (null != currentFiber.AcquisitionPmd)
            {
                txtCableID.Text = currentFiber.AcquisitionPmd.CableInformation.Id;
                txtJobID.Text = currentFiber.AcquisitionPmd.JobInformation.Id;
                txtLocationA.Text = currentFiber.AcquisitionPmd.FiberInformation.LocationA;
                txtLocationB.Text = currentFiber.AcquisitionPmd.FiberInformation.LocationB;
                txtCompany.Text = currentFiber.AcquisitionPmd.JobInformation.CompanyName;
                txtCustomer.Text = currentFiber.AcquisitionPmd.JobInformation.CustomerName;
                txtOperator.Text = currentFiber.AcquisitionPmd.OperatorA;
            }
        }

        /// <summary>
        /// Display date from fiber
        /// </summary>
        public void ShowDate()
        {
            // Cleared first, then the CD date is shown when CD exists (whether or not PMD does
            // too), and the PMD date only for a PMD-only fiber. The box is read-only and
            // UpdateFiber never writes it back.
            this.txtDate.Text = string.Empty;
            if(currentFiber.AcquisitionCd != null && currentFiber.AcquisitionPmd != null)
            {
                // ToLocalTime treats a DateTime of unspecified kind as UTC; the text uses the
                // current culture's format.
                txtDate.Text = currentFiber.AcquisitionCd.DateTime.ToLocalTime().ToString();
            }
            else if (currentFiber.AcquisitionPmd == null)
            {
                txtDate.Text = currentFiber.AcquisitionCd.DateTime.ToLocalTime().ToString();
            }
            else
            {
                txtDate.Text = currentFiber.AcquisitionPmd.DateTime.ToLocalTime().ToString();
            }
        }

        /// <summary>
        /// Display items form fiber
        /// </summary>
        private void ShowFiberItem(Fiber fiber)
        {
            // With both acquisitions present nothing changes and every control keeps its designer
            // state. With one missing, its controls are hidden or greyed and the other's are
            // shown.
            if (null == fiber.AcquisitionCd || null == fiber.AcquisitionPmd)
            {
                CdControlsVisible(null != fiber.AcquisitionCd);
                PmdControlsVisible(null != fiber.AcquisitionPmd);
            }
        }

        /// <summary>
        /// Update the fiber thresholds from the values entered in the form
        /// </summary>
        private void UpdateFiberThresholdsInformation()
        {
            if (null != currentFiber.AcquisitionPmd)
            {
                if (null == currentFiber.AcquisitionPmd.Thresholds)
                {
                    currentFiber.AcquisitionPmd.Thresholds = new Kernos.Optical.PmdThresholds();
                }

                if ((Boolean)checkBoxPmdCoefficient.Checked)
                {
                    currentFiber.AcquisitionPmd.Thresholds.PmdCoefficient = AppModel.SetupInfo.ConvertToSBySqrtM(Convert.ToDouble(txtPmdCoefficientValue.Text));
                }
                    
                if ((Boolean)checkBoxPmd.Checked)
                {
                    // The PMD box is in picoseconds and is stored in seconds, so 0.5 ps becomes
                    // 5e-13 s.
                    currentFiber.AcquisitionPmd.Thresholds.Pmd = Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(txtPmdValue.Text), Kernos.Unit.ps, Kernos.Unit.s);
                }
            }

            // Created here when missing, so UpdateFiber can rely on CD and PMD Thresholds being
            // non-null when it sets their names and flags.
            if (null != currentFiber.AcquisitionCd)
            {
                if (null == currentFiber.AcquisitionCd.Thresholds)
                {
                    currentFiber.AcquisitionCd.Thresholds = new Kernos.Optical.CDThresholds();
                }

                if ((Boolean)checkBoxDispersionMax.Checked)
                {
                    currentFiber.AcquisitionCd.Thresholds.MaximumDispersion = AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(txtDispersionMaxValue.Text));
                }
                
                if ((Boolean)checkBoxDispersion1550.Checked)
                {
                    currentFiber.AcquisitionCd.Thresholds.Dispersion = AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(txtDispersion1550Value.Text));
                }
                
                if ((Boolean)checkBoxCoefficient1550.Checked)
                {
                    currentFiber.AcquisitionCd.Thresholds.Coefficient = AppModel.SetupInfo.ConvertToSByMM(Convert.ToDouble(txtCoefficient1550Value.Text));
                }
            }
        }

        /// <summary>
        /// Reset the threshold text boxes to zero
        /// </summary>
        private void ResetThresholds()
        {
            // Puts a zero text into every threshold box whatever acquisitions the fiber has.
            txtDispersion1550Value.Text = "0.0";
            txtCoefficient1550Value.Text = "0.0";
            txtDispersionMaxValue.Text = "0.0";
            txtPmdValue.Text = "0.0";
            txtPmdCoefficientValue.Text = "0.0";
        }

        /// <summary>
        /// Display the thresholds of the selected setup threshold
        /// </summary>
        private void ShowFiberThresholdsInformation(SetupThreshold setupThreshold)
        {
            // The format string is built from the configured decimals: with 2 decimals it becomes
            // "{0:F2}", so 17.456 shows as "17.46". Stored values are converted into the display
            // units before formatting.
            txtDispersion1550Value.Text = string.Format("{0:F" + AppModel.SetupInfo.Dispersion1550NmNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNm(setupThreshold.Dispersion1550));
            txtCoefficient1550Value.Text = string.Format("{0:F" + AppModel.SetupInfo.Coefficient1550NmNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNmKm(setupThreshold.CdCoefficient1550));
            txtDispersionMaxValue.Text = string.Format("{0:F" + AppModel.SetupInfo.DispersionMaxNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNm(setupThreshold.DispersionMax));
            // The PMD value uses the PMD coefficient's decimal count, so both PMD boxes show the
            // same number of decimals.
            txtPmdValue.Text = string.Format("{0:F" + AppModel.SetupInfo.PmdCoefficientNbrOfDec.ToString() + "}", Ralsanex.Kernos.Convert.ToUnit(setupThreshold.Pmd, Kernos.Unit.s, Kernos.Unit.ps));
            txtPmdCoefficientValue.Text = string.Format("{0:F" + AppModel.SetupInfo.PmdCoefficientNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsBySqrtKm(setupThreshold.PmdCoefficient));
        }

        /// <summary>
        /// Display custom fiber different thresholds associeted from fibers
        /// </summary>
        private void ShowFiberThresholdsInformationCustom()
        {
            // A box is only overwritten when the acquisition and its thresholds exist; otherwise
            // it keeps its previous text, such as values from a setup entry shown earlier.
            if (null != currentFiber.AcquisitionCd && null != currentFiber.AcquisitionCd.Thresholds)
            {
                txtDispersion1550Value.Text = string.Format("{0:F" + AppModel.SetupInfo.Dispersion1550NmNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNm(currentFiber.AcquisitionCd.Thresholds.Dispersion));
                txtCoefficient1550Value.Text = string.Format("{0:F" + AppModel.SetupInfo.Coefficient1550NmNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNmKm(currentFiber.AcquisitionCd.Thresholds.Coefficient));
                txtDispersionMaxValue.Text = string.Format("{0:F" + AppModel.SetupInfo.DispersionMaxNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsByNm(currentFiber.AcquisitionCd.Thresholds.MaximumDispersion));
            }
            if (null != currentFiber.AcquisitionPmd && null != currentFiber.AcquisitionPmd.Thresholds)
            {
                txtPmdValue.Text = string.Format("{0:F" + AppModel.SetupInfo.PmdCoefficientNbrOfDec.ToString() + "}", Ralsanex.Kernos.Convert.ToUnit(currentFiber.AcquisitionPmd.Thresholds.Pmd, Ralsanex.Kernos.Unit.s, Ralsanex.Kernos.Unit.ps));
                txtPmdCoefficientValue.Text = string.Format("{0:F" + AppModel.SetupInfo.PmdCoefficientNbrOfDec.ToString() + "}", UnitConverterTools.ConvertToPsBySqrtKm(currentFiber.AcquisitionPmd.Thresholds.PmdCoefficient));
            }
        }

        /// <summary>
        /// Update combobox with fiber type and associate data
        /// from setup
        /// </summary>
        private void UpdateFiberType()
        {
            // Fills from the global setup rather than setupClone, and selects nothing, so no fit
            // selection happens here.
            comboBoxFiberType.Items.Clear();

            foreach (SetupFiber setupfiber in AppModel.Setup.SetupFiberType.SetupFibers)
            {
                comboBoxFiberType.Items.Add(setupfiber);
            }
        }

        /// <summary>
        /// Update textbox with fiber name and associate data
        /// from setup
        /// </summary>
        private void UpdateFiberName()
        {
            // The CD fiber ID is shown when CD exists; otherwise PMD must be present, as its
            // FiberInformation is read without a check.
            if (currentFiber.AcquisitionCd != null)
            {
            txtFiberName.Text = currentFiber.AcquisitionCd.FiberInformation.Id;
            return;
            }
            txtFiberName.Text = currentFiber.AcquisitionPmd.FiberInformation.Id;
        }

        /// <summary>
        /// Update combobox with fiber different thresholds 
        /// from setup
        /// </summary>
        private void UpdateComboThreshold()
        {
            // Items are the SetupThreshold objects themselves, in list order; matching by name
            // elsewhere uses each item's ToString text.
            comboBoxThresholds.Items.Clear();
            foreach (SetupThreshold setupthreshold in setupClone.SetupThresholds.SetupListOfThresholds)
            {
                comboBoxThresholds.Items.Add(setupthreshold);
            }
        }

        /// <summary>
        /// Update combobox associate to the fiber type
        /// </summary>
        private void UpdateFormFit(SetupFiber selectedFiber)
        {
            // Only CD acquisitions have a fit, so a PMD-only fiber leaves the fit combo untouched.
            if (currentFiber.AcquisitionCd != null)
            {
                for (int i = 0; i < comboBoxCurveFitting.Items.Count; i++)
                {
                    // For a fiber stored with type "Custom", its stored fit is selected; the loop
                    // goes on, so a setup match below can still replace it. Items must be
                    // SetupAcquisitionCtrl entries as added by UpdateFit, or the cast throws.
                    if (currentFiber.AcquisitionCd.FiberInformation.Type == "Custom" && ((SetupAcquisitionCtrl.LinkTextWithEnumFitEquation)comboBoxCurveFitting.Items[i]).Fit == currentFiber.AcquisitionCd.Fit.Type)
                    {
                        comboBoxCurveFitting.SelectedIndex = i;
                    }

                    // For any selected type except "Custom", the setup fiber's fit wins and ends
                    // the loop. Example: fiber stored as "Custom" with Cubic, user picks a type
                    // whose fit is Quadratic: index 2 matches and is selected before Cubic at
                    // index 3 is reached. Picking "Custom" keeps Cubic.
                    if (comboBoxFiberType.SelectedItem.ToString() != "Custom" && ((SetupAcquisitionCtrl.LinkTextWithEnumFitEquation)comboBoxCurveFitting.Items[i]).Fit == setupClone.SetupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex].Fit)
                    {
                        comboBoxCurveFitting.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update combobox with Fit information
        /// </summary>
        private void UpdateFit()
        {
            // The order of the four entries fixes their indices 0 to 3, which UpdateFormFit walks
            // in order.
            comboBoxCurveFitting.Items.Clear();
            comboBoxCurveFitting.Items.Add(new SetupAcquisitionCtrl.LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesSellmeier3Term, Kernos.Optical.CDEquationFit.ThreeTermSellmeier));
            comboBoxCurveFitting.Items.Add(new SetupAcquisitionCtrl.LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesSellmeier5Term, Kernos.Optical.CDEquationFit.FiveTermSellmeier));
            comboBoxCurveFitting.Items.Add(new SetupAcquisitionCtrl.LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesQuadratic, Kernos.Optical.CDEquationFit.Quadratic));
            comboBoxCurveFitting.Items.Add(new SetupAcquisitionCtrl.LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesCubic, Kernos.Optical.CDEquationFit.Cubic));
        }

        /// <summary>
        /// Update fiber from different combobox association
        /// </summary>
        private void UpdateFiber()
        {
            // A fresh instance is used only to call SetCDThresholdValues and SetPMDThresholdValues
            // with the fiber and the selected entry.
            SetupThreshold setuptreshold = new SetupThreshold();
            SetupAcquisition setupAcquisition = new SetupAcquisition();

            UpdateComments();
            // Runs before the CD and PMD blocks below, which rely on it having created any missing
            // Thresholds object.
            UpdateFiberThresholdsInformation();

            if (null != currentFiber.AcquisitionCd)
            {
                // For a drop-down list the combo's Text is the selected item's text;
                // UpdateFormThresholds matches this stored name the next time the fiber is edited.
                currentFiber.AcquisitionCd.Thresholds.Name = comboBoxThresholds.Text;

                currentFiber.AcquisitionCd.FiberInformation.Id = txtFiberName.Text;
                currentFiber.AcquisitionCd.Fit.Type = ((SetupAcquisitionCtrl.LinkTextWithEnumFitEquation)comboBoxCurveFitting.SelectedItem).Fit;
                currentFiber.AcquisitionCd.FiberInformation.Type = comboBoxFiberType.SelectedItem.ToString();

                // For a setup entry, its values are applied through SetCDThresholdValues; for the
                // custom entry, the values written from the text boxes above stay as they are.
                if (!IsCustomThresholdSelected())
                {
                    setuptreshold.SetCDThresholdValues(currentFiber, (SetupThreshold)comboBoxThresholds.SelectedItem);
                }
                currentFiber.AcquisitionCd.CableInformation.Id = txtCableID.Text;
                currentFiber.AcquisitionCd.JobInformation.Id = txtJobID.Text;
                currentFiber.AcquisitionCd.FiberInformation.LocationA = txtLocationA.Text;
                currentFiber.AcquisitionCd.FiberInformation.LocationB = txtLocationB.Text;
                
                currentFiber.AcquisitionCd.OperatorA = txtOperator.Text;
                currentFiber.AcquisitionCd.JobInformation.CustomerName = txtCustomer.Text;
                currentFiber.AcquisitionCd.JobInformation.CompanyName= txtCompany.Text;
                // The texts are in nanometers and converted back with ConvertToM; this must
                // precede the analysis below so it runs on the new range.
                currentFiber.AcquisitionCd.AnalysisRangeFirstWavelength = UnitConverterTools.ConvertToM(Convert.ToDouble(txtMaxRangeLimitMin.Text));
                currentFiber.AcquisitionCd.AnalysisRangeLastWavelength = UnitConverterTools.ConvertToM(Convert.ToDouble(txtMaxRangeLimitMax.Text));
                // The analysis is rerun on the edited acquisition. A measurement failure is shown
                // to the user but the close goes ahead with the values already written; any other
                // exception leaves this method.
                CDAnalysis cdAnalysis = new CDAnalysis();

                try
                {
                    cdAnalysis.SingleEndedCDData = (Ralsanex.Otdr.CD.SingleEndedCD)currentFiber.AcquisitionCd;

                    cdAnalysis.DoChromaticDispersionAnalysis();
                    cdAnalysis.ComputeMaximumChromaticDispersion();
                }
                catch (UnableToMeasureException e)
                {
                    MessageForms.ShowError(Text, e.Message);
                }

                // The enable flags are stored after the analysis, taken straight from the check
                // boxes.
                currentFiber.AcquisitionCd.Thresholds.MaximumDispersionEnabled = (Boolean)checkBoxDispersionMax.Checked;
                currentFiber.AcquisitionCd.Thresholds.DispersionEnabled = (Boolean)checkBoxDispersion1550.Checked;
                currentFiber.AcquisitionCd.Thresholds.CoefficientEnabled = (Boolean)checkBoxCoefficient1550.Checked;
            }
            
            if (null != currentFiber.AcquisitionPmd)
            {
                // PMD thresholds are known to exist here, created if needed by
                // UpdateFiberThresholdsInformation.
                currentFiber.AcquisitionPmd.Thresholds.Name = comboBoxThresholds.Text;

                currentFiber.AcquisitionPmd.FiberInformation.Id = txtFiberName.Text;

                if (!IsCustomThresholdSelected())
                {
                    setuptreshold.SetPMDThresholdValues(currentFiber, (SetupThreshold)comboBoxThresholds.SelectedItem);
                }

                currentFiber.AcquisitionPmd.CableInformation.Id = txtCableID.Text;
                currentFiber.AcquisitionPmd.JobInformation.Id = txtJobID.Text;
                currentFiber.AcquisitionPmd.FiberInformation.LocationA = txtLocationA.Text;
                currentFiber.AcquisitionPmd.FiberInformation.LocationB = txtLocationB.Text;

                currentFiber.AcquisitionPmd.OperatorA = txtOperator.Text;
                currentFiber.AcquisitionPmd.JobInformation.CustomerName = txtCustomer.Text;
                currentFiber.AcquisitionPmd.JobInformation.CompanyName = txtCompany.Text;

                currentFiber.AcquisitionPmd.Thresholds.PmdCoefficientEnabled = checkBoxPmdCoefficient.Checked;
                currentFiber.AcquisitionPmd.Thresholds.PmdEnabled = checkBoxPmd.Checked;


            }

        }

        /// <summary>
        /// Set the default thresholds from the fiber acquisition
        /// Update combobox association for thresholds
        /// </summary>
        public void UpdateFormThresholds()
        {
            // Per item, the PMD threshold name is tried before the CD name, and the first matching
            // item is selected. If no item matches, the custom entry is selected. Setting
            // SelectedIndex fires comboBoxThresholds_SelectedIndexChanged.
            Boolean test = false;
            for (int i = 0; i < comboBoxThresholds.Items.Count; i++)
            {
                if (null != currentFiber.AcquisitionPmd && null != currentFiber.AcquisitionPmd.Thresholds && comboBoxThresholds.Items[i].ToString() == currentFiber.AcquisitionPmd.Thresholds.Name)
                {
                    comboBoxThresholds.SelectedIndex = i;
                    test = true;
                    break;
                }
                // Resetting the flag has no effect on the outcome, since each match breaks out of
                // the loop right after setting it to true.
                test = false;
                if (null != currentFiber.AcquisitionCd && null != currentFiber.AcquisitionCd.Thresholds && comboBoxThresholds.Items[i].ToString() == currentFiber.AcquisitionCd.Thresholds.Name)
                {
                    comboBoxThresholds.SelectedIndex = i;
                    test = true;
                    break;
                }

            }
            if(!test)
            {
                comboBoxThresholds.SelectedIndex = FindCustomThresholdIndex();
            }
        }

        /// <summary>
        /// Return custom threshold index in combobox
        /// </summary>
        private int FindCustomThresholdIndex()
        {
            // Takes the name of the last threshold in the global setup, the same entry
            // IsCustomThresholdSelected treats as custom, and looks for it in the combo.
            SetupThreshold customSetupThreshold = (SetupThreshold)AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SetupListOfThresholds.Count-1];
            int count = comboBoxThresholds.Items.Count;
            int index = count - 1;

            for (int i = 0; i < comboBoxThresholds.Items.Count; i++)
            {
                if (comboBoxThresholds.Items[i].ToString() == customSetupThreshold.Name)
                {
                    return i;
                }
            }
            // Falls back to the last combo item; with an empty combo this is -1, which clears the
            // selection.
            return index;
        }

        /// <summary>
        /// Update fiber type value from the setup
        /// </summary>
        public void UpdateFormFiberType()
        {
            // Rebuilt from setupClone, the same list comboBoxFiberType_SelectedIndexChanged
            // indexes into.
            comboBoxFiberType.Items.Clear();

            foreach (SetupFiber fibersetup in setupClone.SetupFiberType.SetupFibers)
            {
                comboBoxFiberType.Items.Add(fibersetup);
            }

            if (null != currentFiber.AcquisitionCd)
            {
                for (int i = 0; i < comboBoxFiberType.Items.Count; i++)
                {
                    // There is no break, so if several items share the stored type name the last
                    // one is selected. Each selection change fires
                    // comboBoxFiberType_SelectedIndexChanged, which sets the fit combo. A PMD-only
                    // fiber leaves the combo without a selection.
                    if (comboBoxFiberType.Items[i].ToString() == currentFiber.AcquisitionCd.FiberInformation.Type)
                    {
                        comboBoxFiberType.SelectedIndex = i;
                    }
                }
            }

        }

        

        /// <summary>
        /// Update comments from fiber
        /// </summary>
        public void UpdateComments()
        {
            // The single comment box is written into every acquisition present.
            if (null != currentFiber.AcquisitionCd)
            {
                currentFiber.AcquisitionCd.Comment = richTextComments.Text;
            }
            if (null != currentFiber.AcquisitionPmd)
            {
                currentFiber.AcquisitionPmd.Comment = richTextComments.Text;
            }
        }

        /// <summary>
        /// Check the threshold boxes from the selected setup threshold
        /// and disable the threshold controls
        /// </summary>
        private void ThresholdsDisplayValidation()
        {
            if (null != currentFiber.AcquisitionCd)
            {
                // Indexes setupClone's list with the combo index, so a selection must exist.
                // Setting Checked fires CheckStateChanged, whose handler flips the paired text
                // box's Enabled state.
                if (setupClone.SetupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex].CdCoefficient1550Active == false)
                {
                    checkBoxCoefficient1550.Checked = false;
                }
                else
                {
                    checkBoxCoefficient1550.Checked = true;
                }
                if (setupClone.SetupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex].Dispersion1550Active == false)
                {
                    checkBoxDispersion1550.Checked = false;
                }
                else
                {
                    checkBoxDispersion1550.Checked = true;
                }
                if (setupClone.SetupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex].DispersionMaxActive == false)
                {
                    checkBoxDispersionMax.Checked = false;
                }
                else
                {
                    checkBoxDispersionMax.Checked = true;
                }
            }
            if (null != currentFiber.AcquisitionPmd)
            {
                if (setupClone.SetupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex].PmdCoefficientActive == false)
                {
                    checkBoxPmdCoefficient.Checked = false;
                }
                else
                {
                    checkBoxPmdCoefficient.Checked = true;
                }
                if (setupClone.SetupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex].PmdActive == false)
                {
                    checkBoxPmd.Checked = false;
                }
                else
                {
                    checkBoxPmd.Checked = true;
                }
            }
            // These assignments come last so they override any Enabled flips made by the
            // CheckStateChanged handlers above: a setup entry is always shown read-only.
            checkBoxDispersion1550.Enabled = false;
            checkBoxDispersionMax.Enabled = false;
            checkBoxPmd.Enabled = false;
            checkBoxPmdCoefficient.Enabled = false;
            checkBoxCoefficient1550.Enabled = false;

            txtPmdValue.Enabled = false;
            txtPmdValue.Enabled = false;
            txtPmdCoefficientValue.Enabled = false;
            txtPmdCoefficientValue.Enabled = false;
            txtDispersionMaxValue.Enabled = false;
            txtDispersion1550Value.Enabled = false;
            txtCoefficient1550Value.Enabled = false;

        }

        /// <summary>
        /// Enable control in threshold form which not predfined
        /// thrshold in setup
        /// </summary>
        private void CustomThresholdDisplay()
        {
            // Check boxes are enabled first; each value box is then enabled only when its stored
            // flag is on. When the acquisition or its thresholds are missing, those check boxes
            // keep their current state.
            checkBoxDispersion1550.Enabled = true;
            checkBoxDispersionMax.Enabled = true;
            checkBoxPmd.Enabled = true;
            checkBoxPmdCoefficient.Enabled = true;
            checkBoxCoefficient1550.Enabled = true;
            if (null != currentFiber.AcquisitionCd && null != currentFiber.AcquisitionCd.Thresholds)
            {
                #region AcquisitionCd
                if (currentFiber.AcquisitionCd.Thresholds.CoefficientEnabled == true)
                {
                    checkBoxCoefficient1550.Checked = true;
                    // Set right after Checked because changing Checked fires the handler that
                    // flips this box's Enabled state; the explicit assignment fixes the final
                    // state whatever the flip did.
                    txtCoefficient1550Value.Enabled = true;
                }
                else
                {
                    checkBoxCoefficient1550.Checked = false;
                    txtCoefficient1550Value.Enabled = false;
                }
                if (currentFiber.AcquisitionCd.Thresholds.DispersionEnabled == true)
                {
                    checkBoxDispersion1550.Checked = true;
                    txtDispersion1550Value.Enabled = true;
                }
                else
                {
                    checkBoxDispersion1550.Checked = false;
                    txtDispersion1550Value.Enabled = false;
                }
                if (currentFiber.AcquisitionCd.Thresholds.MaximumDispersionEnabled == true)
                {
                    checkBoxDispersionMax.Checked = true;
                    txtDispersionMaxValue.Enabled = true;
                }
                else
                {
                    checkBoxDispersionMax.Checked = false;
                    txtDispersionMaxValue.Enabled = false;
                }
                #endregion
            }
            if (null != currentFiber.AcquisitionPmd && null != currentFiber.AcquisitionPmd.Thresholds)
            {
                #region AcquisitionPmd
                if (currentFiber.AcquisitionPmd.Thresholds.PmdCoefficientEnabled == true)
                {
                    checkBoxPmdCoefficient.Checked = true;
                    txtPmdCoefficientValue.Enabled = true;
                }
                else
                {
                    checkBoxPmdCoefficient.Checked = false;
                    txtPmdCoefficientValue.Enabled = false;
                }
                if (currentFiber.AcquisitionPmd.Thresholds.PmdEnabled == true)
                {
                    checkBoxPmd.Checked = true;
                    txtPmdValue.Enabled = true;
                }
                else
                {
                    checkBoxPmd.Checked = false;
                    txtPmdValue.Enabled = false;
                }
                #endregion
            }

        }

        /// <summary>
        /// If the user change the value, a different
        /// threshold will be validate
        /// </summary>
        private void ChangeThresholdsControlsState(string checkBoxName)
        {
            // Flips the value box's Enabled state instead of deriving it from the check box, so
            // box and check box stay in step only while each state change causes exactly one flip;
            // the display methods set Enabled explicitly after changing Checked.
            switch (checkBoxName)
            {
                case "checkBoxDispersion1550":
                    txtDispersion1550Value.Enabled = (Boolean)(txtDispersion1550Value.Enabled == true ? false : true);
                    break;
                case "checkBoxCoefficient1550":
                    txtCoefficient1550Value.Enabled = (Boolean)(txtCoefficient1550Value.Enabled == true ? false : true);
                    break;
                case "checkBoxDispersionMax":
                    txtDispersionMaxValue.Enabled = (Boolean)(txtDispersionMaxValue.Enabled == true ? false : true);
                    break;
                case "checkBoxPmd":
                    txtPmdValue.Enabled = (Boolean)(txtPmdValue.Enabled == true ? false : true);
                    break;
                case "checkBoxPmdCoefficient":
                    txtPmdCoefficientValue.Enabled = (Boolean)(txtPmdCoefficientValue.Enabled == true ? false : true);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Verify the form of validation before closing window
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only an OK close is validated; a Cancel close skips all checks and leaves the fiber
            // as it is, apart from writes already made by selecting the custom threshold entry.
            ErrorList errorList = new ErrorList();
            if (DialogResult == DialogResult.OK)
            {
                SetupThresholdsValidation(errorList);

                // Threshold errors cancel the close here only for the custom entry; for a CD fiber
                // any error, threshold errors included, cancels it below.
                if (IsCustomThresholdSelected() && errorList.HasError)
                    e.Cancel = true;

                if (null != currentFiber.AcquisitionCd)
                {
                    // Adds analysis range errors to the same list; if the list then holds any
                    // error the close is cancelled and the fiber is not updated.
                    EditFiberValidation(errorList);
                    if (!errorList.HasError)
                    {
                        this.UpdateFiber();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // A PMD-only fiber has no range to check, so it is updated unless the
                    // custom-threshold check above cancelled the close.
                    if (!e.Cancel)
                        this.UpdateFiber();
                }
                // The collected errors are shown with the saved form title as caption, whether or
                // not the close was cancelled.
                MessageForms.ShowErrors((string)Tag, errorList);
            }
            base.OnClosing(e);
        }

        #region Validation
        /// <summary>
        /// Validate fields values from edition fiber form
        /// </summary>
        public Boolean EditFiberValidation(ErrorList errorList)
        {
            // Always returns true; errors are reported only through the list, which OnClosing
            // inspects with HasError.
            Boolean result = true;
            
            if (null != currentFiber.AcquisitionCd)
            {
                // Checks both range boxes for missing or invalid text, bounds and the minimum span
                // between them.
                TextBoxValidation(errorList, txtMaxRangeLimitMin, lblLimitMinimum.Text, txtMaxRangeLimitMax, lblLimitMaximum.Text, AppModel.SetupInfo.MaxRangeLimitMinMin, AppModel.SetupInfo.MaxRangeLimitMaxMax, AppModel.SetupInfo.AnalysisMinimumRange);
            }
            return result;
        }

        /// <summary>
        /// Validate fields values from setup treshold form
        /// </summary>
        public Boolean SetupThresholdsValidation(ErrorList errorList)
        {
            // Only checked entries of acquisitions present are validated; the text of an unchecked
            // box is ignored. Each check box's text is used as the label in error messages.
            bool result = true;

            if (null != currentFiber.AcquisitionCd)
            {
                if ((Boolean)checkBoxDispersion1550.Checked == true && !TextBoxValidation(txtDispersion1550Value, checkBoxDispersion1550.Text, errorList))
                    result = false;
                if ((Boolean)checkBoxCoefficient1550.Checked == true && !TextBoxValidation(txtCoefficient1550Value, checkBoxCoefficient1550.Text, errorList))
                    result = false;
                if ((Boolean)checkBoxDispersionMax.Checked == true && !TextBoxValidation(txtDispersionMaxValue, checkBoxDispersionMax.Text, errorList))
                    result = false;
            }

            if (null != currentFiber.AcquisitionPmd)
            {
                if ((Boolean)checkBoxPmd.Checked == true && !TextBoxValidation(txtPmdValue, checkBoxPmd.Text, errorList))
                    result = false;
                if ((Boolean)checkBoxPmdCoefficient.Checked == true && !TextBoxValidation(txtPmdCoefficientValue, checkBoxPmdCoefficient.Text, errorList))
                    result = false;
            }
            return result;
        }

        #endregion

        #region Buttons
        /// <summary>
        /// Default analyzis range
        /// </summary>
        private void btnDefaultAnalysisRange_Click(object sender, EventArgs e)
        {
            // Resets the analysis range to the acquisition's full wavelength range, converted by
            // ConvertToNm and rounded to whole numbers as ShowFiber does; a fiber without CD
            // leaves the boxes unchanged.
            if (null != currentFiber.AcquisitionCd)
            {
                int min = Convert.ToInt32(UnitConverterTools.ConvertToNm(currentFiber.AcquisitionCd.AcquisitionRangeFirstWavelength));
                int max = Convert.ToInt32(UnitConverterTools.ConvertToNm(currentFiber.AcquisitionCd.AcquisitionRangeLastWavelength));
                txtMaxRangeLimitMin.Text = min.ToString();
                txtMaxRangeLimitMax.Text = max.ToString();
            }
        }
        /// <summary>
        /// Modification of the thresholds for dispersion 1550
        /// </summary>
        private void checkBoxDispersion1550_CheckedChanged(object sender, EventArgs e)
        {
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;
            // Passes the check box's own designer name so ChangeThresholdsControlsState flips the
            // matching value box.
            ChangeThresholdsControlsState(checkBoxDispersion1550.Name);
        }

        /// <summary>
        /// Modification of the thresholds for coefficient 1550
        /// </summary> 
        private void checkBoxCoefficient1550_CheckedChanged(object sender, EventArgs e)
        {
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;
            ChangeThresholdsControlsState(checkBoxCoefficient1550.Name);
        }

        /// <summary>
        /// Modification of the thresholds for dispersion max
        /// </summary>
        private void checkBoxDispersionMax_CheckedChanged(object sender, EventArgs e)
        {
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;
            ChangeThresholdsControlsState(checkBoxDispersionMax.Name);
        }

        /// <summary>
        /// Modification of the thresholds for pmd
        /// </summary>
        private void checkBoxPmd_CheckedChanged(object sender, EventArgs e)
        {
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;
            // Same pattern as the other check box handlers: the change only flips the paired value
            // box; the fiber is updated when the form closes.
            ChangeThresholdsControlsState(checkBoxPmd.Name);

        }

        /// <summary>
        /// Modification of the thresholds for coefficient pmd
        /// </summary>
        private void checkBoxPmdCoefficient_CheckedChanged(object sender, EventArgs e)
        {
            SetupThreshold setupThreshold = (SetupThreshold)comboBoxThresholds.SelectedItem;
            ChangeThresholdsControlsState(checkBoxPmdCoefficient.Name);
        }

      
        #endregion
    }
}
