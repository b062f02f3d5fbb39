/*
 * Builds a round-trip-delay page out of designer controls and exposes each control to the rest of
 * the application as a view item. InitializeComponent, run from the constructor, creates all
 * controls inside one group box. OnWrapControlsInViewItems then wraps them through the supplied UI
 * factory into the properties of two view interfaces: one for values and commands, one for caption
 * texts. OnUnwrapControlsFromViewItems sets all of those properties back to null, and Dispose
 * releases the designer component container.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Drawing.Printing;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Every view property has a private setter, so only the wrap and unwrap overrides change it;
    /// it is null before wrapping and after unwrapping.
    /// </summary>
    public class PatternRoundTripDelayPage : ApplicationPage, IPatternRoundTripDelayView, IPatternRoundTripDelayReportView, IApplicationViewContent
    {
        public PatternRoundTripDelayPage()
        {
            // The controls must exist before wrapping, because the wrap step reads the m_ fields
            // this call fills.
            InitializeComponent();
        }

        /// <summary>
        /// Some controls are wrapped twice with different roles: m_ledBtnMeasureDelay serves as a
        /// boolean item and as a text item, and m_btnReset serves as a button item and as a text
        /// item. The value and the caption of one control are therefore reached through separate
        /// properties.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The two touch combo boxes become list items; the labels that show results become
            // plain text items.
            Mode = applicationUIFactory.CreateXComboBoxListViewItem(m_cbMode);
            MeasureDelay = applicationUIFactory.CreateXLedButtonBooleanViewItem(m_ledBtnMeasureDelay);
            Status = applicationUIFactory.CreateXTextViewItem(m_tbStatus);
            Reset = applicationUIFactory.CreateXButtonButtonViewItem(m_btnReset);
            Last = applicationUIFactory.CreateTextViewItem(m_lblLastValue);
            Minimum = applicationUIFactory.CreateTextViewItem(m_lblMinimumValue);
            Maximum = applicationUIFactory.CreateTextViewItem(m_lblMaximumValue);
            Average = applicationUIFactory.CreateTextViewItem(m_lblAverageValue);
            Unit = applicationUIFactory.CreateXComboBoxListViewItem(m_cbUnit);
            Successful = applicationUIFactory.CreateTextViewItem(m_lblSuccessfulValue);
            Failed = applicationUIFactory.CreateTextViewItem(m_lblFailedValue);

            // The group box is wrapped as text, so RtdLabel carries its caption, which is "Round
            // Trip Delay" in the designer.
            RtdLabel = applicationUIFactory.CreateTextViewItem(m_gbRoundTripDelay);
            ModeLabel = applicationUIFactory.CreateTextViewItem(m_lblMode);
            MeasureDelayLabel = applicationUIFactory.CreateTextViewItem(m_ledBtnMeasureDelay);
            StatusLabel = applicationUIFactory.CreateTextViewItem(m_lblStatus);
            ResetLabel = applicationUIFactory.CreateTextViewItem(m_btnReset);
            DelayUnitLabel = applicationUIFactory.CreateTextViewItem(m_lblDelay);
            LastLabel = applicationUIFactory.CreateTextViewItem(m_lblLast);
            MinimumLabel = applicationUIFactory.CreateTextViewItem(m_lblMinimum);
            MaximumLabel = applicationUIFactory.CreateTextViewItem(m_lblMaximum);
            AverageLabel = applicationUIFactory.CreateTextViewItem(m_lblAverage);
            UnitLabel = applicationUIFactory.CreateTextViewItem(m_lblUnit);
            CountLabel = applicationUIFactory.CreateTextViewItem(m_lblCount);
            SuccessfulLabel = applicationUIFactory.CreateTextViewItem(m_lblSuccessful);
            FailedLabel = applicationUIFactory.CreateTextViewItem(m_lblFailed);
        }

        /// <summary>
        /// This must null exactly the properties set during wrapping. A property added there but
        /// not cleared here keeps its wrapper referenced after unwrapping.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            Mode = null;
            MeasureDelay = null;
            Status = null;
            Reset = null;
            Last = null;
            Minimum = null;
            Maximum = null;
            Average = null;
            Unit = null;
            Successful = null;
            Failed = null;

            RtdLabel = null;
            ModeLabel = null;
            MeasureDelayLabel = null;
            StatusLabel = null;
            ResetLabel = null;
            DelayUnitLabel = null;
            LastLabel = null;
            MinimumLabel = null;
            MaximumLabel = null;
            AverageLabel = null;
            UnitLabel = null;
            CountLabel = null;
            SuccessfulLabel = null;
            FailedLabel = null;
        }

        #region IPatternRoundTripDelayView Members

        public IListViewItem Mode { get; private set; }
        public IBooleanViewItem MeasureDelay { get; private set; }
        public ITextViewItem Status { get; private set; }
        public IButtonViewItem Reset { get; private set; }
        public ITextViewItem Last { get; private set; }
        public ITextViewItem Minimum { get; private set; }
        public ITextViewItem Maximum { get; private set; }
        public ITextViewItem Average { get; private set; }
        public IListViewItem Unit { get; private set; }
        public ITextViewItem Successful { get; private set; }
        public ITextViewItem Failed { get; private set; }

        #endregion

        #region IPatternRoundTripDelayReportView Members

        public ITextViewItem RtdLabel { get; private set; }
        public ITextViewItem ModeLabel { get; private set; }
        public ITextViewItem MeasureDelayLabel { get; private set; }
        public ITextViewItem StatusLabel { get; private set; }
        public ITextViewItem ResetLabel { get; private set; }
        public ITextViewItem DelayUnitLabel { get; private set; }
        public ITextViewItem LastLabel { get; private set; }
        public ITextViewItem MinimumLabel { get; private set; }
        public ITextViewItem MaximumLabel { get; private set; }
        public ITextViewItem AverageLabel { get; private set; }
        public ITextViewItem UnitLabel { get; private set; }
        public ITextViewItem CountLabel { get; private set; }
        public ITextViewItem SuccessfulLabel { get; private set; }
        public ITextViewItem FailedLabel { get; private set; }

        #endregion

        // overridden Dispose methode for cleanup code
        // called when the pattern page container will be closed
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose when it exists; the base class
            // is disposed in every case.
            if (disposing && (components != null))
            {
                // release resources (dispose controls and components)
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region auto generated code

        // Designer variables
        private System.ComponentModel.IContainer components;
        private XGroupBox m_gbRoundTripDelay;
        private XLabel m_lblStatus;
        private XLabel m_lblDelay;
        private XLabel m_lblMode;
        /// <summary>
        /// The status box is read-only for the user, but its view item can still set its text.
        /// </summary>
        private XTextBox m_tbStatus;
        private XLabel m_lblAverageValue;
        private XLabel m_lblMaximumValue;
        private XLabel m_lblMinimumValue;
        private XLabel m_lblLastValue;
        private XLabel m_lblAverage;
        private XLabel m_lblMaximum;
        private XLabel m_lblMinimum;
        private XLabel m_lblLast;
        private XLabel m_lblUnit;
        /// <summary>
        /// LedAutoOnOff is set, and the control is exposed as a boolean item through MeasureDelay.
        /// </summary>
        private XLedButton m_ledBtnMeasureDelay;
        private XButton m_btnReset;
        private XLabel m_lblCount;
        private XLabel m_lblFailedValue;
        private XLabel m_lblSuccessfulValue;
        private XLabel m_lblFailed;
        private XLabel m_lblSuccessful;
        /// <summary>
        /// Both combo boxes use DropDownList style, so only listed entries can be chosen;
        /// InitializeComponent adds no entries to either.
        /// </summary>
        private XTouchComboBox m_cbMode;
        private XTouchComboBox m_cbUnit;

        /// <summary>
        /// Layout is suspended while the group box and the page receive their children and resumed
        /// at the end. Header labels sit at y=80 with their values at y=103, and the columns start
        /// at x=88, 207, 326 and 445. Each cell is 118 wide, so the first ends at 88+118=206 and
        /// the next begins at 207, leaving a one-pixel gap. The Successful and Failed counts repeat
        /// this header-over-value layout at y=143 and y=166.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbRoundTripDelay = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblStatus = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDelay = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbStatus = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblAverageValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMaximumValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMinimumValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLastValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAverage = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMaximum = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMinimum = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLast = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ledBtnMeasureDelay = new Ralsanex.Kernos.Windows.Controls.XLedButton();
            this.m_btnReset = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblCount = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFailedValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSuccessfulValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFailed = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSuccessful = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbUnit = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbRoundTripDelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbRoundTripDelay
            // 
            this.m_gbRoundTripDelay.AvsRegistrationName = null;
            this.m_gbRoundTripDelay.Controls.Add(this.m_cbUnit);
            this.m_gbRoundTripDelay.Controls.Add(this.m_cbMode);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblCount);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblFailedValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblSuccessfulValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblFailed);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblSuccessful);
            this.m_gbRoundTripDelay.Controls.Add(this.m_btnReset);
            this.m_gbRoundTripDelay.Controls.Add(this.m_ledBtnMeasureDelay);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblUnit);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblStatus);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblDelay);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblMode);
            this.m_gbRoundTripDelay.Controls.Add(this.m_tbStatus);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblAverageValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblMaximumValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblMinimumValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblLastValue);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblAverage);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblMaximum);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblMinimum);
            this.m_gbRoundTripDelay.Controls.Add(this.m_lblLast);
            this.m_gbRoundTripDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbRoundTripDelay.Location = new System.Drawing.Point(5, 5);
            this.m_gbRoundTripDelay.Name = "m_gbRoundTripDelay";
            this.m_gbRoundTripDelay.Size = new System.Drawing.Size(658, 200);
            this.m_gbRoundTripDelay.TabIndex = 5;
            this.m_gbRoundTripDelay.TabStop = false;
            this.m_gbRoundTripDelay.Text = "Round Trip Delay";
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AvsRegistrationName = "m_lblStatus";
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStatus.Location = new System.Drawing.Point(392, 32);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(50, 22);
            this.m_lblStatus.TabIndex = 43;
            this.m_lblStatus.Text = "Status";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDelay
            // 
            this.m_lblDelay.AvsRegistrationName = "m_lblDelay";
            this.m_lblDelay.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblDelay.Location = new System.Drawing.Point(9, 103);
            this.m_lblDelay.Name = "m_lblDelay";
            this.m_lblDelay.Size = new System.Drawing.Size(78, 22);
            this.m_lblDelay.TabIndex = 42;
            this.m_lblDelay.Text = "Delay (\'unit\')";
            this.m_lblDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = "m_lblMode";
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMode.Location = new System.Drawing.Point(9, 32);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(53, 22);
            this.m_lblMode.TabIndex = 30;
            this.m_lblMode.Text = "Mode";
            this.m_lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbStatus
            // 
            this.m_tbStatus.AvsRegistrationName = "m_tbStatus";
            this.m_tbStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbStatus.Location = new System.Drawing.Point(445, 32);
            this.m_tbStatus.Name = "m_tbStatus";
            this.m_tbStatus.ReadOnly = true;
            this.m_tbStatus.Size = new System.Drawing.Size(118, 22);
            this.m_tbStatus.TabIndex = 41;
            this.m_tbStatus.TextInputManager = null;
            // 
            // m_lblAverageValue
            // 
            this.m_lblAverageValue.AvsRegistrationName = "m_lblAverageValue";
            this.m_lblAverageValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblAverageValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAverageValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblAverageValue.Location = new System.Drawing.Point(445, 103);
            this.m_lblAverageValue.Name = "m_lblAverageValue";
            this.m_lblAverageValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblAverageValue.TabIndex = 38;
            this.m_lblAverageValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaximumValue
            // 
            this.m_lblMaximumValue.AvsRegistrationName = "m_lblMaximumValue";
            this.m_lblMaximumValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMaximumValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMaximumValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaximumValue.Location = new System.Drawing.Point(326, 103);
            this.m_lblMaximumValue.Name = "m_lblMaximumValue";
            this.m_lblMaximumValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblMaximumValue.TabIndex = 37;
            this.m_lblMaximumValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMinimumValue
            // 
            this.m_lblMinimumValue.AvsRegistrationName = "m_lblMinimumValue";
            this.m_lblMinimumValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMinimumValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMinimumValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblMinimumValue.Location = new System.Drawing.Point(207, 103);
            this.m_lblMinimumValue.Name = "m_lblMinimumValue";
            this.m_lblMinimumValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblMinimumValue.TabIndex = 36;
            this.m_lblMinimumValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLastValue
            // 
            this.m_lblLastValue.AvsRegistrationName = "m_lblLastValue";
            this.m_lblLastValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblLastValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLastValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblLastValue.Location = new System.Drawing.Point(88, 103);
            this.m_lblLastValue.Name = "m_lblLastValue";
            this.m_lblLastValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblLastValue.TabIndex = 35;
            this.m_lblLastValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.AvsRegistrationName = "m_lblAverage";
            this.m_lblAverage.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblAverage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAverage.ForeColor = System.Drawing.Color.White;
            this.m_lblAverage.Location = new System.Drawing.Point(445, 80);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(118, 22);
            this.m_lblAverage.TabIndex = 32;
            this.m_lblAverage.Text = "Average";
            this.m_lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaximum
            // 
            this.m_lblMaximum.AvsRegistrationName = "m_lblMaximum";
            this.m_lblMaximum.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblMaximum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMaximum.ForeColor = System.Drawing.Color.White;
            this.m_lblMaximum.Location = new System.Drawing.Point(326, 80);
            this.m_lblMaximum.Name = "m_lblMaximum";
            this.m_lblMaximum.Size = new System.Drawing.Size(118, 22);
            this.m_lblMaximum.TabIndex = 31;
            this.m_lblMaximum.Text = "Maximum";
            this.m_lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMinimum
            // 
            this.m_lblMinimum.AvsRegistrationName = "m_lblMinimum";
            this.m_lblMinimum.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblMinimum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMinimum.ForeColor = System.Drawing.Color.White;
            this.m_lblMinimum.Location = new System.Drawing.Point(207, 80);
            this.m_lblMinimum.Name = "m_lblMinimum";
            this.m_lblMinimum.Size = new System.Drawing.Size(118, 22);
            this.m_lblMinimum.TabIndex = 30;
            this.m_lblMinimum.Text = "Minimum";
            this.m_lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLast
            // 
            this.m_lblLast.AvsRegistrationName = "m_lblLast";
            this.m_lblLast.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblLast.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLast.ForeColor = System.Drawing.Color.White;
            this.m_lblLast.Location = new System.Drawing.Point(88, 80);
            this.m_lblLast.Name = "m_lblLast";
            this.m_lblLast.Size = new System.Drawing.Size(118, 22);
            this.m_lblLast.TabIndex = 29;
            this.m_lblLast.Text = "Last";
            this.m_lblLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblUnit
            // 
            this.m_lblUnit.AvsRegistrationName = "m_lblUnit";
            this.m_lblUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblUnit.Location = new System.Drawing.Point(583, 78);
            this.m_lblUnit.Name = "m_lblUnit";
            this.m_lblUnit.Size = new System.Drawing.Size(53, 22);
            this.m_lblUnit.TabIndex = 44;
            this.m_lblUnit.Text = "Unit";
            this.m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_ledBtnMeasureDelay
            // 
            this.m_ledBtnMeasureDelay.AvsRegistrationName = "m_ledBtnMeasureDelay";
            this.m_ledBtnMeasureDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ledBtnMeasureDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_ledBtnMeasureDelay.LedAutoOnOff = true;
            this.m_ledBtnMeasureDelay.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_ledBtnMeasureDelay.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_ledBtnMeasureDelay.LedSize = new System.Drawing.Size(14, 14);
            this.m_ledBtnMeasureDelay.Location = new System.Drawing.Point(224, 26);
            this.m_ledBtnMeasureDelay.Name = "m_ledBtnMeasureDelay";
            this.m_ledBtnMeasureDelay.RepeatKeyboardClick = false;
            this.m_ledBtnMeasureDelay.RepeatMouseClick = false;
            this.m_ledBtnMeasureDelay.Size = new System.Drawing.Size(150, 32);
            this.m_ledBtnMeasureDelay.TabIndex = 46;
            this.m_ledBtnMeasureDelay.Text = "Measure Delay";
            this.m_ledBtnMeasureDelay.UseVisualStyleBackColor = true;
            // 
            // m_btnReset
            // 
            this.m_btnReset.AvsRegistrationName = "m_btnReset";
            this.m_btnReset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnReset.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnReset.Location = new System.Drawing.Point(576, 26);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.RepeatKeyboardClick = false;
            this.m_btnReset.RepeatMouseClick = false;
            this.m_btnReset.Size = new System.Drawing.Size(76, 32);
            this.m_btnReset.TabIndex = 48;
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.UseVisualStyleBackColor = true;
            // 
            // m_lblCount
            // 
            this.m_lblCount.AvsRegistrationName = "m_lblCount";
            this.m_lblCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCount.Location = new System.Drawing.Point(9, 166);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new System.Drawing.Size(78, 22);
            this.m_lblCount.TabIndex = 53;
            this.m_lblCount.Text = "Count";
            this.m_lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblFailedValue
            // 
            this.m_lblFailedValue.AvsRegistrationName = "m_lblFailedValue";
            this.m_lblFailedValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblFailedValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFailedValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblFailedValue.Location = new System.Drawing.Point(207, 166);
            this.m_lblFailedValue.Name = "m_lblFailedValue";
            this.m_lblFailedValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblFailedValue.TabIndex = 52;
            this.m_lblFailedValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSuccessfulValue
            // 
            this.m_lblSuccessfulValue.AvsRegistrationName = "m_lblSuccessfulValue";
            this.m_lblSuccessfulValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblSuccessfulValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSuccessfulValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblSuccessfulValue.Location = new System.Drawing.Point(88, 166);
            this.m_lblSuccessfulValue.Name = "m_lblSuccessfulValue";
            this.m_lblSuccessfulValue.Size = new System.Drawing.Size(118, 22);
            this.m_lblSuccessfulValue.TabIndex = 51;
            this.m_lblSuccessfulValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFailed
            // 
            this.m_lblFailed.AvsRegistrationName = "m_lblFailed";
            this.m_lblFailed.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblFailed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFailed.ForeColor = System.Drawing.Color.White;
            this.m_lblFailed.Location = new System.Drawing.Point(207, 143);
            this.m_lblFailed.Name = "m_lblFailed";
            this.m_lblFailed.Size = new System.Drawing.Size(118, 22);
            this.m_lblFailed.TabIndex = 50;
            this.m_lblFailed.Text = "Failed";
            this.m_lblFailed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSuccessful
            // 
            this.m_lblSuccessful.AvsRegistrationName = "m_lblSuccessful";
            this.m_lblSuccessful.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblSuccessful.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSuccessful.ForeColor = System.Drawing.Color.White;
            this.m_lblSuccessful.Location = new System.Drawing.Point(88, 143);
            this.m_lblSuccessful.Name = "m_lblSuccessful";
            this.m_lblSuccessful.Size = new System.Drawing.Size(118, 22);
            this.m_lblSuccessful.TabIndex = 49;
            this.m_lblSuccessful.Text = "Successful";
            this.m_lblSuccessful.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cbMode
            // 
            this.m_cbMode.AvsRegistrationName = "m_cbMode";
            this.m_cbMode.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbMode.DropDownHeight = 243;
            this.m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbMode.FormattingEnabled = true;
            this.m_cbMode.Location = new System.Drawing.Point(88, 32);
            this.m_cbMode.Name = "m_cbMode";
            this.m_cbMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbMode.Size = new System.Drawing.Size(118, 23);
            this.m_cbMode.TabIndex = 36;
            // 
            // m_cbUnit
            // 
            this.m_cbUnit.AvsRegistrationName = "m_cbUnit";
            this.m_cbUnit.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbUnit.DropDownHeight = 243;
            this.m_cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbUnit.FormattingEnabled = true;
            this.m_cbUnit.Location = new System.Drawing.Point(576, 102);
            this.m_cbUnit.Name = "m_cbUnit";
            this.m_cbUnit.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbUnit.Size = new System.Drawing.Size(76, 23);
            this.m_cbUnit.TabIndex = 54;
            // 
            // PatternRoundTripDelayPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbRoundTripDelay);
            this.Name = "PatternRoundTripDelayPage";
            this.Size = new System.Drawing.Size(666, 411);
            this.m_gbRoundTripDelay.ResumeLayout(false);
            this.m_gbRoundTripDelay.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
