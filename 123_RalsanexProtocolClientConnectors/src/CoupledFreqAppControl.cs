/*
 * A WinForms control that shows TX and RX frequency and offset fields inside one group box, shaped
 * by a transmission direction fixed at construction. The constructor builds the designer controls,
 * swaps in localized captions, then hides and moves rows for the chosen direction and sizes itself
 * to the group. When the base class requests wrapping, only the active direction's controls become
 * view items from the supplied factory. The ICoupledFrequencyView properties return those items,
 * or null for the inactive direction, before wrapping and after unwrapping.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System.ComponentModel;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Connectors.Properties;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    /// <summary>
    /// App control for displaying coupled frequency 
    /// </summary>
    public class CoupledFreqAppControl : ApplicationControl, ICoupledFrequencyView
    {
        /// <summary>
        /// Set once in the constructor; it decides which rows are shown, how the group is laid out
        /// and which controls get wrapped. The parameterless constructor uses Both.
        /// </summary>
        private readonly TransmissionDirection m_transmissionDirection;
        private IBooleanViewItem m_frequencyOffsetStatusViewItem;
        private ITextViewItem m_frequencyRxViewItem;
        private ITextViewItem m_frequencyTxViewItem;
        private ITextViewItem m_frequencyOffsetRxViewItem;
        private IIncrementalTextViewItem m_frequencyOffsetTxViewItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoupledFreqAppControl"/> class.
        /// </summary>
        public CoupledFreqAppControl() : this(TransmissionDirection.Both)
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoupledFreqAppControl"/> class.
        /// </summary>
        /// <param name="transmissionDirection">Transmission direction</param>
        public CoupledFreqAppControl(TransmissionDirection transmissionDirection)
        {            
            // Must run first, because LoadStrings and UpdateLayout dereference the controls
            // created here.
            InitializeComponent();
            // The frequency group, scaled with its font, stays whole: the control grows to it.
            AutoSize = true;
            // Assigned before UpdateLayout, which reads it to choose the layout branch.
            m_transmissionDirection = transmissionDirection;
            // Overwrites the designer's fixed captions such as "TX" and "(ppm)" with resource
            // strings.
            this.LoadStrings();
            this.UpdateLayout();
        }

        /// <summary>
        /// Handles wrap controls in ViewItems functionality
        /// </summary>
        /// <param name="applicationUIFactory">Factory for prepopulated view items</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Tx and Both wrap the TX checkbox, frequency box and incremental offset box. Rx skips
            // them, so the three TX properties stay null.
            if (m_transmissionDirection != TransmissionDirection.Rx) 
            {
                m_frequencyOffsetStatusViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkFreqOffsetTx);
                m_frequencyTxViewItem = applicationUIFactory.CreateXTextViewItem(m_txtFrequencyTx);
                m_frequencyOffsetTxViewItem = applicationUIFactory.CreateIncrementalTextViewItem(m_txtIncOffsetTx);
            }

            // Rx and Both wrap the RX frequency and offset boxes. Tx leaves FrequencyRx and
            // FrequencyOffsetRx null.
            if (m_transmissionDirection != TransmissionDirection.Tx) 
            {
                m_frequencyRxViewItem = applicationUIFactory.CreateXTextViewItem(m_txtFrequencyRx);
                m_frequencyOffsetRxViewItem = applicationUIFactory.CreateXTextViewItem(m_txtOffsetRx);
            }
        }

        /// <summary>
        /// Handles unwrap controls from view items
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Uses the same conditions as wrapping, so only items that were created are cleared.
            // After this the properties return null until the next wrap.
            if (m_transmissionDirection != TransmissionDirection.Rx)
            {
                m_frequencyOffsetStatusViewItem = null;
                m_frequencyTxViewItem = null;
                m_frequencyOffsetTxViewItem = null;
            }
            if (m_transmissionDirection != TransmissionDirection.Tx)
            {
                m_frequencyRxViewItem = null;
                m_frequencyOffsetRxViewItem = null;
            }
        }

        /// <summary>
        /// Gets frequency RX offset item
        /// </summary>
        public ITextViewItem FrequencyOffsetRx
        {
            get
            {
                // Null when the direction is Tx, or when controls are not wrapped.
                return m_frequencyOffsetRxViewItem;
            }
        }

        /// <summary>
        /// Gets frequency RX item
        /// </summary>
        public ITextViewItem FrequencyRx
        {
            get
            {
                return m_frequencyRxViewItem;
            }
        }

        /// <summary>
        /// Gets frequency TX item
        /// </summary> 
        public ITextViewItem FrequencyTx
        {
            get
            {
                // Null when the direction is Rx, or when controls are not wrapped.
                return m_frequencyTxViewItem;
            }
        }

        /// <summary>
        /// Gets frequency offset item
        /// </summary>
        public IBooleanViewItem FreqOffsetStatus
        {
            get
            {
                return m_frequencyOffsetStatusViewItem;
            }
        }

        /// <summary>
        /// Gets frequency incremental text view item
        /// </summary>
        public IIncrementalTextViewItem FrequencyOffsetTx
        {
            get
            {
                // Returns the incremental item for the TX offset box. Null in Rx mode.
                return m_frequencyOffsetTxViewItem;
            }
        }

        /// <summary>
        /// Loads control strings
        /// </summary>
        private void LoadStrings()
        {
            m_grbFrequency.Text = LanguageResources.FrequencyCaption;
            m_lblTx.Text = LanguageResources.TxCaption;
            m_lblRx.Text = LanguageResources.RxCaption;
            m_lblOffsetTx.Text = LanguageResources.OffsetCaption;
            m_lblOffsetRx.Text = LanguageResources.OffsetCaption;
            // Wraps the resource unit caption in parentheses, matching the designer's "(ppm)"
            // form. The TX unit label below gets the same text.
            m_lblRxOffsetUnit.Text = "(" + LanguageResources.Unit_PpmCaption + ")";
            m_lblTxOffsetUnit.Text = "(" + LanguageResources.Unit_PpmCaption + ")";
        }

        /// <summary>
        /// Updates control layout depending on TransmissionDirection
        /// </summary>
        private void UpdateLayout()
        {
            // The TX row already sits at the top, so hiding the RX row and shrinking the group to
            // a single-row height of 45 is enough.
            if (m_transmissionDirection == TransmissionDirection.Tx)
            {
                m_lblRx.Visible = false;
                m_lblOffsetRx.Visible = false;
                m_lblRxOffsetUnit.Visible = false;
                m_txtFrequencyRx.Visible = false;
                m_txtOffsetRx.Visible = false;

                m_grbFrequency.Height = 45;
            }
            else if (m_transmissionDirection == TransmissionDirection.Rx)
            {
                m_lblTx.Visible = false;
                m_lblOffsetTx.Visible = false;
                m_lblTxOffsetUnit.Visible = false;
                m_chkFreqOffsetTx.Visible = false;
                m_txtFrequencyTx.Visible = false;
                m_txtIncOffsetTx.Visible = false;

                // Moves the RX row up into the TX row's slot: labels to 19, text boxes to 16, the
                // designer's TX coordinates. The 45-high group then holds it without a gap.
                m_lblRx.Top = 19;
                m_lblRxUnit.Top = 19;
                m_lblOffsetRx.Top = 19;
                m_lblRxOffsetUnit.Top = 19;
                m_txtFrequencyRx.Top = 16;
                m_txtOffsetRx.Top = 16;
                m_grbFrequency.Height = 45;
            }
            else
            {
                // Both rows are visible, so the group keeps the designer's two-row height of 72.
                m_grbFrequency.Height = 72;
            }
            // The control follows the group: 45 gives 50 and 72 gives 77. With the group at y = 3,
            // this leaves 2 pixels below it.
            this.Height = m_grbFrequency.Height + 5;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing && (m_components != null))
            {
                m_components.Dispose();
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
            this.m_lblTx = new XLabel();
            this.m_lblRx = new XLabel();
            this.m_lblUnitTx = new XLabel();
            this.m_lblRxUnit = new XLabel();
            this.m_grbFrequency = new XGroupBox();
            this.m_txtOffsetRx = new XTextBox();
            this.m_txtFrequencyRx = new XTextBox();
            this.m_txtFrequencyTx = new XTextBox();
            this.m_lblTxOffsetUnit = new XLabel();
            this.m_chkFreqOffsetTx = new XCheckBox();
            this.m_txtIncOffsetTx = new IncrementalTextBox();
            this.m_lblRxOffsetUnit = new XLabel();
            this.m_lblOffsetRx = new XLabel();
            this.m_lblOffsetTx = new XLabel();
            this.m_grbFrequency.SuspendLayout();
            this.SuspendLayout();
            //
            // m_lblTx
            // 
            this.m_lblTx.AvsRegistrationName = "m_lblTx";
            this.m_lblTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTx.Location = new System.Drawing.Point(10, 19);
            this.m_lblTx.Name = "m_lblTx";
            this.m_lblTx.Size = new System.Drawing.Size(25, 24);
            this.m_lblTx.TabIndex = 0;
            this.m_lblTx.Text = "TX";
            //
            // m_lblRx
            // 
            this.m_lblRx.AvsRegistrationName = "m_lblRx";
            this.m_lblRx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblRx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRx.Location = new System.Drawing.Point(10, 46);
            this.m_lblRx.Name = "m_lblRx";
            this.m_lblRx.Size = new System.Drawing.Size(25, 24);
            this.m_lblRx.TabIndex = 1;
            this.m_lblRx.Text = "RX";
            //
            // m_lblUnitTx
            // 
            this.m_lblUnitTx.AvsRegistrationName = "m_lblUnitTx";
            this.m_lblUnitTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblUnitTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblUnitTx.Location = new System.Drawing.Point(29, 19);
            this.m_lblUnitTx.Name = "m_lblUnitTx";
            this.m_lblUnitTx.Size = new System.Drawing.Size(47, 24);
            this.m_lblUnitTx.TabIndex = 4;
            this.m_lblUnitTx.Text = "(MHz)";
            //
            // m_lblRxUnit
            // 
            this.m_lblRxUnit.AvsRegistrationName = "m_lblRxUnit";
            this.m_lblRxUnit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblRxUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxUnit.Location = new System.Drawing.Point(29, 46);
            this.m_lblRxUnit.Name = "m_lblRxUnit";
            this.m_lblRxUnit.Size = new System.Drawing.Size(47, 24);
            this.m_lblRxUnit.TabIndex = 5;
            this.m_lblRxUnit.Text = "(MHz)";
            //
            // m_grbFrequency
            // 
            this.m_grbFrequency.AvsRegistrationName = "m_grbFrequency";
            this.m_grbFrequency.Controls.Add(this.m_txtOffsetRx);
            this.m_grbFrequency.Controls.Add(this.m_txtFrequencyRx);
            this.m_grbFrequency.Controls.Add(this.m_txtFrequencyTx);
            this.m_grbFrequency.Controls.Add(this.m_lblTxOffsetUnit);
            this.m_grbFrequency.Controls.Add(this.m_chkFreqOffsetTx);
            this.m_grbFrequency.Controls.Add(this.m_txtIncOffsetTx);
            this.m_grbFrequency.Controls.Add(this.m_lblRxOffsetUnit);
            this.m_grbFrequency.Controls.Add(this.m_lblOffsetRx);
            this.m_grbFrequency.Controls.Add(this.m_lblOffsetTx);
            this.m_grbFrequency.Controls.Add(this.m_lblRxUnit);
            this.m_grbFrequency.Controls.Add(this.m_lblUnitTx);
            this.m_grbFrequency.Controls.Add(this.m_lblRx);
            this.m_grbFrequency.Controls.Add(this.m_lblTx);
            this.m_grbFrequency.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbFrequency.Location = new System.Drawing.Point(3, 3);
            this.m_grbFrequency.Name = "m_grbFrequency";
            this.m_grbFrequency.Size = new System.Drawing.Size(381, 72);
            this.m_grbFrequency.TabIndex = 6;
            this.m_grbFrequency.TabStop = false;
            this.m_grbFrequency.Text = "Frequency";
            //
            // m_txtOffsetRx
            // 
            this.m_txtOffsetRx.AvsRegistrationName = "m_txtOffsetRx";
            this.m_txtOffsetRx.Enabled = false;
            this.m_txtOffsetRx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtOffsetRx.Location = new System.Drawing.Point(284, 43);
            this.m_txtOffsetRx.Name = "m_txtOffsetRx";
            this.m_txtOffsetRx.Size = new System.Drawing.Size(90, 22);
            this.m_txtOffsetRx.TabIndex = 15;
            this.m_txtOffsetRx.Text = "0";
            this.m_txtOffsetRx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtOffsetRx.TextInputManager = null;
            //
            // m_txtFrequencyRx
            // 
            this.m_txtFrequencyRx.AvsRegistrationName = "m_txtFrequencyRx";
            this.m_txtFrequencyRx.Enabled = false;
            this.m_txtFrequencyRx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtFrequencyRx.Location = new System.Drawing.Point(66, 43);
            this.m_txtFrequencyRx.Name = "m_txtFrequencyRx";
            this.m_txtFrequencyRx.Size = new System.Drawing.Size(106, 22);
            this.m_txtFrequencyRx.TabIndex = 14;
            this.m_txtFrequencyRx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFrequencyRx.TextInputManager = null;
            //
            // m_txtFrequencyTx
            // 
            this.m_txtFrequencyTx.AvsRegistrationName = "m_txtFrequencyTx";
            this.m_txtFrequencyTx.Enabled = false;
            this.m_txtFrequencyTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtFrequencyTx.Location = new System.Drawing.Point(66, 16);
            this.m_txtFrequencyTx.Name = "m_txtFrequencyTx";
            this.m_txtFrequencyTx.Size = new System.Drawing.Size(106, 22);
            this.m_txtFrequencyTx.TabIndex = 13;
            this.m_txtFrequencyTx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFrequencyTx.TextInputManager = null;
            //
            // m_lblTxOffsetUnit
            // 
            this.m_lblTxOffsetUnit.AvsRegistrationName = "m_lblTxOffsetUnit";
            this.m_lblTxOffsetUnit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblTxOffsetUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxOffsetUnit.Location = new System.Drawing.Point(240, 19);
            this.m_lblTxOffsetUnit.Name = "m_lblTxOffsetUnit";
            this.m_lblTxOffsetUnit.Size = new System.Drawing.Size(41, 19);
            this.m_lblTxOffsetUnit.TabIndex = 12;
            this.m_lblTxOffsetUnit.Text = "(ppm)";
            //
            // m_chkFreqOffsetTx
            // 
            this.m_chkFreqOffsetTx.AvsRegistrationName = "m_chkFreqOffsetTx";
            this.m_chkFreqOffsetTx.Checked = true;
            this.m_chkFreqOffsetTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkFreqOffsetTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_chkFreqOffsetTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkFreqOffsetTx.Location = new System.Drawing.Point(178, 16);
            this.m_chkFreqOffsetTx.Name = "m_chkFreqOffsetTx";
            this.m_chkFreqOffsetTx.PaintSelection = false;
            this.m_chkFreqOffsetTx.Size = new System.Drawing.Size(21, 24);
            this.m_chkFreqOffsetTx.TabIndex = 11;
            this.m_chkFreqOffsetTx.TabStop = false;
            this.m_chkFreqOffsetTx.UseVisualStyleBackColor = false;
            //
            // m_txtIncOffsetTx
            // 
            this.m_txtIncOffsetTx.AutoSize = true;
            this.m_txtIncOffsetTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtIncOffsetTx.Location = new System.Drawing.Point(284, 12);
            this.m_txtIncOffsetTx.MaximumSize = new System.Drawing.Size(2000, 26);
            this.m_txtIncOffsetTx.MinimumSize = new System.Drawing.Size(60, 22);
            this.m_txtIncOffsetTx.Name = "m_txtIncOffsetTx";
            this.m_txtIncOffsetTx.Size = new System.Drawing.Size(90, 26);
            this.m_txtIncOffsetTx.TabIndex = 10;
            //
            // m_lblRxOffsetUnit
            // 
            this.m_lblRxOffsetUnit.AvsRegistrationName = "m_lblRxOffsetUnit";
            this.m_lblRxOffsetUnit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblRxOffsetUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxOffsetUnit.Location = new System.Drawing.Point(240, 45);
            this.m_lblRxOffsetUnit.Name = "m_lblRxOffsetUnit";
            this.m_lblRxOffsetUnit.Size = new System.Drawing.Size(46, 24);
            this.m_lblRxOffsetUnit.TabIndex = 9;
            this.m_lblRxOffsetUnit.Text = "(ppm)";
            //
            // m_lblOffsetRx
            // 
            this.m_lblOffsetRx.AvsRegistrationName = "m_lblOffsetRx";
            this.m_lblOffsetRx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblOffsetRx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblOffsetRx.Location = new System.Drawing.Point(202, 46);
            this.m_lblOffsetRx.Name = "m_lblOffsetRx";
            this.m_lblOffsetRx.Size = new System.Drawing.Size(45, 24);
            this.m_lblOffsetRx.TabIndex = 7;
            this.m_lblOffsetRx.Text = "Offset";
            //
            // m_lblOffsetTx
            // 
            this.m_lblOffsetTx.AvsRegistrationName = "m_lblOffsetTx";
            this.m_lblOffsetTx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblOffsetTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblOffsetTx.Location = new System.Drawing.Point(202, 19);
            this.m_lblOffsetTx.Name = "m_lblOffsetTx";
            this.m_lblOffsetTx.Size = new System.Drawing.Size(45, 24);
            this.m_lblOffsetTx.TabIndex = 6;
            this.m_lblOffsetTx.Text = "Offset";
            //
            // CoupledFreqAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grbFrequency);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "CoupledFreqAppControl";
            this.Size = new System.Drawing.Size(393, 78);
            this.m_grbFrequency.ResumeLayout(false);
            this.m_grbFrequency.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Designed Controls
        /// <summary>
        /// Designer component container, disposed in Dispose. The controls are children of the
        /// group box.
        /// </summary>
        private System.ComponentModel.IContainer m_components;
        private XLabel m_lblTx;
        private XLabel m_lblRx;
        private XLabel m_lblUnitTx;
        private XLabel m_lblRxUnit;
        private XGroupBox m_grbFrequency;
        /// <summary>
        /// TX offset editor, exposed as FrequencyOffsetTx through an IIncrementalTextViewItem.
        /// </summary>
        private IncrementalTextBox m_txtIncOffsetTx;
        /// <summary>
        /// Starts checked and is exposed as the FreqOffsetStatus boolean item.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkFreqOffsetTx;
        private XLabel m_lblTxOffsetUnit;
        /// <summary>
        /// This box and both frequency boxes start disabled in the designer, so they display values
        /// rather than take input.
        /// </summary>
        private XTextBox m_txtOffsetRx;
        private XTextBox m_txtFrequencyRx;
        private XTextBox m_txtFrequencyTx;
        private XLabel m_lblOffsetRx;
        private XLabel m_lblOffsetTx;
        private XLabel m_lblRxOffsetUnit;

        #endregion
    }
}
