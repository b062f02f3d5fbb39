/*
 * Settings page for editing physical fiber characteristics (IOR or fiber length, helix factor,
 * RBS) and event detection thresholds (splice loss, reflectance, end of fiber). OnCreateView
 * resolves services and the presenter, then SetConfiguration loads the working objects and the
 * limits, and RefreshPage fills and enables the controls according to the presenter locks. Each
 * text box's TextChanged handler marks a category dirty on the presenter. Its Validating handler
 * parses the text, falls back to a default when parsing fails, and clamps the value to its range
 * with ValidateMinValue and ValidateMaxValue. It then writes the result to the working object and
 * the box, and cancels with a message when the input was replaced. IOR and length are derived from
 * each other through FindLengthByIor and FindIorByLength, using the time of flight and helix
 * factor, so editing IOR, length or helix factor rewrites the related boxes through the Update
 * helpers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.F200.UI
{
	using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
	/// <summary>
	/// Page for editing the trace analysis settings.
	/// </summary>
	[CLSCompliant(false)]
    public class TraceAnalysisSettingsPage : NavigableZonePage, ITraceAnalysisSettingsView, IDirtyInformer
    {
        #region Private Members

        /// <summary>
        /// Factory that supplies the presenter in OnCreateView. Dispose uses it to remove that
        /// presenter again. It stays null until OnCreateView runs, which is why Dispose checks it.
        /// </summary>
        private Factory								    presenterFactory;

        /// <summary>
        /// Presenter for this view. Almost every method dereferences it, so they may only run after
        /// OnCreateView or the Presenter setter has assigned it.
        /// </summary>
        private ITraceAnalysisSettingsPresenter			presenter;

        /// <summary>
        /// Characteristics being edited, taken from the presenter in SetConfiguration. The
        /// Validating handlers and the Update helpers write IOR, helix factor and RBS into this
        /// object.
        /// </summary>
        private PhysicalFiberCharacteristics			physicalFiberCharacteristics;

        /// <summary>
        /// Characteristics built from the presenter's wavelength and the fiber code of the edited
        /// characteristics. They supply the fallback IOR, the fallback length and the RBS range and
        /// default.
        /// </summary>
        private PhysicalFiberCharacteristics			defaultPhysicalFiberCharacteristics;

        /// <summary>
        /// Thresholds being edited, taken from the presenter in SetConfiguration and updated by the
        /// splice loss, reflectance and end-of-fiber Validating handlers.
        /// </summary>
        private EventDetectionThresholds				eventDetectionThresholds;

        /// <summary>
        /// Freshly constructed thresholds whose values serve as fallbacks when a threshold entry
        /// cannot be parsed or parses to NaN.
        /// </summary>
        private EventDetectionThresholds				defaultEventDetectionThresholds = new EventDetectionThresholds();

        private TraceManager							traceManager;

        private System.ComponentModel.IContainer components = null;

        private XRadioButton							radioButtonFixedLength;

        private XGroupBox								groupBoxPhysicalFiber;

        private XRadioButton							radioButtonFixedIor;

        private XGroupBox								groupBoxEventDetection;

        private Label									labelRbsUnit;

        private Label									labelHelixFactorUnit;

        private Label									labelLengthUnit;

        private Label									labelIorTitle;

        private Label									labelLengthTitle;

        private Label									labelRbsTitle;

        private Label									labelHelixFactorTitle;

        private XSignedTextBox							textBoxRbs;

        private XSignedTextBox							textBoxHelixFactor;

        private XSignedTextBox							textBoxLength;

        private XSignedTextBox							textBoxIor;

        private Label									labelEndOfFiberUnit;

        private Label									labelReflectanceUnit;

        private Label									labelSpliceLossUnit;

        private Label									labelSpliceLossTitle;

        private Label									labelReflectanceTitle;

        private Label									labelEndOfFiberTitle;

        private XSignedTextBox							textBoxEndOfFiber;

        private XSignedTextBox							textBoxReflectance;

        private XSignedTextBox							textBoxSpliceLoss;

        private XButton									buttonRevertToDefaultSettings;
        
        /// <summary>
        /// Main form caption, read in OnCreateView and used as the title of every message box shown
        /// by this page.
        /// </summary>
        private string									applicationTitle = string.Empty;

        /// <summary>
        /// RBS limits for the current wavelength, set in SetConfiguration and NaN until then.
        /// textBoxRbs_Validating clamps to them.
        /// </summary>
        private double									minRbs = double.NaN;

        private double									maxRbs = double.NaN;

        /// <summary>
        /// RBS of the default characteristics, used as the fallback when the RBS entry is invalid.
        /// </summary>
        private double									defaultRbs = double.NaN;

        /// <summary>
        /// Length limits in metres, recomputed by UpdateMinMaxForLength. maxLength comes from the
        /// minimum IOR and minLength from the maximum IOR.
        /// </summary>
        private double									maxLength = double.NaN;

        private double									minLength = double.NaN;

        /// <summary>
        /// Time of flight of the spans from the presenter's single-pulse trace. Every length and
        /// IOR conversion here uses it, and RefreshPage forces fixed IOR mode when it is NaN or
        /// zero.
        /// </summary>
        private double									timeOfFlight = double.NaN;

        /// <summary>
        /// Localized direction text picked in RefreshPage from the application view and inserted
        /// into the revert confirmation message.
        /// </summary>
        private string									direction = string.Empty;

	    #endregion

	    #region Constructor

        [SuppressMessage ("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public TraceAnalysisSettingsPage()
            : base()
		{
			// Must come before InitializeControl, which reads and styles the controls created
			// here.
			InitializeComponent();

            InitializeControl();
		}

	    #endregion

	    #region Private Methods

        /// <summary>
        /// Replaces the designer texts with resource strings and unit names, paints the child
        /// controls with the page background, and selects fixed IOR mode as the starting state.
        /// </summary>
        private void InitializeControl()
        {
            this.SuspendLayout();

            buttonRevertToDefaultSettings.BackColor = BackColor;
            buttonRevertToDefaultSettings.Text = Resources.ButtonRevertToDefaultSettings;

            groupBoxEventDetection.BackColor = BackColor;
            groupBoxEventDetection.Text = Resources.GroupBoxEventDetection;
            groupBoxPhysicalFiber.BackColor = BackColor;
            groupBoxPhysicalFiber.Text = Resources.GroupBoxPhysicalFiber;

            radioButtonFixedIor.BackColor = BackColor;
            radioButtonFixedIor.Checked   = true;
            radioButtonFixedIor.Text      = Resources.RadioButtonFixedIor;

            radioButtonFixedLength.BackColor = BackColor;
            radioButtonFixedLength.Text      = Resources.RadioButtonFixedLength;

            labelIorTitle.BackColor = BackColor;
            labelIorTitle.Text = Resources.LabelIor;

            labelLengthTitle.BackColor = BackColor;
            labelLengthTitle.Text = Resources.LabelLength;

            labelLengthUnit.BackColor = BackColor;
            // The length unit label follows OtdrFormatter.DistanceUnit. It has to match the unit
            // in which textBoxLength is parsed and formatted.
            labelLengthUnit.Text = Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true);

            labelHelixFactorTitle.BackColor = BackColor;
            labelHelixFactorTitle.Text = Resources.LabelHelixFactor;

            labelHelixFactorUnit.BackColor = BackColor;
            labelHelixFactorUnit.Text = Kernos.Convert.UnitToString((int)Kernos.Unit.Percent, true);

            labelRbsTitle.BackColor = BackColor;
            labelRbsTitle.Text = Resources.LabelRbs;

            labelRbsUnit.BackColor = BackColor;
            labelRbsUnit.Text = Kernos.Convert.UnitToString((int)Kernos.Unit.dB, true);

            labelSpliceLossTitle.BackColor = BackColor;
            labelSpliceLossTitle.Text = Resources.LabelSpliceLossThreshold;

            labelSpliceLossUnit.BackColor = BackColor;
            labelSpliceLossUnit.Text = Kernos.Convert.UnitToString((int)Kernos.Unit.dB, true);

            labelReflectanceTitle.BackColor = BackColor;
            labelReflectanceTitle.Text = Resources.LabelReflectanceThreshold;

            labelReflectanceUnit.BackColor = BackColor;
            labelReflectanceUnit.Text = Kernos.Convert.UnitToString((int)Kernos.Unit.dB, true);

            labelEndOfFiberTitle.BackColor = BackColor;
            labelEndOfFiberTitle.Text = Resources.LabelEndOfFiberThreshold;

            labelEndOfFiberUnit.BackColor = BackColor;
            labelEndOfFiberUnit.Text = Kernos.Convert.UnitToString((int)Kernos.Unit.dB, true);

            // The handlers are attached only after Checked is set above, so that initial
            // assignment does not run them.
            radioButtonFixedLength.CheckedChanged += radioButtonFixedLength_CheckStateChanged;
            radioButtonFixedIor.CheckedChanged += radioButtonFixedIor_CheckStateChanged;

            this.ResumeLayout(false);
        }

	    #endregion

	    #region Overriden Methods

        /// <summary>
        /// Resolves services and the presenter before calling the base implementation. The order
        /// presenter, SetConfiguration, RefreshPage matters because each step reads what the
        /// previous one set.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            traceManager = WorkContext.Services.GetService<TraceManager>(Ralsanex.Otdr.F200.UI.Service.Name.TraceManager);

            applicationTitle = WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

            presenterFactory = WorkContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);
            // Asks the factory for the presenter registered under the TraceAnalysisSettings name,
            // passing this page as its view. The as cast yields null if the result is not an
            // ITraceAnalysisSettingsPresenter.
            presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.TraceAnalysisSettings, WorkContext, this) as ITraceAnalysisSettingsPresenter;

            // Setting up data for this page
            SetConfiguration();
            // RefreshPage reads physicalFiberCharacteristics, eventDetectionThresholds and
            // timeOfFlight, which only SetConfiguration assigns, so it has to run second.
            RefreshPage();

			base.OnCreateView(ID, tag);
        }

	    #endregion

	    #region ITraceAnalysisSettingsView Members

        /// <summary>
        /// The setter only swaps the reference. It neither reloads the working objects nor
        /// refreshes the controls.
        /// </summary>
        public ITraceAnalysisSettingsPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// Rebuilds the direction text, the radio and enable states, and every text box from the
        /// field-held objects. It does not reread those objects from the presenter, so
        /// SetConfiguration must run first whenever the presenter's data has changed.
        /// </summary>
        public void RefreshPage()
        {
            // Bidirectional and any view not listed share the bidirectional text.
            switch (presenter.ApplicationView)
            {
                case ApplicationView.UnidirectionalA:
                    direction = Resources.LabelUnidirectionalA;
                    break;

                case ApplicationView.UnidirectionalB:
                    direction = Resources.LabelUnidirectionalB;
                    break;

                case ApplicationView.Bidirectional:
                default:
                    direction = Resources.TraceSettingsDirectionBidir;
                    break;
            }

		    // Length is derived from IOR through the time of flight, so when that is NaN or zero
		    // the page falls back to fixed IOR mode.
		    if (double.IsNaN(timeOfFlight) || timeOfFlight == 0)
            {
                radioButtonFixedIor.Checked = true;
                radioButtonFixedLength.Checked = false;
            }

            // Revert stays enabled while at least one of the four settings is unlocked. For
            // example, if only LockRbs is false the expression is true and the button is enabled.
            // Only all four locks together disable it.
            buttonRevertToDefaultSettings.Enabled = !presenter.LockAnalysis || !presenter.LockHelixFactor || !presenter.LockIor || !presenter.LockRbs;

            // The physical fiber group is disabled only when IOR, helix factor and RBS are all
            // locked. The event detection group follows the analysis lock alone.
            groupBoxPhysicalFiber.Enabled = !presenter.LockIor || !presenter.LockHelixFactor || !presenter.LockRbs;
            groupBoxEventDetection.Enabled = !presenter.LockAnalysis;

            // The IOR, length, helix and RBS controls are adjusted whenever the physical fiber group
            // is enabled, whatever the analysis lock.
            if (groupBoxPhysicalFiber.Enabled)
            {
                // With IOR locked, fixed IOR mode is forced and both the IOR and the length
                // entries are disabled, since editing either one would change the stored IOR.
                if (presenter.LockIor)
                {
                    radioButtonFixedIor.Checked = true;
                    radioButtonFixedLength.Checked = false;

                    radioButtonFixedIor.Enabled = false;
                    textBoxIor.Enabled = false;
                    labelIorTitle.Enabled = false;

                    radioButtonFixedLength.Enabled = false;
                    textBoxLength.Enabled = false;
                    labelLengthTitle.Enabled = false;
                    labelLengthUnit.Enabled = false;
                }
                else
                {
                    // When EventCollection.IsSpanEnd reports true for the event table's span start
                    // event, fixed length mode is unavailable: fixed IOR is forced and the fixed
                    // length radio is disabled.
                    bool spansEnd = EventCollection.IsSpanEnd(presenter.SinglePulseTrace.EventTable, presenter.SinglePulseTrace.EventTable.SpanStartEvent);

                    if (spansEnd)
                    {
                        radioButtonFixedIor.Checked = true;
                        radioButtonFixedLength.Checked = false;
                        radioButtonFixedLength.Enabled = false;
                    }
                    else
                    {
                        radioButtonFixedIor.Enabled = true;
                        radioButtonFixedLength.Enabled = true;
                    }

                    // The IOR entry follows the radio state settled just above. Assigning Checked
                    // there may already have run the CheckedChanged handlers, so these lines give
                    // the final enabled states.
                    textBoxIor.Enabled = radioButtonFixedIor.Checked;
                    labelIorTitle.Enabled = radioButtonFixedIor.Checked;

                    // In the span end case the length entry stays disabled whatever the radio
                    // state. Otherwise it follows the fixed length radio.
                    if (spansEnd)
                    {
                        textBoxLength.Enabled = false;
                        labelLengthTitle.Enabled = false;
                        labelLengthUnit.Enabled = false;
                    }
                    else
                    {
                        textBoxLength.Enabled = radioButtonFixedLength.Checked;
                        labelLengthTitle.Enabled = radioButtonFixedLength.Checked;
                        labelLengthUnit.Enabled = radioButtonFixedLength.Checked;
                    }
                }

                // Helix factor and RBS entries each follow their own lock, independently of the
                // IOR or length mode.
                textBoxHelixFactor.Enabled = !presenter.LockHelixFactor;
                labelHelixFactorTitle.Enabled = !presenter.LockHelixFactor;
                labelHelixFactorUnit.Enabled = !presenter.LockHelixFactor;

                textBoxRbs.Enabled = !presenter.LockRbs;
                labelRbsTitle.Enabled = !presenter.LockRbs;
                labelRbsUnit.Enabled = !presenter.LockRbs;
            }

            // Clamps the stored IOR into its range, stores it back, and fills both the IOR box and
            // the length box derived from it.
            UpdateLengthByIor(physicalFiberCharacteristics.Ior);

            textBoxHelixFactor.Text = OtdrFormatter.FormatHelixFactor(physicalFiberCharacteristics.HelixFactor);
            textBoxRbs.Text = OtdrFormatter.FormatRbs(physicalFiberCharacteristics.Rbs);

            // Threshold boxes are filled from the working thresholds without range checks. Checks
            // only happen when the user leaves a box.
            textBoxReflectance.Text = OtdrFormatter.FormatReflectance(eventDetectionThresholds.Reflectance, false);
            textBoxSpliceLoss.Text = OtdrFormatter.FormatSpliceLoss(eventDetectionThresholds.SpliceLoss);
            textBoxEndOfFiber.Text = OtdrFormatter.FormatEndOfFiber(eventDetectionThresholds.EndOfFiber);
        }

        /// <summary>
        /// Loads the working objects from the presenter and derives the wavelength-dependent RBS
        /// range and default, the time of flight and the length limits. RefreshPage and all the
        /// Validating handlers rely on these values.
        /// </summary>
        public void SetConfiguration()
        {
            physicalFiberCharacteristics = presenter.PhysicalFiberCharacteristics;
            eventDetectionThresholds = presenter.EventDetectionThresholds;

            // Defaults use the presenter's wavelength and the fiber code already on the edited
            // characteristics, so the fallbacks and RBS limits follow that fiber code.
            defaultPhysicalFiberCharacteristics = new PhysicalFiberCharacteristics(presenter.Wavelength, physicalFiberCharacteristics.FiberCode);

            maxRbs = defaultPhysicalFiberCharacteristics.GetMaximumRbs(presenter.Wavelength);
            minRbs = defaultPhysicalFiberCharacteristics.GetMinimumRbs(presenter.Wavelength);
            defaultRbs = defaultPhysicalFiberCharacteristics.Rbs;

            // Must be assigned before UpdateMinMaxForLength, which converts the IOR limits to
            // lengths with it.
            timeOfFlight = presenter.SinglePulseTrace.SpansTimeOfFlight;

            UpdateMinMaxForLength();
        }

        public ViewID ViewIDPage { get { return this.ViewID; } }

        #endregion

        #region IDirtyInformer Members

        /// <summary>
        /// Forwards the observer to the presenter. It can only be called after OnCreateView has
        /// created the presenter.
        /// </summary>
        public void SetDirtyObserver(IDirtyObserver observer)
        {
            presenter.DirtyObserver = observer;
        }

        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Asks for confirmation with the direction text and the formatted wavelength. Only a Yes
        /// answer calls ReturnToFactorySettings on the presenter. This handler itself neither
        /// reloads nor refreshes the controls.
        /// </summary>
        private void buttonRevertToDefaultSettings_Click(object sender, EventArgs e)
        {
            string message = string.Format(Resources.MessageRevertTraceAnalysisToFactorySettings, direction, OtdrFormatter.FormatWavelength(presenter.Wavelength, true));

            if (MessageBox.ShowWithKeypadNavigation(message, applicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                presenter.ReturnToFactorySettings();
            }
        }

        /// <summary>
        /// Runs on every CheckedChanged of the fixed IOR radio, whether it became checked or
        /// unchecked. It always enables IOR entry and disables length entry; the fixed length
        /// handler sets the opposite states.
        /// </summary>
        private void radioButtonFixedIor_CheckStateChanged(object sender, EventArgs e)
        {
            textBoxIor.Enabled = true;
            labelIorTitle.Enabled = true;

            textBoxLength.Enabled = false;
            labelLengthTitle.Enabled = false;
            labelLengthUnit.Enabled = false;
        }

        /// <summary>
        /// Runs on every CheckedChanged of the fixed length radio. It always enables length entry
        /// and disables IOR entry.
        /// </summary>
        private void radioButtonFixedLength_CheckStateChanged(object sender, EventArgs e)
        {
            textBoxIor.Enabled = false;
            labelIorTitle.Enabled = false;

            textBoxLength.Enabled = true;
            labelLengthTitle.Enabled = true;
            labelLengthUnit.Enabled = true;
        }
       
        /// <summary>
        /// IOR, length and helix factor edits all call SetDirtyDistances, since each one can change
        /// the IOR and length pair.
        /// </summary>
        private void textBoxIor_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyDistances();
        }

        /// <summary>
        /// Parses the IOR with the IOR formatter and falls back to the default IOR when the text is
        /// invalid. It clamps the result to the IOR range, rounded to the formatter's decimal
        /// count. For example, an entry below MinimumIor is replaced by the rounded minimum, and
        /// cancel is set so the message is shown.
        /// </summary>
        private void textBoxIor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double ior = double.NaN;

            try
            {
                // Any exception in this block, including a parse failure, is caught below and
                // replaced by the default IOR with cancel set.
                ior = double.Parse(textBoxIor.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.IorFormatter);
                // The formatter's NumberDecimalDigits sets the rounding used by the range checks.
                System.Globalization.CultureInfo ctr = OtdrFormatter.IorFormatter as System.Globalization.CultureInfo;
                
                if (double.IsNaN(ior))
                {
                    cancel = true;
                    ior = defaultPhysicalFiberCharacteristics.Ior;
                }

                // The range checks can only set cancel, never clear it, so a NaN fallback stays
                // cancelled even when the default is in range.
                ior = ValidateMinValue(ior, PhysicalFiberCharacteristics.MinimumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                ior = ValidateMaxValue(ior, PhysicalFiberCharacteristics.MaximumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                ior = defaultPhysicalFiberCharacteristics.Ior;
            }

            // UpdateLengthByIor stores the IOR in the characteristics and rewrites both boxes. The
            // IOR box therefore shows the accepted value even when validation is cancelled.
            UpdateLengthByIor(ior);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatIor(PhysicalFiberCharacteristics.MinimumIor), OtdrFormatter.FormatIor(PhysicalFiberCharacteristics.MaximumIor)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Setting Cancel keeps focus in the box, so the user stays there after an input was
            // replaced.
            e.Cancel = cancel;
        }

        private void textBoxLength_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyDistances();
        }

        /// <summary>
        /// The entry is in OtdrFormatter.DistanceUnit, while minLength, maxLength and UpdateLength
        /// use metres. The limits are converted to the display unit before checking, and the result
        /// is converted back to metres afterwards.
        /// </summary>
        private void textBoxLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double length = double.NaN;
            
            // Taken outside the try, unlike the other handlers; its digit count rounds the length
            // checks below.
            System.Globalization.CultureInfo ctr = OtdrFormatter.DistanceFormatter as System.Globalization.CultureInfo;
            
            try
            {
                // parse the user input
			    length = double.Parse(textBoxLength.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.DistanceFormatter);

                if (double.IsNaN(length))
                {
                    cancel = true;
                    // The fallback length is the one derived from the default IOR with the current
                    // helix factor and time of flight, converted from metres to the display unit.
                    length = Kernos.Convert.ToUnit(PhysicalFiberCharacteristics.FindLengthByIor(defaultPhysicalFiberCharacteristics.Ior, timeOfFlight, physicalFiberCharacteristics.HelixFactor), Kernos.Unit.m, OtdrFormatter.DistanceUnit);
                }

                // Converted so the comparison uses the same unit as the parsed text.
                double convertedMinLength = Kernos.Convert.ToUnit(minLength, Kernos.Unit.m, OtdrFormatter.DistanceUnit);
                length = ValidateMinValue(length, convertedMinLength, ctr.NumberFormat.NumberDecimalDigits, ref cancel);

                // validate the user input
                double convertedMaxLength = Kernos.Convert.ToUnit(maxLength, Kernos.Unit.m, OtdrFormatter.DistanceUnit);
                length = ValidateMaxValue(length, convertedMaxLength, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                // Any exception in the block above lands here and uses the same fallback length as
                // the NaN case.
                cancel = true;
                length = Kernos.Convert.ToUnit(PhysicalFiberCharacteristics.FindLengthByIor(defaultPhysicalFiberCharacteristics.Ior, timeOfFlight, physicalFiberCharacteristics.HelixFactor), Kernos.Unit.m, OtdrFormatter.DistanceUnit);
            }

            // Converted back to metres for UpdateLength, which shows the length, derives the IOR
            // it implies, clamps it and stores it.
            UpdateLength(Kernos.Convert.ToUnit(length, OtdrFormatter.DistanceUnit, Kernos.Unit.m));

            if (cancel)
            {
                // The message shows the metre limits formatted by FormatDistance, not the
                // converted values used in the comparison.
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatDistance(minLength, true), OtdrFormatter.FormatDistance(maxLength, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

        private void textBoxHelixFactor_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyDistances();
        }

        /// <summary>
        /// Unlike IOR and RBS, an invalid helix factor falls back to MinimumHelixFactor rather than
        /// a default value. The accepted value is written to the box first, then
        /// UpdateLengthAndIorByHeleix stores it and adjusts the length or the IOR depending on the
        /// selected mode.
        /// </summary>
        private void textBoxHelixFactor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double helixFactor = double.NaN;
			
            try
            {
                helixFactor = double.Parse(textBoxHelixFactor.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.HelixFactorFormatter);
                System.Globalization.CultureInfo ctr = OtdrFormatter.HelixFactorFormatter as System.Globalization.CultureInfo;

                if (double.IsNaN(helixFactor))
                {
                    cancel = true;
                    helixFactor = PhysicalFiberCharacteristics.MinimumHelixFactor;
                }

                helixFactor = ValidateMinValue(helixFactor, PhysicalFiberCharacteristics.MinimumHelixFactor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                helixFactor = ValidateMaxValue(helixFactor, PhysicalFiberCharacteristics.MaximumHelixFactor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                helixFactor = PhysicalFiberCharacteristics.MinimumHelixFactor;
            }

            textBoxHelixFactor.Text = OtdrFormatter.FormatHelixFactor(helixFactor);

            // The helix factor reaches the characteristics only through this call, and only when
            // one of the two radios is checked.
            UpdateLengthAndIorByHeleix(helixFactor);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatHelixFactor(PhysicalFiberCharacteristics.MinimumHelixFactor, true), OtdrFormatter.FormatHelixFactor(PhysicalFiberCharacteristics.MaximumHelixFactor, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

        /// <summary>
        /// RBS edits mark only the RBS as dirty, not the distances.
        /// </summary>
        private void textBoxRbs_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyRbs();
        }

        /// <summary>
        /// The RBS range and fallback come from the wavelength-dependent values set in
        /// SetConfiguration. The accepted RBS goes straight into the characteristics, since it does
        /// not affect IOR or length.
        /// </summary>
        private void textBoxRbs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double rbs = double.NaN;
            
            try
            {
                rbs = double.Parse(textBoxRbs.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.RbsFormatter);
                System.Globalization.CultureInfo ctr = OtdrFormatter.RbsFormatter as System.Globalization.CultureInfo;

                if (double.IsNaN(rbs))
                {
                    cancel = true;
                    rbs = defaultRbs;
                }

                rbs = ValidateMinValue(rbs, minRbs, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                rbs = ValidateMaxValue(rbs, maxRbs, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                rbs = defaultRbs;
            }
            
            physicalFiberCharacteristics.Rbs = rbs;
            textBoxRbs.Text = OtdrFormatter.FormatRbs(rbs);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatRbs(minRbs, true), OtdrFormatter.FormatRbs(maxRbs, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

        /// <summary>
        /// Each of the three threshold boxes marks the analysis as dirty.
        /// </summary>
        private void textBoxSpliceLoss_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyAnalysis();
        }

        /// <summary>
        /// Same parse, fallback, clamp and write-back pattern as the IOR and RBS handlers. The
        /// limits are EventDetectionThresholds constants and the fallback comes from
        /// defaultEventDetectionThresholds.
        /// </summary>
        private void textBoxSpliceLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double spliceLoss = double.NaN;

            try
            {
                spliceLoss = double.Parse(textBoxSpliceLoss.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.SpliceLossFormatter);
                System.Globalization.CultureInfo ctr = OtdrFormatter.SpliceLossFormatter as System.Globalization.CultureInfo;
                if (double.IsNaN(spliceLoss))
                {
                    cancel = true;
                    spliceLoss = defaultEventDetectionThresholds.SpliceLoss;
                }

                spliceLoss = ValidateMinValue(spliceLoss, EventDetectionThresholds.MinimumSpliceLoss, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                spliceLoss = ValidateMaxValue(spliceLoss, EventDetectionThresholds.MaximumSpliceLoss, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                spliceLoss = defaultEventDetectionThresholds.SpliceLoss;
            }
            
            // Stored even when cancelled, so the working thresholds always hold a value inside the
            // range.
            eventDetectionThresholds.SpliceLoss = spliceLoss;
            textBoxSpliceLoss.Text = OtdrFormatter.FormatSpliceLoss(spliceLoss);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatSpliceLoss(EventDetectionThresholds.MinimumSpliceLoss, true), OtdrFormatter.FormatSpliceLoss(EventDetectionThresholds.MaximumSpliceLoss, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

        private void textBoxReflectance_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyAnalysis();
        }

        /// <summary>
        /// Reflectance follows the splice loss pattern. Its formatter is called with the same false
        /// argument here and in RefreshPage, so the round trip stays consistent.
        /// </summary>
        private void textBoxReflectance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double reflectance = double.NaN;

            try
            {
                reflectance = double.Parse(textBoxReflectance.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.ReflectanceFormatter);
                System.Globalization.CultureInfo ctr = OtdrFormatter.ReflectanceFormatter as System.Globalization.CultureInfo;
                
                if (double.IsNaN(reflectance))
                {
                    cancel = true;
                    reflectance = defaultEventDetectionThresholds.Reflectance;
                }

                reflectance = ValidateMinValue(reflectance, EventDetectionThresholds.MinimumReflectance, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                reflectance = ValidateMaxValue(reflectance, EventDetectionThresholds.MaximumReflectance, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                reflectance = defaultEventDetectionThresholds.Reflectance;
            }
            
            eventDetectionThresholds.Reflectance = reflectance;
            textBoxReflectance.Text = OtdrFormatter.FormatReflectance(reflectance, false);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatReflectance(EventDetectionThresholds.MinimumReflectance, false, true), OtdrFormatter.FormatReflectance(EventDetectionThresholds.MaximumReflectance, false, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

        private void textBoxEndOfFiber_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirtyAnalysis();
        }

        /// <summary>
        /// End-of-fiber threshold follows the same pattern, with its own formatter and limits.
        /// </summary>
        private void textBoxEndOfFiber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            double endOfFiber = double.NaN;

            try
            {
                endOfFiber = double.Parse(textBoxEndOfFiber.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.EndOfFiberFormatter);
                System.Globalization.CultureInfo ctr = OtdrFormatter.EndOfFiberFormatter as System.Globalization.CultureInfo;
                if (double.IsNaN(endOfFiber))
                {
                    cancel = true;
                    endOfFiber = defaultEventDetectionThresholds.EndOfFiber;
                }

                endOfFiber = ValidateMinValue(endOfFiber, EventDetectionThresholds.MinimumEndOfFiber, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                endOfFiber = ValidateMaxValue(endOfFiber, EventDetectionThresholds.MaximumEndOfFiber, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            }
            catch
            {
                cancel = true;
                endOfFiber = defaultEventDetectionThresholds.EndOfFiber;
            }
            
            eventDetectionThresholds.EndOfFiber = endOfFiber;
            textBoxEndOfFiber.Text = OtdrFormatter.FormatEndOfFiber(endOfFiber);

            if (cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatEndOfFiber(EventDetectionThresholds.MinimumEndOfFiber, true), OtdrFormatter.FormatEndOfFiber(EventDetectionThresholds.MaximumEndOfFiber, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            e.Cancel = cancel;
        }

	    #endregion
        
        #region Utilities

        /// <summary>
        /// Rounds to numberOfDecimals with halves moved away from zero. For example, 1.4685 with 3
        /// decimals gives 1468.5 + 0.5 = 1469, floored to 1469, times 0.001 = 1.469. Likewise, -2.5
        /// with 0 decimals gives ceiling(-3.0) = -3. The results are doubles, so tiny binary errors
        /// can remain, which is why the range checks compare with a tolerance.
        /// </summary>
        private static double RoundValue(double value, int numberOfDecimals)
        {
            if (numberOfDecimals < 0) throw new ArgumentOutOfRangeException("numberOfDecimals");
            // A step of 10 to the power minus numberOfDecimals; for 3 decimals this is 0.001.
            double tenToPower = Math.Pow(10, -numberOfDecimals);
            
            if (value >= 0)
                return Math.Floor((value / tenToPower) + 0.5) * tenToPower;
            else
                return Math.Ceiling((value / tenToPower) - 0.5) * tenToPower;
        }

        /// <summary>
        /// Expects metres, as the Unit attribute marks. It shows the length, derives the IOR that
        /// gives this length with the current time of flight and helix factor, clamps that IOR, and
        /// stores and shows it. The local cancel flag is dropped, so clamping here never shows a
        /// message.
        /// </summary>
        private void UpdateLength([Kernos.UnitAttribute(Ralsanex.Kernos.Unit.m)] double length)
        {
            textBoxLength.Text = OtdrFormatter.FormatDistance(length);
            
            double ior = PhysicalFiberCharacteristics.FindIorByLength(length, timeOfFlight, physicalFiberCharacteristics.HelixFactor);

            bool cancel = false;
            System.Globalization.CultureInfo ctr = OtdrFormatter.IorFormatter as System.Globalization.CultureInfo;
            ior = ValidateMinValue(ior, PhysicalFiberCharacteristics.MinimumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            ior = ValidateMaxValue(ior, PhysicalFiberCharacteristics.MaximumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            
            physicalFiberCharacteristics.Ior = ior;
            textBoxIor.Text = OtdrFormatter.FormatIor(ior);
        }

        /// <summary>
        /// Clamps the IOR without a message, stores it, and then shows both the length derived from
        /// it and the IOR itself. RefreshPage and textBoxIor_Validating both end here.
        /// </summary>
        private void UpdateLengthByIor(double ior)
        {
            bool cancel = false;
            System.Globalization.CultureInfo ctr = OtdrFormatter.IorFormatter as System.Globalization.CultureInfo;
            ior = ValidateMinValue(ior, PhysicalFiberCharacteristics.MinimumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            ior = ValidateMaxValue(ior, PhysicalFiberCharacteristics.MaximumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
            
            physicalFiberCharacteristics.Ior = ior;

            textBoxLength.Text = OtdrFormatter.FormatDistance(PhysicalFiberCharacteristics.FindLengthByIor(ior, timeOfFlight, physicalFiberCharacteristics.HelixFactor));
            textBoxIor.Text = OtdrFormatter.FormatIor(ior);
        }

        /// <summary>
        /// In fixed IOR mode the stored IOR is kept, and the length box is recomputed with the new
        /// helix factor. In fixed length mode the current length is computed with the old helix
        /// factor, then the IOR giving that length under the new helix factor is clamped and
        /// stored. If neither radio is checked, nothing is stored.
        /// </summary>
        private void UpdateLengthAndIorByHeleix(double helixFactor)
        {
            if (radioButtonFixedIor.Checked)
            {
                // The limits depend on the helix factor, so they are refreshed right after storing
                // it.
                physicalFiberCharacteristics.HelixFactor = helixFactor;
                UpdateMinMaxForLength();
                textBoxLength.Text = OtdrFormatter.FormatDistance(PhysicalFiberCharacteristics.FindLengthByIor(physicalFiberCharacteristics.Ior, timeOfFlight, physicalFiberCharacteristics.HelixFactor));
            }
            else if (radioButtonFixedLength.Checked)
            {
                // Must run before HelixFactor is assigned below, because it uses the stored, old
                // helix factor to get the length the user fixed.
                double length = PhysicalFiberCharacteristics.FindLengthByIor(physicalFiberCharacteristics.Ior, timeOfFlight, physicalFiberCharacteristics.HelixFactor);
                double ior = PhysicalFiberCharacteristics.FindIorByLength(length, timeOfFlight, helixFactor);

                bool cancel = false;
                System.Globalization.CultureInfo ctr = OtdrFormatter.IorFormatter as System.Globalization.CultureInfo;
                ior = ValidateMinValue(ior, PhysicalFiberCharacteristics.MinimumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                ior = ValidateMaxValue(ior, PhysicalFiberCharacteristics.MaximumIor, ctr.NumberFormat.NumberDecimalDigits, ref cancel);
                
                physicalFiberCharacteristics.Ior = ior;
                physicalFiberCharacteristics.HelixFactor = helixFactor;
                // Limits are recomputed with the new helix factor before the length is checked
                // against them.
                UpdateMinMaxForLength();

                // deal with lengths still exceeding limits. will only occur due to helix changes. we adjust the Ior and length fields approrpiately.
                if (length < minLength)
                {
                    // The length box is only rewritten when the length leaves the new limits. The
                    // IOR box below always shows the stored IOR.
                    length = minLength;
                    textBoxLength.Text = OtdrFormatter.FormatDistance(length);
                }
                if (length > maxLength)
                {
                    length = maxLength;          
                    textBoxLength.Text = OtdrFormatter.FormatDistance(length);
                }

                textBoxIor.Text = OtdrFormatter.FormatIor(physicalFiberCharacteristics.Ior);
            }
        }

        /// <summary>
        /// Converts the IOR range into a length range in metres with the current time of flight and
        /// helix factor. maxLength uses the minimum IOR and minLength the maximum IOR. It must run
        /// again whenever either input changes.
        /// </summary>
        private void UpdateMinMaxForLength()
        {
            maxLength = PhysicalFiberCharacteristics.FindLengthByIor(PhysicalFiberCharacteristics.MinimumIor, timeOfFlight, physicalFiberCharacteristics.HelixFactor);
            minLength = PhysicalFiberCharacteristics.FindLengthByIor(PhysicalFiberCharacteristics.MaximumIor, timeOfFlight, physicalFiberCharacteristics.HelixFactor);
        }

        /// <summary>
        /// Rounds both values to numberOfDigits and treats them as equal when they differ by less
        /// than 10 to the power minus (numberOfDigits + 1). Otherwise a smaller value is raised to
        /// the minimum and cancel is set. With 2 digits and a minimum of 1.40, a value of 1.3999
        /// rounds to 1.40 and passes, while 1.38 returns 1.40 with cancel set. The value returned
        /// is the rounded one even when accepted.
        /// </summary>
        private static double ValidateMinValue(double value, double minValue, int numberOfDigits, ref bool cancel)
        {
            minValue = RoundValue(minValue, numberOfDigits);
            value = RoundValue(value, numberOfDigits);

            // The tolerance is one digit finer than the rounding step; for 2 digits it is 0.001.
            // This absorbs binary error left by RoundValue.
            numberOfDigits += 1;
            double diff = Math.Pow(10, -numberOfDigits);

            if (Math.Abs(minValue - value) < diff)
                return value;

            // cancel is only ever set to true here, so a flag already set by the caller is never
            // cleared.
            if (minValue > value)
            {
                cancel = true;
                return minValue;
            }

            return value;
        }

        /// <summary>
        /// Mirror of ValidateMinValue for the upper limit. With 2 digits and a maximum of 1.50, an
        /// input of 1.52 returns 1.50 and sets cancel, while 1.5001 rounds to 1.50 and passes
        /// unchanged.
        /// </summary>
        private static double ValidateMaxValue(double value, double maxValue, int numberOfDigits, ref bool cancel)
        {
            maxValue = RoundValue(maxValue, numberOfDigits);
            value = RoundValue(value, numberOfDigits);

            numberOfDigits += 1;
            double diff = Math.Pow(10, -numberOfDigits);

            if (Math.Abs(maxValue - value) < diff)
                return value;

            if (maxValue < value)
            {
                cancel = true;
                return maxValue;
            }

            return value;
        }

        #endregion

        #region Generated Code

        /// <summary>
        /// Besides the designer components, removes the presenter registered under
        /// TraceAnalysisSettings from the factory, pairing with the GetPresenter call in
        /// OnCreateView.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
          if (disposing)
          {
            if(components != null)
            {
              components.Dispose();
            }

            // The factory is only assigned in OnCreateView, so a page disposed before its view was
            // created skips this step.
            if (presenterFactory != null)
            {
                presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.TraceAnalysisSettings);
            }
          }

          base.Dispose(disposing);
        }
        
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.radioButtonFixedLength = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.groupBoxPhysicalFiber = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.labelRbsUnit = new System.Windows.Forms.Label();
            this.labelHelixFactorUnit = new System.Windows.Forms.Label();
            this.labelLengthUnit = new System.Windows.Forms.Label();
            this.labelIorTitle = new System.Windows.Forms.Label();
            this.labelLengthTitle = new System.Windows.Forms.Label();
            this.labelRbsTitle = new System.Windows.Forms.Label();
            this.labelHelixFactorTitle = new System.Windows.Forms.Label();
            this.textBoxRbs = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.textBoxHelixFactor = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.textBoxLength = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.textBoxIor = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.radioButtonFixedIor = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.groupBoxEventDetection = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.labelEndOfFiberUnit = new System.Windows.Forms.Label();
            this.labelReflectanceUnit = new System.Windows.Forms.Label();
            this.labelSpliceLossUnit = new System.Windows.Forms.Label();
            this.labelSpliceLossTitle = new System.Windows.Forms.Label();
            this.labelReflectanceTitle = new System.Windows.Forms.Label();
            this.labelEndOfFiberTitle = new System.Windows.Forms.Label();
            this.textBoxEndOfFiber = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.textBoxReflectance = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.textBoxSpliceLoss = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
            this.buttonRevertToDefaultSettings = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.groupBoxPhysicalFiber.SuspendLayout();
            this.groupBoxEventDetection.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonFixedLength
            // 
            this.radioButtonFixedLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.radioButtonFixedLength.Location = new System.Drawing.Point(5, 64);
            this.radioButtonFixedLength.Name = "radioButtonFixedLength";
            this.radioButtonFixedLength.Size = new System.Drawing.Size(195, 20);
            this.radioButtonFixedLength.TabIndex = 3;
            this.radioButtonFixedLength.Text = "!Fixed Length";
            // 
            // groupBoxPhysicalFiber
            // 
            this.groupBoxPhysicalFiber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPhysicalFiber.Controls.Add(this.labelRbsUnit);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelHelixFactorUnit);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelLengthUnit);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelIorTitle);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelLengthTitle);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelRbsTitle);
            this.groupBoxPhysicalFiber.Controls.Add(this.labelHelixFactorTitle);
            this.groupBoxPhysicalFiber.Controls.Add(this.textBoxRbs);
            this.groupBoxPhysicalFiber.Controls.Add(this.textBoxHelixFactor);
            this.groupBoxPhysicalFiber.Controls.Add(this.textBoxLength);
            this.groupBoxPhysicalFiber.Controls.Add(this.textBoxIor);
            this.groupBoxPhysicalFiber.Controls.Add(this.radioButtonFixedIor);
            this.groupBoxPhysicalFiber.Controls.Add(this.radioButtonFixedLength);
            this.groupBoxPhysicalFiber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.groupBoxPhysicalFiber.Location = new System.Drawing.Point(5, 5);
            this.groupBoxPhysicalFiber.Name = "groupBoxPhysicalFiber";
            this.groupBoxPhysicalFiber.Size = new System.Drawing.Size(383, 163);
            this.groupBoxPhysicalFiber.TabIndex = 0;
            this.groupBoxPhysicalFiber.Text = "!Physical Fiber Charracteristics";
            // 
            // labelRbsUnit
            // 
            this.labelRbsUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelRbsUnit.Location = new System.Drawing.Point(354, 139);
            this.labelRbsUnit.Name = "labelRbsUnit";
            this.labelRbsUnit.Size = new System.Drawing.Size(25, 20);
            this.labelRbsUnit.Text = "!dB";
            // 
            // labelHelixFactorUnit
            // 
            this.labelHelixFactorUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelHelixFactorUnit.Location = new System.Drawing.Point(354, 112);
            this.labelHelixFactorUnit.Name = "labelHelixFactorUnit";
            this.labelHelixFactorUnit.Size = new System.Drawing.Size(25, 20);
            this.labelHelixFactorUnit.Text = "!%";
            // 
            // labelLengthUnit
            // 
            this.labelLengthUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelLengthUnit.Location = new System.Drawing.Point(354, 85);
            this.labelLengthUnit.Name = "labelLengthUnit";
            this.labelLengthUnit.Size = new System.Drawing.Size(25, 20);
            this.labelLengthUnit.Text = "!dB";
            // 
            // labelIorTitle
            // 
            this.labelIorTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelIorTitle.Location = new System.Drawing.Point(40, 42);
            this.labelIorTitle.Name = "labelIorTitle";
            this.labelIorTitle.Size = new System.Drawing.Size(160, 20);
            this.labelIorTitle.Text = "!IOR:";
            // 
            // labelLengthTitle
            // 
            this.labelLengthTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelLengthTitle.Location = new System.Drawing.Point(40, 86);
            this.labelLengthTitle.Name = "labelLengthTitle";
            this.labelLengthTitle.Size = new System.Drawing.Size(160, 20);
            this.labelLengthTitle.Text = "!Length:";
            // 
            // labelRbsTitle
            // 
            this.labelRbsTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelRbsTitle.Location = new System.Drawing.Point(4, 138);
            this.labelRbsTitle.Name = "labelRbsTitle";
            this.labelRbsTitle.Size = new System.Drawing.Size(195, 20);
            this.labelRbsTitle.Text = "!RBS:";
            // 
            // labelHelixFactorTitle
            // 
            this.labelHelixFactorTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelHelixFactorTitle.Location = new System.Drawing.Point(4, 111);
            this.labelHelixFactorTitle.Name = "labelHelixFactorTitle";
            this.labelHelixFactorTitle.Size = new System.Drawing.Size(195, 20);
            this.labelHelixFactorTitle.Text = "!Helix Factor:";
            // 
            // textBoxRbs
            // 
            this.textBoxRbs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxRbs.Location = new System.Drawing.Point(248, 137);
            this.textBoxRbs.Name = "textBoxRbs";
            this.textBoxRbs.Size = new System.Drawing.Size(100, 21);
            this.textBoxRbs.TabIndex = 6;
            this.textBoxRbs.TextChanged += new System.EventHandler(this.textBoxRbs_TextChanged);
            this.textBoxRbs.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRbs_Validating);
            // 
            // textBoxHelixFactor
            // 
            this.textBoxHelixFactor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxHelixFactor.Location = new System.Drawing.Point(248, 110);
            this.textBoxHelixFactor.Name = "textBoxHelixFactor";
            this.textBoxHelixFactor.Size = new System.Drawing.Size(100, 21);
            this.textBoxHelixFactor.TabIndex = 5;
            this.textBoxHelixFactor.TextChanged += new System.EventHandler(this.textBoxHelixFactor_TextChanged);
            this.textBoxHelixFactor.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxHelixFactor_Validating);
            // 
            // textBoxLength
            // 
            this.textBoxLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxLength.Location = new System.Drawing.Point(248, 83);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.Size = new System.Drawing.Size(100, 21);
            this.textBoxLength.TabIndex = 4;
            this.textBoxLength.TextChanged += new System.EventHandler(this.textBoxLength_TextChanged);
            this.textBoxLength.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLength_Validating);
            // 
            // textBoxIor
            // 
            this.textBoxIor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxIor.Location = new System.Drawing.Point(248, 39);
            this.textBoxIor.Name = "textBoxIor";
            this.textBoxIor.Size = new System.Drawing.Size(100, 21);
            this.textBoxIor.TabIndex = 2;
            this.textBoxIor.TextChanged += new System.EventHandler(this.textBoxIor_TextChanged);
            this.textBoxIor.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIor_Validating);
            // 
            // radioButtonFixedIor
            // 
            this.radioButtonFixedIor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.radioButtonFixedIor.Location = new System.Drawing.Point(5, 20);
            this.radioButtonFixedIor.Name = "radioButtonFixedIor";
            this.radioButtonFixedIor.Size = new System.Drawing.Size(195, 20);
            this.radioButtonFixedIor.TabIndex = 1;
            this.radioButtonFixedIor.Text = "!Fixed IOR:";
            // 
            // groupBoxEventDetection
            // 
            this.groupBoxEventDetection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEventDetection.Controls.Add(this.labelEndOfFiberUnit);
            this.groupBoxEventDetection.Controls.Add(this.labelReflectanceUnit);
            this.groupBoxEventDetection.Controls.Add(this.labelSpliceLossUnit);
            this.groupBoxEventDetection.Controls.Add(this.labelSpliceLossTitle);
            this.groupBoxEventDetection.Controls.Add(this.labelReflectanceTitle);
            this.groupBoxEventDetection.Controls.Add(this.labelEndOfFiberTitle);
            this.groupBoxEventDetection.Controls.Add(this.textBoxEndOfFiber);
            this.groupBoxEventDetection.Controls.Add(this.textBoxReflectance);
            this.groupBoxEventDetection.Controls.Add(this.textBoxSpliceLoss);
            this.groupBoxEventDetection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.groupBoxEventDetection.Location = new System.Drawing.Point(5, 172);
            this.groupBoxEventDetection.Name = "groupBoxEventDetection";
            this.groupBoxEventDetection.Size = new System.Drawing.Size(383, 100);
            this.groupBoxEventDetection.TabIndex = 7;
            this.groupBoxEventDetection.Text = "!Events Detection Thresholds";
            // 
            // labelEndOfFiberUnit
            // 
            this.labelEndOfFiberUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelEndOfFiberUnit.Location = new System.Drawing.Point(354, 76);
            this.labelEndOfFiberUnit.Name = "labelEndOfFiberUnit";
            this.labelEndOfFiberUnit.Size = new System.Drawing.Size(25, 20);
            this.labelEndOfFiberUnit.Text = "!dB";
            // 
            // labelReflectanceUnit
            // 
            this.labelReflectanceUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelReflectanceUnit.Location = new System.Drawing.Point(354, 49);
            this.labelReflectanceUnit.Name = "labelReflectanceUnit";
            this.labelReflectanceUnit.Size = new System.Drawing.Size(25, 20);
            this.labelReflectanceUnit.Text = "!dB";
            // 
            // labelSpliceLossUnit
            // 
            this.labelSpliceLossUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSpliceLossUnit.Location = new System.Drawing.Point(354, 21);
            this.labelSpliceLossUnit.Name = "labelSpliceLossUnit";
            this.labelSpliceLossUnit.Size = new System.Drawing.Size(25, 20);
            this.labelSpliceLossUnit.Text = "!dB";
            // 
            // labelSpliceLossTitle
            // 
            this.labelSpliceLossTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSpliceLossTitle.Location = new System.Drawing.Point(4, 21);
            this.labelSpliceLossTitle.Name = "labelSpliceLossTitle";
            this.labelSpliceLossTitle.Size = new System.Drawing.Size(237, 20);
            this.labelSpliceLossTitle.Text = "!Splice loss detection threshold:";
            // 
            // labelReflectanceTitle
            // 
            this.labelReflectanceTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelReflectanceTitle.Location = new System.Drawing.Point(4, 48);
            this.labelReflectanceTitle.Name = "labelReflectanceTitle";
            this.labelReflectanceTitle.Size = new System.Drawing.Size(237, 20);
            this.labelReflectanceTitle.Text = "!Reflectance detection threshold:";
            // 
            // labelEndOfFiberTitle
            // 
            this.labelEndOfFiberTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelEndOfFiberTitle.Location = new System.Drawing.Point(4, 75);
            this.labelEndOfFiberTitle.Name = "labelEndOfFiberTitle";
            this.labelEndOfFiberTitle.Size = new System.Drawing.Size(237, 20);
            this.labelEndOfFiberTitle.Text = "!End-of-fiber detection threshold:";
            // 
            // textBoxEndOfFiber
            // 
            this.textBoxEndOfFiber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxEndOfFiber.Location = new System.Drawing.Point(248, 74);
            this.textBoxEndOfFiber.Name = "textBoxEndOfFiber";
            this.textBoxEndOfFiber.Size = new System.Drawing.Size(100, 21);
            this.textBoxEndOfFiber.TabIndex = 10;
            this.textBoxEndOfFiber.TextChanged += new System.EventHandler(this.textBoxEndOfFiber_TextChanged);
            this.textBoxEndOfFiber.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEndOfFiber_Validating);
            // 
            // textBoxReflectance
            // 
            this.textBoxReflectance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxReflectance.Location = new System.Drawing.Point(248, 47);
            this.textBoxReflectance.Name = "textBoxReflectance";
            this.textBoxReflectance.Size = new System.Drawing.Size(100, 21);
            this.textBoxReflectance.TabIndex = 9;
            this.textBoxReflectance.TextChanged += new System.EventHandler(this.textBoxReflectance_TextChanged);
            this.textBoxReflectance.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxReflectance_Validating);
            // 
            // textBoxSpliceLoss
            // 
            this.textBoxSpliceLoss.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxSpliceLoss.Location = new System.Drawing.Point(248, 20);
            this.textBoxSpliceLoss.Name = "textBoxSpliceLoss";
            this.textBoxSpliceLoss.Size = new System.Drawing.Size(100, 21);
            this.textBoxSpliceLoss.TabIndex = 8;
            this.textBoxSpliceLoss.TextChanged += new System.EventHandler(this.textBoxSpliceLoss_TextChanged);
            this.textBoxSpliceLoss.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSpliceLoss_Validating);
            // 
            // buttonRevertToDefaultSettings
            // 
            this.buttonRevertToDefaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRevertToDefaultSettings.BackgroundImage = null;
            this.buttonRevertToDefaultSettings.Location = new System.Drawing.Point(158, 277);
            this.buttonRevertToDefaultSettings.Name = "buttonRevertToDefaultSettings";
            this.buttonRevertToDefaultSettings.Size = new System.Drawing.Size(230, 32);
            this.buttonRevertToDefaultSettings.TabIndex = 11;
            this.buttonRevertToDefaultSettings.Text = "!Revert to Default Settings";
            this.buttonRevertToDefaultSettings.Click += new System.EventHandler(this.buttonRevertToDefaultSettings_Click);
            // 
            // TraceAnalysisSettingsPage
            // 
            this.Controls.Add(this.buttonRevertToDefaultSettings);
            this.Controls.Add(this.groupBoxEventDetection);
            this.Controls.Add(this.groupBoxPhysicalFiber);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Name = "TraceAnalysisSettingsPage";
            this.Size = new System.Drawing.Size(393, 314);
            this.groupBoxPhysicalFiber.ResumeLayout(false);
            this.groupBoxEventDetection.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion // Component Designer generated code

		#endregion
	}
}
