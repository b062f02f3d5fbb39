using System.ComponentModel;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DualRxDsnPdhMuxedConfigurationAppControl
    {
        private IContainer components = null;
        private XTouchComboBox m_cbxPrimaryFraming;
        private XGroupBox m_gbxMuxedConfig;
        private XButton m_btuFractionalConfig;
        private XTextBox m_txtChannelPayloadContent;
        private XCheckBox m_chkFractionalStatus;
        private XLabel m_lblPrimaryFraming;
        private XLabel m_lblPrimaryLineCoding;
        private XTouchComboBox m_cbxPrimaryLineCodingEntry;
        private XTouchComboBox m_cbxSecondaryFraming;
        private XLabel m_lblSecondaryFraming;
        private XLabel m_lblSecondaryChannel;
        private XTextBox m_txtSecondaryChannelEntry;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualRxDsnPdhMuxedConfigurationAppControl));
            this.m_cbxPrimaryFraming = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbxMuxedConfig = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_cbxSecondaryFraming = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblSecondaryFraming = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSecondaryChannel = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtSecondaryChannelEntry = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btuFractionalConfig = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_txtChannelPayloadContent = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_chkFractionalStatus = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblPrimaryFraming = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPrimaryLineCoding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbxPrimaryLineCodingEntry = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbxMuxedConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbxPrimaryFraming
            // 
            this.m_cbxPrimaryFraming.AvsRegistrationName = "m_cbxFraming";
            this.m_cbxPrimaryFraming.DropDownHeight = 243;
            this.m_cbxPrimaryFraming.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxPrimaryFraming.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxPrimaryFraming.FormattingEnabled = true;
            resources.ApplyResources(this.m_cbxPrimaryFraming, "m_cbxPrimaryFraming");
            this.m_cbxPrimaryFraming.Name = "m_cbxPrimaryFraming";
            this.m_cbxPrimaryFraming.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxPrimaryFraming.ReadOnly = false;
            // 
            // m_gbxMuxedConfig
            // 
            this.m_gbxMuxedConfig.AvsRegistrationName = "m_gbxMuxedConfig";
            this.m_gbxMuxedConfig.Controls.Add(this.m_cbxSecondaryFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblSecondaryFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblSecondaryChannel);
            this.m_gbxMuxedConfig.Controls.Add(this.m_txtSecondaryChannelEntry);
            this.m_gbxMuxedConfig.Controls.Add(this.m_cbxPrimaryFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_btuFractionalConfig);
            this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelPayloadContent);
            this.m_gbxMuxedConfig.Controls.Add(this.m_chkFractionalStatus);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblPrimaryFraming);
            this.m_gbxMuxedConfig.Controls.Add(this.m_lblPrimaryLineCoding);
            this.m_gbxMuxedConfig.Controls.Add(this.m_cbxPrimaryLineCodingEntry);
            resources.ApplyResources(this.m_gbxMuxedConfig, "m_gbxMuxedConfig");
            this.m_gbxMuxedConfig.Name = "m_gbxMuxedConfig";
            this.m_gbxMuxedConfig.TabStop = false;
            // 
            // m_cbxSecondaryFraming
            // 
            this.m_cbxSecondaryFraming.AvsRegistrationName = "m_cbxFraming";
            this.m_cbxSecondaryFraming.DropDownHeight = 243;
            this.m_cbxSecondaryFraming.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxSecondaryFraming.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxSecondaryFraming.FormattingEnabled = true;
            resources.ApplyResources(this.m_cbxSecondaryFraming, "m_cbxSecondaryFraming");
            this.m_cbxSecondaryFraming.Name = "m_cbxSecondaryFraming";
            this.m_cbxSecondaryFraming.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxSecondaryFraming.ReadOnly = false;
            // 
            // m_lblSecondaryFraming
            // 
            resources.ApplyResources(this.m_lblSecondaryFraming, "m_lblSecondaryFraming");
            this.m_lblSecondaryFraming.AvsRegistrationName = "m_lblFraming";
            this.m_lblSecondaryFraming.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSecondaryFraming.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSecondaryFraming.Name = "m_lblSecondaryFraming";
            // 
            // m_lblSecondaryChannel
            // 
            resources.ApplyResources(this.m_lblSecondaryChannel, "m_lblSecondaryChannel");
            this.m_lblSecondaryChannel.AvsRegistrationName = "m_lblChannel";
            this.m_lblSecondaryChannel.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSecondaryChannel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSecondaryChannel.Name = "m_lblSecondaryChannel";
            // 
            // m_txtSecondaryChannelEntry
            // 
            this.m_txtSecondaryChannelEntry.AvsRegistrationName = "m_txtChannelEntry";
            resources.ApplyResources(this.m_txtSecondaryChannelEntry, "m_txtSecondaryChannelEntry");
            this.m_txtSecondaryChannelEntry.Name = "m_txtSecondaryChannelEntry";
            this.m_txtSecondaryChannelEntry.TextInputManager = null;
            // 
            // m_btuFractionalConfig
            // 
            this.m_btuFractionalConfig.AnimationColor = Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btuFractionalConfig.AnimationFrameDuration = 100;
            this.m_btuFractionalConfig.AnimationOnClick = false;
            this.m_btuFractionalConfig.AvsRegistrationName = "m_btuFractionalConfig";
            resources.ApplyResources(this.m_btuFractionalConfig, "m_btuFractionalConfig");
            this.m_btuFractionalConfig.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btuFractionalConfig.Name = "m_btuFractionalConfig";
            this.m_btuFractionalConfig.NumberOfAnimationFrames = ((short)(10));
            this.m_btuFractionalConfig.RepeatKeyboardClick = false;
            this.m_btuFractionalConfig.RepeatMouseClick = false;
            this.m_btuFractionalConfig.UseVisualStyleBackColor = true;
            // 
            // m_txtChannelPayloadContent
            // 
            this.m_txtChannelPayloadContent.AvsRegistrationName = "m_txtChannelPayloadContent";
            resources.ApplyResources(this.m_txtChannelPayloadContent, "m_txtChannelPayloadContent");
            this.m_txtChannelPayloadContent.Name = "m_txtChannelPayloadContent";
            this.m_txtChannelPayloadContent.TextInputManager = null;
            // 
            // m_chkFractionalStatus
            // 
            this.m_chkFractionalStatus.AvsRegistrationName = "m_chkFractionalStatus";
            this.m_chkFractionalStatus.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this.m_chkFractionalStatus, "m_chkFractionalStatus");
            this.m_chkFractionalStatus.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkFractionalStatus.MaximumSize = new System.Drawing.Size(100, 100);
            this.m_chkFractionalStatus.MinimumSize = new System.Drawing.Size(42, 20);
            this.m_chkFractionalStatus.Name = "m_chkFractionalStatus";
            this.m_chkFractionalStatus.PaintSelection = false;
            this.m_chkFractionalStatus.UseVisualStyleBackColor = true;
            // 
            // m_lblPrimaryFraming
            // 
            resources.ApplyResources(this.m_lblPrimaryFraming, "m_lblPrimaryFraming");
            this.m_lblPrimaryFraming.AvsRegistrationName = "m_lblFraming";
            this.m_lblPrimaryFraming.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPrimaryFraming.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPrimaryFraming.Name = "m_lblPrimaryFraming";
            // 
            // m_lblPrimaryLineCoding
            // 
            resources.ApplyResources(this.m_lblPrimaryLineCoding, "m_lblPrimaryLineCoding");
            this.m_lblPrimaryLineCoding.AvsRegistrationName = "m_lblChannel";
            this.m_lblPrimaryLineCoding.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPrimaryLineCoding.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPrimaryLineCoding.Name = "m_lblPrimaryLineCoding";
            // 
            // m_cbxPrimaryLineCodingEntry
            // 
            this.m_cbxPrimaryLineCodingEntry.AvsRegistrationName = "m_cbxPrimaryLineCodingEntry";
            this.m_cbxPrimaryLineCodingEntry.DropDownHeight = 243;
            this.m_cbxPrimaryLineCodingEntry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxPrimaryLineCodingEntry.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxPrimaryLineCodingEntry.FormattingEnabled = true;
            resources.ApplyResources(this.m_cbxPrimaryLineCodingEntry, "m_cbxPrimaryLineCodingEntry");
            this.m_cbxPrimaryLineCodingEntry.Name = "m_cbxPrimaryLineCodingEntry";
            this.m_cbxPrimaryLineCodingEntry.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxPrimaryLineCodingEntry.ReadOnly = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbxMuxedConfig);
            this.Name = "DualRxDsnPdhMuxedConfigurationAppControl";
            this.m_gbxMuxedConfig.ResumeLayout(false);
            this.m_gbxMuxedConfig.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
