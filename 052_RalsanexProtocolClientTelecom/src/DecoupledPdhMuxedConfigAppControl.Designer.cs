using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DecoupledPdhMuxedConfigAppControl : ApplicationControl, IDecoupledDsnPdhMuxedAppControlView, IDsnPdhMuxedAppControlView, Application.FrameworkTypes.IApplicationViewContent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbxFraming;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbxMuxedConfig;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btuFractionalConfig;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtChannelPayloadContent;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkFractionalStatus;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFraming;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblChannelTx;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtChannelEntryTx;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblChannelRx;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtChannelEntryRx;

        public DecoupledPdhMuxedConfigAppControl()
        {
            InitializeComponent();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            MappingLabel = applicationUIFactory.CreateTextViewItem(m_gbxMuxedConfig);
            ChannelLabelTx = applicationUIFactory.CreateTextViewItem(m_lblChannelTx);
            ChannelEntryTx = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntryTx);
            ChannelLabelRx = applicationUIFactory.CreateTextViewItem(m_lblChannelRx);
            ChannelEntryRx = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntryRx);
            FramingLabel = applicationUIFactory.CreateTextViewItem(m_lblFraming);
            Framing = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxFraming);
            ChannelPayloadContent = applicationUIFactory.CreateXTextViewItem(m_txtChannelPayloadContent);
            FractionalStatusLabel = applicationUIFactory.CreateTextViewItem(m_chkFractionalStatus);
            FractionalStatus = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkFractionalStatus);
            FractionalConfig = applicationUIFactory.CreateXButtonButtonViewItem(m_btuFractionalConfig);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            MappingLabel = null;
            ChannelLabelTx = null;
            ChannelEntryTx = null;
            ChannelLabelRx = null;
            ChannelEntryRx = null;
            FramingLabel = null;
            Framing = null;
            ChannelPayloadContent = null;
            FractionalStatusLabel = null;
            FractionalStatus = null;
            FractionalConfig = null;
        }

        public Application.FrameworkTypes.ITextViewItem ChannelLabelTx
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem ChannelEntryTx
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem ChannelLabelRx
        {
            get;
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem ChannelEntryRx
        {
            get;
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem MappingLabel
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem FramingLabel
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.IListViewItem Framing
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem ChannelPayloadContent
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.ITextViewItem FractionalStatusLabel
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.IBooleanViewItem FractionalStatus
        {
            get; 
            private set;
        }

        public Application.FrameworkTypes.IButtonViewItem FractionalConfig
        {
            get;
            private set;
        }

        public void UpdateLayout(Instrument.TFDsnTypes.DsnPdhMapping mappingTx, Instrument.TFDsnTypes.DsnPdhMapping mappingRx)
        {
            ResetComponentsToDefault();

            if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E1 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E1)
            {
                m_lblChannelRx.Visible = false;
                m_lblChannelTx.Visible = false;
                m_txtChannelEntryRx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                m_lblFraming.Location = new System.Drawing.Point(5, 15);
                m_cbxFraming.Location = new System.Drawing.Point(60, 13);
                m_chkFractionalStatus.Location = new System.Drawing.Point(188, 13);
                m_txtChannelPayloadContent.Location = new System.Drawing.Point(243, 13);
                m_btuFractionalConfig.Location = new System.Drawing.Point(349, 13);
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E1 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E3E2E1 ||
                     mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E1 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3E2E1)
            {
                m_lblChannelTx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                m_lblChannelRx.Location = m_lblChannelTx.Location;
                m_txtChannelEntryRx.Location = m_txtChannelEntryTx.Location;
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E3 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E3 ||
                     mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E4 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E4)
            {
                m_lblChannelTx.Visible = false;
                m_lblChannelRx.Visible = false;
                m_txtChannelEntryRx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                m_btuFractionalConfig.Visible = false;
                m_chkFractionalStatus.Visible = false;
                m_txtChannelPayloadContent.Visible = false;
                m_lblFraming.Location = new System.Drawing.Point(5, 15);
                m_cbxFraming.Location = new System.Drawing.Point(60, 13);
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E3 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3)
            {
                m_lblChannelTx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                m_btuFractionalConfig.Visible = false;
                m_chkFractionalStatus.Visible = false;
                m_txtChannelPayloadContent.Visible = false;
                
                m_lblChannelRx.Location = m_lblChannelTx.Location;
                m_txtChannelEntryRx.Location = m_txtChannelEntryTx.Location;
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E3)
            {
                m_lblChannelRx.Visible = false;
                m_txtChannelEntryRx.Visible = false;
                m_btuFractionalConfig.Visible = false;
                m_chkFractionalStatus.Visible = false;
                m_txtChannelPayloadContent.Visible = false;
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E3E2E1 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E1 ||
                     mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3E2E1 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E1)
            {
                m_lblChannelRx.Visible = false;
                m_txtChannelEntryRx.Visible = false;
            }
            else if (mappingTx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3 && mappingRx == Instrument.TFDsnTypes.DsnPdhMapping.E4E3)
            {
                m_btuFractionalConfig.Visible = false;
                m_chkFractionalStatus.Visible = false;
                m_txtChannelPayloadContent.Visible = false;
            }
        }

        private void ResetComponentsToDefault()
        {
            m_txtChannelEntryTx.Visible = true;
            m_txtChannelEntryRx.Visible = true;
            m_txtChannelPayloadContent.Visible = true;
            m_chkFractionalStatus.Visible = true;
            m_cbxFraming.Visible = true;
            m_btuFractionalConfig.Visible = true;
            m_lblChannelTx.Visible = true;
            m_lblChannelRx.Visible = true;
            m_lblFraming.Visible = true;

            m_txtChannelEntryTx.Location = new System.Drawing.Point(76, 13);
            m_txtChannelEntryRx.Location = new System.Drawing.Point(76, 38);
            m_txtChannelPayloadContent.Location = new System.Drawing.Point(447, 13);
            m_chkFractionalStatus.Location = new System.Drawing.Point(392, 13);
            m_cbxFraming.Location = new System.Drawing.Point(264, 13);
            m_btuFractionalConfig.Location = new System.Drawing.Point(553, 13);
            m_lblChannelTx.Location = new System.Drawing.Point(3, 15);
            m_lblChannelRx.Location = new System.Drawing.Point(5, 40);
            m_lblFraming.Location = new System.Drawing.Point(191, 15);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.m_cbxFraming = new XTouchComboBox();
            this.m_gbxMuxedConfig = new XGroupBox();
            this.m_txtChannelEntryRx = new XTextBox();
            this.m_lblChannelRx = new XLabel();
            this.m_btuFractionalConfig = new XButton();
            this.m_txtChannelPayloadContent = new XTextBox();
            this.m_chkFractionalStatus = new XCheckBox();
            this.m_lblFraming = new XLabel();
            this.m_lblChannelTx = new XLabel();
            this.m_txtChannelEntryTx = new XTextBox();
            this.m_gbxMuxedConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbxFraming
            // 
            this.m_cbxFraming.AvsRegistrationName = "m_cbxFraming";
            this.m_cbxFraming.DropDownHeight = 243;
            this.m_cbxFraming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxFraming.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbxFraming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxFraming.FormattingEnabled = true;
            this.m_cbxFraming.Location = new System.Drawing.Point(264, 13);
            this.m_cbxFraming.Name = "m_cbxFraming";
            this.m_cbxFraming.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxFraming.ReadOnly = false;
            this.m_cbxFraming.Size = new System.Drawing.Size(109, 23);
            this.m_cbxFraming.TabIndex = 8;
            // 
            // m_gbxMuxedConfig
            // 
            this.m_gbxMuxedConfig.AvsRegistrationName = "m_gbxMuxedConfig";
            this.m_gbxMuxedConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelEntryRx);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblChannelRx);
            this.m_gbxMuxedConfig.Controls.Add(this.m_cbxFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_btuFractionalConfig);
            this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelPayloadContent);
            this.m_gbxMuxedConfig.Controls.Add(this.m_chkFractionalStatus);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblChannelTx);
            this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelEntryTx);
            this.m_gbxMuxedConfig.Location = new System.Drawing.Point(4, 3);
            this.m_gbxMuxedConfig.Name = "m_gbxMuxedConfig";
            this.m_gbxMuxedConfig.Size = new System.Drawing.Size(636, 70);
            this.m_gbxMuxedConfig.TabIndex = 3;
            this.m_gbxMuxedConfig.TabStop = false;
            this.m_gbxMuxedConfig.Text = "E1 RX";
            // 
            // m_txtChannelEntryRx
            // 
            this.m_txtChannelEntryRx.AvsRegistrationName = "m_txtChannelEntryRx";
            this.m_txtChannelEntryRx.Location = new System.Drawing.Point(76, 38);
            this.m_txtChannelEntryRx.Name = "m_txtChannelEntryRx";
            this.m_txtChannelEntryRx.Size = new System.Drawing.Size(109, 20);
            this.m_txtChannelEntryRx.TabIndex = 11;
            this.m_txtChannelEntryRx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtChannelEntryRx.TextInputManager = null;
            // 
            // m_lblChannelRx
            // 
            this.m_lblChannelRx.AvsRegistrationName = "m_lblChannelRx";
            this.m_lblChannelRx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblChannelRx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblChannelRx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblChannelRx.Location = new System.Drawing.Point(5, 40);
            this.m_lblChannelRx.Name = "m_lblChannelRx";
            this.m_lblChannelRx.Size = new System.Drawing.Size(67, 17);
            this.m_lblChannelRx.TabIndex = 10;
            this.m_lblChannelRx.Text = "Rx Channel";
            // 
            // m_btuFractionalConfig
            // 
            this.m_btuFractionalConfig.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btuFractionalConfig.AnimationFrameDuration = 100;
            this.m_btuFractionalConfig.AnimationOnClick = false;
            this.m_btuFractionalConfig.AvsRegistrationName = "m_btuFractionalConfig";
            this.m_btuFractionalConfig.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btuFractionalConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btuFractionalConfig.Location = new System.Drawing.Point(553, 13);
            this.m_btuFractionalConfig.Name = "m_btuFractionalConfig";
            this.m_btuFractionalConfig.NumberOfAnimationFrames = 10;
            this.m_btuFractionalConfig.RepeatKeyboardClick = false;
            this.m_btuFractionalConfig.RepeatMouseClick = false;
            this.m_btuFractionalConfig.Size = new System.Drawing.Size(77, 43);
            this.m_btuFractionalConfig.TabIndex = 7;
            this.m_btuFractionalConfig.Text = "Modify E0...";
            this.m_btuFractionalConfig.UseVisualStyleBackColor = true;
            // 
            // m_txtChannelPayloadContent
            // 
            this.m_txtChannelPayloadContent.AvsRegistrationName = "m_txtChannelPayloadContent";
            this.m_txtChannelPayloadContent.Enabled = false;
            this.m_txtChannelPayloadContent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtChannelPayloadContent.Location = new System.Drawing.Point(447, 13);
            this.m_txtChannelPayloadContent.Multiline = true;
            this.m_txtChannelPayloadContent.Name = "m_txtChannelPayloadContent";
            this.m_txtChannelPayloadContent.Size = new System.Drawing.Size(100, 43);
            this.m_txtChannelPayloadContent.TabIndex = 6;
            this.m_txtChannelPayloadContent.TextInputManager = null;
            // 
            // m_chkFractionalStatus
            // 
            this.m_chkFractionalStatus.AvsRegistrationName = "m_chkFractionalStatus";
            this.m_chkFractionalStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkFractionalStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkFractionalStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkFractionalStatus.Location = new System.Drawing.Point(392, 13);
            this.m_chkFractionalStatus.MaximumSize = new System.Drawing.Size(100, 100);
            this.m_chkFractionalStatus.MinimumSize = new System.Drawing.Size(42, 20);
            this.m_chkFractionalStatus.Name = "m_chkFractionalStatus";
            this.m_chkFractionalStatus.PaintSelection = false;
            this.m_chkFractionalStatus.Size = new System.Drawing.Size(49, 20);
            this.m_chkFractionalStatus.TabIndex = 5;
            this.m_chkFractionalStatus.Text = "DS0";
            this.m_chkFractionalStatus.UseVisualStyleBackColor = true;
            // 
            // m_lblFraming
            // 
            this.m_lblFraming.AvsRegistrationName = "m_lblFraming";
            this.m_lblFraming.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFraming.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFraming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFraming.Location = new System.Drawing.Point(191, 15);
            this.m_lblFraming.Name = "m_lblFraming";
            this.m_lblFraming.Size = new System.Drawing.Size(70, 14);
            this.m_lblFraming.TabIndex = 3;
            this.m_lblFraming.Text = "Framing";
            // 
            // m_lblChannelTx
            // 
            this.m_lblChannelTx.AvsRegistrationName = "m_lblChannelTx";
            this.m_lblChannelTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblChannelTx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblChannelTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblChannelTx.Location = new System.Drawing.Point(3, 15);
            this.m_lblChannelTx.Name = "m_lblChannelTx";
            this.m_lblChannelTx.Size = new System.Drawing.Size(70, 17);
            this.m_lblChannelTx.TabIndex = 1;
            this.m_lblChannelTx.Text = "Tx Channel";
            // 
            // m_txtChannelEntryTx
            // 
            this.m_txtChannelEntryTx.AvsRegistrationName = "m_txtChannelEntryTx";
            this.m_txtChannelEntryTx.Location = new System.Drawing.Point(76, 13);
            this.m_txtChannelEntryTx.Name = "m_txtChannelEntryTx";
            this.m_txtChannelEntryTx.Size = new System.Drawing.Size(109, 20);
            this.m_txtChannelEntryTx.TabIndex = 0;
            this.m_txtChannelEntryTx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtChannelEntryTx.TextInputManager = null;
            // 
            // DecoupledPdhMuxedConfigAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbxMuxedConfig);
            this.Name = "DecoupledPdhMuxedConfigAppControl";
            this.Size = new System.Drawing.Size(645, 76);
            this.m_gbxMuxedConfig.ResumeLayout(false);
            this.m_gbxMuxedConfig.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
