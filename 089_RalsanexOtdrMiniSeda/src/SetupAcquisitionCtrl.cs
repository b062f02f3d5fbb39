/*
 * Edits acquisition settings in a user control. UpdateForm copies a SetupAcquisition into the text
 * boxes, check boxes and combo boxes, passing stored ranges through SetupInfo.ConvertToNm, and
 * UpdateSetup writes them back through ConvertToM. A separate SetupFiberType supplies the fiber
 * list, and its SetupFibers are addressed directly by the fiber-type combo's index. Changing that
 * index drives the curve-fit selection, the limit text boxes and the fiber-usage combo. Check
 * boxes toggle the Enabled state of their text boxes and, when checked, mirror or fill values.
 * SetupAcquisitionValidation collects errors into an ErrorList and is meant to run before
 * UpdateSetup, whose parsing throws on bad text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Seda.AppModel;
using AppModel = Ralsanex.Otdr.Seda.AppModel;
using Convert = System.Convert;

#endregion

namespace Ralsanex.Otdr.MiniSeda
{
    public partial class SetupAcquisitionCtrl : UserControl
    {
        public SetupAcquisitionCtrl()
        {
            // The designer must build the controls before DeclareEvents hooks them, and
            // FillComboBox must fill the items before any UpdateForm or UpdateFormFit loop
            // searches them.
            InitializeComponent();

            // Change controls behavior
            DeclareEvents();

            // Adding items to ComboBoxes
            FillComboBox();
        }

        #region EventHandling

        /// <summary>
        /// Declare Events
        /// </summary>
        private void DeclareEvents()
        {
            // Only the four range text boxes report focus loss; the check boxes and combo boxes do
            // not.
            txtLimitMax.LostFocus += new EventHandler(Control_LostFocus);
            txtLimitMin.LostFocus += new EventHandler(Control_LostFocus);
            txtMaxRangeLimitMin.LostFocus += new EventHandler(Control_LostFocus);
            txtMaxRangeLimitMax.LostFocus += new EventHandler(Control_LostFocus);
        }

        /// <summary>
        /// This assumes the control sits two levels below a SetupForm. Any other grandparent makes
        /// the cast throw when one of the text boxes loses focus.
        /// </summary>
        private void Control_LostFocus(object sender,EventArgs e)
        {
            ((SetupForm) Parent.Parent).LastControlLostFocus = (Control) sender;
        }

        #endregion

        #region Misc
        /// <summary>
        /// Populates ComboBoxes
        /// </summary>
        private void FillComboBox()
        {

              // Items are cleared first so a repeated call does not duplicate them. The Telecom entry has to
              // stay the first entry, because UpdatePmdFiberType falls back to index 0 when the
              // usage box is disabled.
              comboBoxFiberUsage.Items.Clear();
              comboBoxFiberUsage.Items.Add(new LinkTextWithPmdFiberType(Properties.Resources.SetupAcquisitionFiberUsageTelecom, Kernos.Optical.FiberCouplingType.Telecom));
              comboBoxFiberUsage.Items.Add(new LinkTextWithPmdFiberType(Properties.Resources.SetupAcquisitionFiberUsagePm, Kernos.Optical.FiberCouplingType.PolarizationMaintaining));

              comboBoxCurveFitting.Items.Clear();
              comboBoxCurveFitting.Items.Add(new LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesSellmeier3Term, Kernos.Optical.CDEquationFit.ThreeTermSellmeier));
              comboBoxCurveFitting.Items.Add(new LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesSellmeier5Term, Kernos.Optical.CDEquationFit.FiveTermSellmeier));
              comboBoxCurveFitting.Items.Add(new LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesQuadratic, Kernos.Optical.CDEquationFit.Quadratic));
              comboBoxCurveFitting.Items.Add(new LinkTextWithEnumFitEquation(Properties.Resources.SetupFiberTypesCubic, Kernos.Optical.CDEquationFit.Cubic));
        }

        /// <summary>
        /// Parses the text as a double and checks it against the closed range [min, max]. With min
        /// 10 and max 20, the text "25" shows the range message and returns false, "20" passes, and
        /// "abc" lands in the catch and shows the value-type message instead.
        /// </summary>
        private bool LimitCheck(TextBox txt, double min, double max)
        {
            bool valid = true;

            try
            {
                // double.Parse uses the current culture, so the decimal separator follows the
                // user's locale.
                double i = double.Parse(txt.Text);
                //Is value within limits
                if (i < min || i > max)
                {
                    ShowError(string.Format(Properties.Resources.ErrorBadValueRange, min, max));
                    valid = false;
                }
            }
            catch
            {
                ShowError(Properties.Resources.ErrorIntegerValueType);
                valid = false;
            }

            return valid;
        }

        private bool CharValidation(TextBox txt)
        {
            bool valid = true;

            try
            {
                System.Convert.ToDouble(txt.Text);
            }
            catch
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// The empty check applies to txt, but the numeric checks always read txtLimitMin and
        /// txtLimitMax, whichever box is passed.
        /// </summary>
        private bool TextBoxValidation(TextBox txt, Label label)
        {
            bool ret = true;

            if (txt.Text == string.Empty)
            {
                ShowError(Properties.Resources.ErrorValueMissing);
                ret = false;
            }
            else
            {
                bool limitMin = CharValidation(txtLimitMin);
                bool limitMax = CharValidation(txtLimitMax);

                // Check if entered value is valid
                if (!limitMin || !limitMax)
                {
                    // Invalid -- show box and return false
                    if (!limitMin)
                    {
                        ShowError(Properties.Resources.ErrorInvalidValue);
                    }
                    if (!limitMax)
                    {
                        ShowError(Properties.Resources.ErrorInvalidValue);
                    }
                    // Returns at once, so no range or ordering message is shown while either box
                    // is non-numeric.
                    return false;
                }
                // Check if entered value is valid
                if (!LimitsValidation(txt))
                {
                    ret = false;
                }

                // Check if txtLimitMin is between the maximum and minimum range.
                double lowLimit = System.Convert.ToDouble(txtLimitMin.Text);
                double resultLimit = System.Convert.ToDouble(txtLimitMax.Text);

                CharValidation(txt);
                if (lowLimit > resultLimit)
                {
                    ShowError(Properties.Resources.ErrorMinimumValue);
                    ret = false;
                }

                CharValidation(txt);
                if (resultLimit < lowLimit)
                {
                    ShowError(Properties.Resources.ErrorMaximumValue);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// The control's own Text becomes the message box caption.
        /// </summary>
        private void ShowError(string errorMessage)
        {
            // Show a MessageBox with error message passed in argument.
            MessageBox.Show(
                errorMessage,
                Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
        }

        private void groupBoxPmd_Click(object sender, EventArgs e)
        {
        }

        // class for:
        // Fiber Usage
        public class LinkTextWithPmdFiberType
        {
            /// <summary>
            /// This is the text shown in the usage combo, because ToString returns it.
            /// </summary>
            public string Name;
            public Ralsanex.Kernos.Optical.FiberCouplingType PmdFiberType;

            /// <summary>
            /// Pairs a display string with a coupling type, so the combo can show localized text
            /// while UpdateForm and UpdateSetup match and read the enum value.
            /// </summary>
            public LinkTextWithPmdFiberType(string name, Kernos.Optical.FiberCouplingType pmdFiberType)
            {
                Name = name;
                PmdFiberType = pmdFiberType;
            }

            /// <summary>
            /// Overrides the ToString() to show the right thing in the GUI.
            /// </summary>
            /// <returns>The string to show in GUI.</returns>
            public override string ToString()
            {
                // ComboBox shows an item by calling its ToString, so returning Name shows the
                // localized text instead of the type name.
                return Name;
            }
        }

        // class for:
        // - Curve Fitting

        public class LinkTextWithEnumFitEquation
        {
            /// <summary>
            /// This is the text shown in the curve-fitting combo.
            /// </summary>
            public string Name;
            public Kernos.Optical.CDEquationFit Fit;

            /// <summary>
            /// Pairs a display string with a fit equation. UpdateFormFit matches on Fit, and
            /// comboBoxCurveFitting_SelectedIndexChanged copies it into the selected fiber.
            /// </summary>
            public LinkTextWithEnumFitEquation(string name, Kernos.Optical.CDEquationFit fit)
            {
                Name = name;
                Fit = fit;
            }

            /// <summary>
            /// Overrides the ToString() to show the right thing in the GUI.
            /// </summary>
            /// <returns>The string to show in GUI.</returns>
            public override string ToString()
            {
                return Name;
            }
        }
        #endregion

        #region View
        int accuracyValue = 0;
        /// <summary>
        /// Holds the model that UpdateForm reads and UpdateSetup writes into in place. No copy is
        /// made, so a save changes the caller's object.
        /// </summary>
        private SetupAcquisition setupAcquisition;

        /// <summary>
        /// Gets or sets setupAcquisition
        /// </summary>
        public SetupAcquisition SetupAcquisition
        {
            // A null value is stored, but the form is not refreshed, so the controls keep showing
            // the previous values.
            set
            {
                setupAcquisition = value;
                if (setupAcquisition != null)
                {
                    UpdateForm();
                }
            }
            get { return setupAcquisition; }
        }

        /// <summary>
        /// Only hides groups and never shows them again. If no instrument is set, both groups keep
        /// their current visibility.
        /// </summary>
        private void ControlsToDisplayValidtion()
        {
            if (AppModel.AppModel.Instrument != null)
            {
                if (!AppModel.AppModel.Instrument.HasCD)
                {
                    ShowCDControls(false);
                }

                if (!AppModel.AppModel.Instrument.HasPmd)
                {
                    ShowPMDControls(false);
                }
            }
        }

        /// <summary>
        /// Only called with false. It moves the fiber-type combo and its label into the
        /// measurement-range group, grows that group, and moves the PMD group up to where the CD
        /// group sat.
        /// </summary>
        private void ShowCDControls(bool visible)
        {
            groupBoxCdPmd.Size = new Size(
                groupBoxCdPmd.Size.Width,
                groupBoxCdPmd.Size.Height);

            // The height is taken from the current height, so each call adds the offset again.
            // groupBoxPmd is placed from groupBoxCd's location, so its position comes out the same
            // on every call.
            groupBoxCdPmd.Size = new Size(
                groupBoxCdPmd.Size.Width,
                groupBoxCdPmd.Size.Height + SetupInformations.groupBoxCdPmdHeightOffset);

            // comboBoxFiberType and label Fiber type are on top of
            // txtLimitMax and label Maximum
            Point pCommon = new Point(
                txtLimitMax.Location.X,
                txtLimitMax.Location.Y);

            // Reparenting is needed because groupBoxCd is hidden below, and children of a hidden
            // group are hidden with it.
            comboBoxFiberType.Parent = txtLimitMax.Parent;
            lblFiberType.Parent = txtLimitMax.Parent;

            // The combo is placed at txtLimitMax's position shifted by the Y offset, and the label
            // at that point moved left by the X offset.
            pCommon.Y += SetupInformations.comboBoxFiberTypeYOffset;
            comboBoxFiberType.Location = pCommon;
            comboBoxFiberType.Visible = true;
            
            pCommon.X -= SetupInformations.lblFiberTypeXOffset;
            lblFiberType.Location = pCommon;

            groupBoxPmd.Location = new Point(
                groupBoxCd.Location.X,
                groupBoxCd.Location.Y);

            groupBoxPmd.Location = new Point(
                groupBoxPmd.Location.X,
                groupBoxPmd.Location.Y + SetupInformations.groupBoxPmdHeightOffset);
            
            groupBoxCd.Visible = visible;
        }

        private void ShowPMDControls(bool visible)
        {
            groupBoxPmd.Visible = visible;
        }

        /// <summary>
        /// Updates the User Interface.
        /// </summary>
        public void UpdateForm()
        {
            //Validate if controls needs to be hidden.
            ControlsToDisplayValidtion();

            //Update Measurement Range
            txtLimitMax.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MaximumMeasurementRange).ToString();
            // Assigning these texts fires the TextChanged handlers. While the analysis-range box
            // is checked, they copy the values into the analysis boxes, which are then overwritten
            // just below.
            txtLimitMin.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MinimumMeasurementRange).ToString();
            txtMaxRangeLimitMin.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MinimumAnalysisRange).ToString();
            txtMaxRangeLimitMax.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MaximumAnalysisRange).ToString();
            // Setting Checked fires the CheckStateChanged handlers only when the state actually
            // changes. If the measurement box goes from unchecked to checked here while a fiber
            // type is set, its handler replaces the limits just written with the selected fiber's
            // wavelengths.
            checkBoxMeasurementRange.Checked = setupAcquisition.MeasurementRange;
            checkBoxAnalysisRange.Checked = setupAcquisition.AnalysisRange;

            // on aerial fiber box
            checkBoxAerialFiber.Checked = setupAcquisition.AerialFiber;

            // accuracy values depends on aerial box
            xNumericUpDownAccuracy.Value = setupAcquisition.NumberOfTests;
            // The bounds are set after Value, so the value is first checked against the designer's
            // 0 to 100 range.
            xNumericUpDownAccuracy.Minimum = SetupInformations.ACCURACY_LIMIT_MIN;
            xNumericUpDownAccuracy.Maximum = SetupInformations.ACCURACY_LIMIT_MAX;

            // Keeps the loaded test count in a field as well.
            accuracyValue = setupAcquisition.NumberOfTests;

            // Updates on Pmd Fiber Type
            for (int i = 0; i < comboBoxFiberUsage.Items.Count; i++)
            {
                // The usage items have distinct types, so at most one matches. With no match, the
                // previous selection stays.
                if (((LinkTextWithPmdFiberType)comboBoxFiberUsage.Items[i]).PmdFiberType == setupAcquisition.FiberUsage)
                {
                    comboBoxFiberUsage.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Updates the User Interface.
        /// </summary>
        /// <param name="acquisition">Object SetupAcquisition.</param>
        public void UpdateForm(SetupAcquisition acquisition)
        {
            // Unlike the setter, this stores the model without running ControlsToDisplayValidtion,
            // so group visibility is left as it is.
            this.setupAcquisition = acquisition;
            //Update Measurement Range
            checkBoxMeasurementRange.Checked = setupAcquisition.MeasurementRange;
            // The check boxes are set before the texts here, so the model's range values win over
            // anything the checkbox handlers write.
            checkBoxAnalysisRange.Checked = setupAcquisition.AnalysisRange;
            checkBoxAerialFiber.Checked = setupAcquisition.AerialFiber;
            txtLimitMax.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MaximumMeasurementRange).ToString();
            txtLimitMin.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MinimumMeasurementRange).ToString();
            txtMaxRangeLimitMin.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MinimumAnalysisRange).ToString();
            txtMaxRangeLimitMax.Text = AppModel.AppModel.SetupInfo.ConvertToNm(setupAcquisition.MaximumAnalysisRange).ToString();

            // Update Accuracy
            xNumericUpDownAccuracy.Value = setupAcquisition.NumberOfTests;

            // Updates on Pmd Fiber Type
            for (int i = 0; i < comboBoxFiberUsage.Items.Count; i++)
            {
                if (((LinkTextWithPmdFiberType)comboBoxFiberUsage.Items[i]).PmdFiberType == setupAcquisition.FiberUsage)
                {
                    comboBoxFiberUsage.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Updates the Session.
        /// </summary>
        public void UpdateSetup()
        {
            // Builds a new SetupAcquisition, but the values below are written into the existing
            // setupAcquisition.
            SetupAcquisition setupAcquisitionNew = new SetupAcquisition();

            setupAcquisition.MeasurementRange = checkBoxMeasurementRange.Checked;
            setupAcquisition.AnalysisRange = checkBoxAnalysisRange.Checked;
            setupAcquisition.AerialFiber = checkBoxAerialFiber.Checked;
            setupAcquisition.MaximumMeasurementRange = AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtLimitMax.Text));
            setupAcquisition.MinimumMeasurementRange = AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtLimitMin.Text));
            
            if (checkBoxAnalysisRange.Checked)
            {
                // With the analysis range tied to the measurement range, the analysis text boxes
                // are ignored and the measurement values already in metres are copied.
                setupAcquisition.MaximumAnalysisRange = setupAcquisition.MaximumMeasurementRange;
                setupAcquisition.MinimumAnalysisRange = setupAcquisition.MinimumMeasurementRange;
            }
            else
            {
                setupAcquisition.MaximumAnalysisRange = AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtMaxRangeLimitMax.Text));
                setupAcquisition.MinimumAnalysisRange = AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtMaxRangeLimitMin.Text));
            }

            // The cast drops any fraction of the decimal Value.
            setupAcquisition.NumberOfTests = (int)xNumericUpDownAccuracy.Value;

            // SelectedItem must not be null. The designer's DropDownList style plus FillComboBox
            // and UpdatePmdFiberType normally leave an item selected.
            setupAcquisition.FiberUsage = ((LinkTextWithPmdFiberType)comboBoxFiberUsage.SelectedItem).PmdFiberType;

            // Needs SetupFiberType assigned and a fiber type selected, or the indexing inside
            // throws.
            UpdateSetupFiberType();
        }
        #endregion

        #region Setup Fiber Type
        private SetupFiberType setupFiberType;

        /// <summary>
        /// Gets or sets setupFiberType
        /// </summary>
        public SetupFiberType SetupFiberType
        {
            set
            {
                // Only a non-null value rebuilds the fiber-type combo; null just clears the field.
                setupFiberType = value;
                if (setupFiberType != null)
                {
                    UpdateFormFiberType();
                }
            }
            get { return setupFiberType; }
        }

        /// <summary>
        /// Selecting the matching fit fires comboBoxCurveFitting_SelectedIndexChanged, which writes
        /// the same fit back into the fiber. When the measurement range is automatic, the limits
        /// are then refilled from the fiber's two wavelengths.
        /// </summary>
        private void UpdateFormFit(SetupFiber selectedFiber)
        {
            for (int i = 0; i < comboBoxCurveFitting.Items.Count; i++)
            {
                if (((LinkTextWithEnumFitEquation)comboBoxCurveFitting.Items[i]).Fit == selectedFiber.Fit)
                {
                    comboBoxCurveFitting.SelectedIndex = i;
                    if (checkBoxMeasurementRange.Checked)
                    {
                        UpdateLimits(selectedFiber);
                    }
                }
            }
        }

        private void UpdateLimits(SetupFiber selectedFiber)
        {
            // FirstWavelength becomes the minimum and SecondWavelength the maximum. These
            // assignments also fire the TextChanged mirroring into the analysis boxes.
            txtLimitMin.Text = UnitConverterTools.ConvertToNm(selectedFiber.FirstWavelength).ToString();
            txtLimitMax.Text = UnitConverterTools.ConvertToNm(selectedFiber.SecondWavelength).ToString();
        }

        public void UpdateSetupFiberType()
        {
            // Copies the combo's index into the model, then makes that fiber the only one flagged
            // as default. An index of -1 would make the last line throw.
            setupFiberType.SelectedIndex = comboBoxFiberType.SelectedIndex;
            for (int i = 0; i < setupFiberType.SetupFibers.Count; i++)
            {
                setupFiberType.SetupFibers[i].DefaultFiber = false;
            }
            setupFiberType.SetupFibers[setupFiberType.SelectedIndex].DefaultFiber = true;
        }

        private void comboBoxCurveFitting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The fiber-type combo's items are added in SetupFibers order, so its index picks the
            // same fiber in the list.
            SetupFiber fiber = setupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex];
            fiber.Fit = ((LinkTextWithEnumFitEquation)comboBoxCurveFitting.SelectedItem).Fit;
        }

        private void comboBoxFiberType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Non-editable fibers lock the fit combo. The fit and usage controls are then
            // refreshed from this fiber.
            SetupFiber selectedFiber = setupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex];

            comboBoxCurveFitting.Enabled = selectedFiber.Editable;
            UpdateFormFit(selectedFiber);
            UpdatePmdFiberType(selectedFiber);
        }

        public void UpdateFormFiberType()
        {
            // Items are added in SetupFibers order. That keeps the combo index and the list index
            // interchangeable, which every handler here relies on.
            comboBoxFiberType.Items.Clear();
            foreach (SetupFiber fiber in setupFiberType.SetupFibers)
            {
                comboBoxFiberType.Items.Add(fiber);
            }
            // Setting the index fires comboBoxFiberType_SelectedIndexChanged, which already
            // refreshes the fit and the usage combo. The explicit UpdateFormFit below repeats the
            // fit update.
            comboBoxFiberType.SelectedIndex = setupFiberType.SelectedIndex;


            SetupFiber selectedFiber = setupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex];

            //Update the Fit of this fiber
            UpdateFormFit(selectedFiber);
        }
        #endregion

        #region Update User Interface

        public void UpdatePmdFiberType(SetupFiber fiber)
        {
            // A fiber without a PMD fiber type forces the usage back to the first item, so
            // UpdateSetup saves that type for it.
            comboBoxFiberUsage.Enabled = fiber.PmdFiberTypeEnabled;
            if (!comboBoxFiberUsage.Enabled)
            {
                comboBoxFiberUsage.SelectedIndex = 0;
            }
        }

        #endregion

        #region Validation
        /// <summary>
        ///  Entered values will be treated as object List of errors if it is imcorrect.
        /// </summary>
        /// <param name="errorList">List of error</param>
        public bool SetupAcquisitionValidation(ErrorList errorList)
        {
            // Stays true. Callers learn the outcome from the ErrorList instead.
            bool validated = true;

            // Manual limits are checked only when the automatic box is unchecked, because
            // otherwise the values come from the fiber.
            if (checkBoxMeasurementRange.CheckState == CheckState.Unchecked)
            {
                TextBoxValidation(errorList, txtLimitMin,
                checkBoxMeasurementRange.Text + " " + lblLimitMin.Text,
                txtLimitMax, checkBoxMeasurementRange.Text + " " + lblLimitMax.Text,
                AppModel.AppModel.SetupInfo.CdPmdLimitMinMin, AppModel.AppModel.SetupInfo.CdPmdLimitMaxMax,
                AppModel.AppModel.SetupInfo.AqcuqisitionMinimumRange);
            }
            // Instrument is read here without a null check, unlike in ControlsToDisplayValidtion.
            if (AppModel.AppModel.Instrument.HasCD && (checkBoxAnalysisRange.CheckState == CheckState.Unchecked))
            {
                TextBoxValidation(errorList,
                    txtMaxRangeLimitMin,
                    checkBoxAnalysisRange.Text + " " + lblLimitMin2.Text,
                    txtMaxRangeLimitMax,
                    checkBoxAnalysisRange.Text + " " + lblLimitMax2.Text,
                    AppModel.AppModel.SetupInfo.MaxRangeLimitMinMin,
                    AppModel.AppModel.SetupInfo.MaxRangeLimitMaxMax,
                    AppModel.AppModel.SetupInfo.AnalysisMinimumRange);
            }

            return validated;
        }

        /// <summary>
        /// Chooses the bounds by the control's designer Name. The minimum and maximum box of each
        /// pair share the same bounds, and any other name passes with true.
        /// </summary>
        public bool LimitsValidation(TextBox txt)
        {
            bool ret = true;
            switch (txt.Name)
            {
                case "txtLimitMin":
                    if (!LimitCheck(txt, AppModel.AppModel.SetupInfo.CdPmdLimitMinMin, AppModel.AppModel.SetupInfo.CdPmdLimitMaxMax))
                        ret = false;
                    break;
                case "txtLimitMax":
                    if (!LimitCheck(txt, AppModel.AppModel.SetupInfo.CdPmdLimitMinMin, AppModel.AppModel.SetupInfo.CdPmdLimitMaxMax))
                        ret = false;
                    break;
                case "txtMaxRangeLimitMin":
                    if (!LimitCheck(txt, AppModel.AppModel.SetupInfo.MaxRangeLimitMinMin, AppModel.AppModel.SetupInfo.MaxRangeLimitMaxMax))
                        ret = false;
                    break;
                case "txtMaxRangeLimitMax":
                    if (!LimitCheck(txt, AppModel.AppModel.SetupInfo.MaxRangeLimitMinMin, AppModel.AppModel.SetupInfo.MaxRangeLimitMaxMax))
                        ret = false;
                    break;
            }

            return ret;
        }
        #endregion

        #region OnEvents
        /// <summary>
        /// OnClickEvent.
        /// </summary>
        /// <param name="sender">Sender of the OnClick.</param>
        /// <param name="e">Event.</param>
        private void checkBoxAutomaticLimit_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled boxes mean the state is moving to automatic, so the fiber's wavelengths are
            // loaded before the boxes are locked. On the way back, the boxes keep those values and
            // become editable.
            if (txtLimitMax.Enabled)
            {
                if (setupFiberType != null)
                {
                    SetupFiber selectedFiber = setupFiberType.SetupFibers[comboBoxFiberType.SelectedIndex];
                    UpdateLimits(selectedFiber);
                }
            }

            // Toggling instead of copying Checked relies on the boxes starting enabled while the
            // box is unchecked. The two stay in step only because this handler runs on every state
            // change.
            txtLimitMax.Enabled = !txtLimitMax.Enabled;
            txtLimitMin.Enabled = !txtLimitMin.Enabled;
        }

        /// <summary>
        /// OnClickEvent.
        /// </summary>
        /// <param name="sender">Sender of the OnClick.</param>
        /// <param name="e">Event.</param>
        private void checkBoxAerialFiber_CheckedChanged(object sender, EventArgs e)
        {
            // Aerial fiber locks the accuracy control. Any change, in either direction, resets the
            // value to 1.
            xNumericUpDownAccuracy.Enabled = !checkBoxAerialFiber.Checked;

            // Updates on accuracy numeric
            xNumericUpDownAccuracy.Value = 1;
        }

        /// <summary>
        /// OnClickEvent.
        /// </summary>
        /// <param name="sender">Sender of the OnClick.</param>
        /// <param name="e">Event.</param>
        private void checkBoxMaximumRange_CheckedChanged(object sender, EventArgs e)
        {
            // These are toggled for the same reason as the measurement boxes. When the box becomes
            // checked, the analysis boxes are filled from the measurement boxes and then follow
            // them through the TextChanged handlers.
            txtMaxRangeLimitMax.Enabled = !txtMaxRangeLimitMax.Enabled;
            txtMaxRangeLimitMin.Enabled = !txtMaxRangeLimitMin.Enabled;

            //update optical range limits with measurement range limit
            if (checkBoxAnalysisRange.Checked)
            {
                txtMaxRangeLimitMax.Text = this.txtLimitMax.Text;
                txtMaxRangeLimitMin.Text = this.txtLimitMin.Text;
            }
        }

        private void txtLimitMin_TextChanged(object sender, EventArgs e)
        {
            //update optical range limits with measurement range limit
            if (checkBoxAnalysisRange.Checked)
            {
                // Keeps the analysis minimum equal to the measurement minimum while the ranges are
                // tied.
                txtMaxRangeLimitMin.Text = this.txtLimitMin.Text;
            }
        }

        private void txtLimitMax_TextChanged(object sender, EventArgs e)
        {
            //update optical range limits with measurement range limit
            if (checkBoxAnalysisRange.Checked)
            {
                // Keeps the analysis maximum equal to the measurement maximum while the ranges are
                // tied.
                txtMaxRangeLimitMax.Text = this.txtLimitMax.Text;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Validates a range of textboxes.
        /// </summary>
        /// <param name="errorList">Error List.</param>
        /// <param name="txtLowRange">Textbox One.</param>
        /// <param name="labelLowRange">Label of Textbox One.</param>
        /// <param name="txtHighRange">Textbox Two.</param>
        /// <param name="labelHighRange">Label of Textbox Two.</param>
        /// <param name="lowRange">Low range.</param>
        /// <param name="highRange">High range.</param>
        /// <param name="minimumRange">Minimum range.</param>
        private void TextBoxValidation(ErrorList errorList, TextBox txtLowRange, string labelLowRange,
                                       TextBox txtHighRange, string labelHighRange,
                                       double lowRange, double highRange, double minimumRange)
        {
            //check empty
            if (txtLowRange.Text == string.Empty)
            {
                // Each box gets at most one of missing or invalid, because the else-if skips the
                // numeric check for empty text.
                errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorMissingValue, labelLowRange)));
            }
            else if (!CharValidation(txtLowRange))
            {
                errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrtErrorInvalidValue, labelLowRange)));
            }
            if (txtHighRange.Text == string.Empty)
            {
                errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorMissingValue, labelHighRange)));
            }
            else if (!CharValidation(txtHighRange))
            {
                errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrtErrorInvalidValue, labelHighRange)));
            }

            //check within range
            if (!errorList.HasError)
            {
                bool rangeError = false;

                // Each bound is checked separately, so a value outside both adds one message. The
                // message always prints the whole range rounded to whole numbers by the "0"
                // format.
                if (double.Parse(txtLowRange.Text) < lowRange)
                {
                    rangeError = true;
                    errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelLowRange, lowRange.ToString("0"), highRange.ToString("0"))));
                }
                if (double.Parse(txtLowRange.Text) > highRange)
                {
                    rangeError = true;
                    errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelLowRange, lowRange.ToString("0"), highRange.ToString("0"))));
                }
                if (double.Parse(txtHighRange.Text) < lowRange)
                {
                    rangeError = true;
                    errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelHighRange, lowRange.ToString("0"), highRange.ToString("0"))));
                }
                if (double.Parse(txtHighRange.Text) > highRange)
                {
                    rangeError = true;
                    errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorRagneValue, labelHighRange, lowRange.ToString("0"), highRange.ToString("0"))));
                }
                // check minimum diference
                if (!rangeError)
                {
                    // Only runs when both values are in range. With minimumRange 5, a low of 20
                    // and a high of 22 differ by 2 and add the greater-than error, while 20 and 25
                    // pass.
                    if ((double.Parse(txtHighRange.Text) - double.Parse(txtLowRange.Text)) < minimumRange)
                    {
                        errorList.Add((string.Format(Properties.Resources.SetupAcquistionCtrlErrorGreaterThan,
                            labelHighRange, minimumRange.ToString("0"), labelLowRange)));
                    }
                }
            }
        }
        #endregion
    }
}
