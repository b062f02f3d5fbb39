/*
 * Shows a group box of channel, framing, payload-content and fractional controls, and exposes each
 * one to presenters through a view item. The framework supplies a factory when it calls
 * OnWrapControlsInViewItems, which builds the view items, and OnUnwrapControlsFromViewItems sets
 * them back to null. UpdateLayout makes every control visible again, hides the payload and
 * fractional controls for the E4E3 mapping, and then recomputes the group box height.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class CoupledDsnPdhMuxedConfigurationAppControl : ApplicationControl, ICoupledDSnPDHMuxedAppControlView
	{
		#region Designer fields

		private IContainer components = null;
		private XTouchComboBox m_cbxFraming;
		private XGroupBox m_gbxMuxedConfig;
		private XButton m_btuFractionalConfig;
		private XTextBox m_txtChannelPayloadContent;
		private XCheckBox m_chkFractionalStatus;
		private XLabel m_lblFraming;
		private XLabel m_lblChannel;
		private XTextBox m_txtChannelEntry;

		#endregion

		#region Public properties

		public ITextViewItem ChannelLabel { get; private set; }
		public ITextViewItem ChannelEntry { get; private set; }
		public ITextViewItem MappingLabel { get; private set; }
		public ITextViewItem FramingLabel { get; private set; }
		/// <summary>
		/// The framing selection, wrapped from the drop-down-only combo box.
		/// </summary>
		public IListViewItem Framing { get; private set; }
		/// <summary>
		/// The view item for the payload text box, which the designer creates disabled and
		/// multiline.
		/// </summary>
		public ITextViewItem	ChannelPayloadContent { get; private set; }
		/// <summary>
		/// Wraps the same checkbox as FractionalStatus, so its text is the checkbox caption.
		/// </summary>
		public ITextViewItem FractionalStatusLabel { get; private set; }
		public IBooleanViewItem FractionalStatus { get; private set; }
		public IButtonViewItem FractionalConfig { get; private set; }

		#endregion

		#region Constructor

		public CoupledDsnPdhMuxedConfigurationAppControl()
		{
			InitializeComponent();
		}

		#endregion

		#region ApplicationControl overrides

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{

			MappingLabel = applicationUIFactory.CreateTextViewItem(m_gbxMuxedConfig);
			ChannelLabel = applicationUIFactory.CreateTextViewItem(m_lblChannel);
			ChannelEntry = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntry);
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
			ChannelLabel = null;
			ChannelEntry = null;
			FramingLabel = null;
			Framing = null;
			ChannelPayloadContent = null;
			FractionalStatusLabel = null;
			FractionalStatus = null;
			FractionalConfig = null;
		}

		#endregion

		#region ICoupledDSnPDHMuxedAppControlView implementation

		public void UpdateLayout(DsnPdhMapping mappingType)
		{
			// Resetting first matters: without it, controls hidden for an earlier E4E3 call would
			// stay hidden after switching to another mapping.
			ResetComponentsToDefault();
			if (mappingType == DsnPdhMapping.E4E3)
			{
				//hide the payload content, fractionalStatus and fractional config
				m_chkFractionalStatus.Visible = false;
				m_btuFractionalConfig.Visible = false;
				m_txtChannelPayloadContent.Visible = false;
			}
			// Must run after visibility is settled, because ResizeLayout chooses its height from
			// the current Visible flags.
			ResizeLayout();
		}

		#endregion

		#region Private methods

		private void ResetComponentsToDefault()
		{
			m_txtChannelEntry.Visible = true;
			m_txtChannelPayloadContent.Visible = true;
			m_chkFractionalStatus.Visible = true;
			m_cbxFraming.Visible = true;
			m_btuFractionalConfig.Visible = true;
			m_lblChannel.Visible = true;
			m_lblFraming.Visible = true;
		}

		/// <summary>
		/// Sets the group box height to the rows that are showing, with a 10-pixel gap after each
		/// row.
		/// </summary>
		private void ResizeLayout()
		{
			int yOffset = 10;

			// The compact layout applies only when all five of these controls are hidden; the
			// payload and fractional controls being hidden is not enough.
			if (!m_chkFractionalStatus.Visible && !m_txtChannelEntry.Visible && !m_btuFractionalConfig.Visible && !m_txtChannelPayloadContent.Visible && !m_lblChannel.Visible)
			{
				// Example: 23 + 10 + 10 = 43, and the framing label and combo box move up into the
				// channel row at (4,15) and (78,13).
				m_gbxMuxedConfig.Height = m_cbxFraming.Height + yOffset + yOffset;
				m_lblFraming.Location = m_lblChannel.Location;
				m_cbxFraming.Location = m_txtChannelEntry.Location;
			}
			else
			{
				// Example with the designer sizes: 20 + 10 + 23 + 10 = 63.
				m_gbxMuxedConfig.Height = m_txtChannelEntry.Height + yOffset + m_cbxFraming.Height + yOffset;
			}
		}

		#endregion

		#region Designer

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
			this.m_cbxFraming = new XTouchComboBox();
			this.m_gbxMuxedConfig = new XGroupBox();
			this.m_btuFractionalConfig = new XButton();
			this.m_txtChannelPayloadContent = new XTextBox();
			this.m_chkFractionalStatus = new XCheckBox();
			this.m_lblFraming = new XLabel();
			this.m_lblChannel = new XLabel();
			this.m_txtChannelEntry = new XTextBox();
			this.m_gbxMuxedConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cbxFraming
			// 
			this.m_cbxFraming.AvsRegistrationName = "m_cbxFraming";
			this.m_cbxFraming.DropDownHeight = 243;
			this.m_cbxFraming.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cbxFraming.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_cbxFraming.FormattingEnabled = true;
			this.m_cbxFraming.Location = new Point(78, 36);
			this.m_cbxFraming.Name = "m_cbxFraming";
			this.m_cbxFraming.NavigationStopCriteria = NavigationStopCriteria.Never;
			this.m_cbxFraming.ReadOnly = false;
			this.m_cbxFraming.Size = new Size(84, 23);
			this.m_cbxFraming.TabIndex = 8;
			// 
			// m_gbxMuxedConfig
			// 
			this.m_gbxMuxedConfig.AvsRegistrationName = "m_gbxMuxedConfig";
			this.m_gbxMuxedConfig.Controls.Add(this.m_cbxFraming);
			this.m_gbxMuxedConfig.Controls.Add(this.m_btuFractionalConfig);
			this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelPayloadContent);
			this.m_gbxMuxedConfig.Controls.Add(this.m_chkFractionalStatus);
			this.m_gbxMuxedConfig.Controls.Add(this.m_lblFraming);
			this.m_gbxMuxedConfig.Controls.Add(this.m_lblChannel);
			this.m_gbxMuxedConfig.Controls.Add(this.m_txtChannelEntry);
			this.m_gbxMuxedConfig.Location = new Point(4, 3);
			this.m_gbxMuxedConfig.Name = "m_gbxMuxedConfig";
			this.m_gbxMuxedConfig.Size = new Size(378, 64);
			this.m_gbxMuxedConfig.TabIndex = 1;
			this.m_gbxMuxedConfig.TabStop = false;
			this.m_gbxMuxedConfig.Text = "E1 RX";
			// 
			// m_btuFractionalConfig
			// 
			this.m_btuFractionalConfig.AnimationColor = Color.FromArgb(166, 224, 166);
			this.m_btuFractionalConfig.AnimationFrameDuration = 100;
			this.m_btuFractionalConfig.AnimationOnClick = false;
			this.m_btuFractionalConfig.AvsRegistrationName = "m_btuFractionalConfig";
			this.m_btuFractionalConfig.Font = new Font("Tahoma", 9F);
			this.m_btuFractionalConfig.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_btuFractionalConfig.Location = new Point(321, 12);
			this.m_btuFractionalConfig.Name = "m_btuFractionalConfig";
			this.m_btuFractionalConfig.NumberOfAnimationFrames = 10;
			this.m_btuFractionalConfig.RepeatKeyboardClick = false;
			this.m_btuFractionalConfig.RepeatMouseClick = false;
			this.m_btuFractionalConfig.Size = new Size(52, 49);
			this.m_btuFractionalConfig.TabIndex = 7;
			this.m_btuFractionalConfig.Text = "Modify E0...";
			this.m_btuFractionalConfig.UseVisualStyleBackColor = true;
			// 
			// m_txtChannelPayloadContent
			// 
			this.m_txtChannelPayloadContent.AvsRegistrationName = "m_txtChannelPayloadContent";
			this.m_txtChannelPayloadContent.Enabled = false;
			this.m_txtChannelPayloadContent.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_txtChannelPayloadContent.Location = new Point(218, 12);
			this.m_txtChannelPayloadContent.Margin = new Padding(0);
			this.m_txtChannelPayloadContent.Multiline = true;
			this.m_txtChannelPayloadContent.Name = "m_txtChannelPayloadContent";
			this.m_txtChannelPayloadContent.Size = new Size(100, 49);
			this.m_txtChannelPayloadContent.TabIndex = 6;
			this.m_txtChannelPayloadContent.Text = "26x56K Pattern 26x56K Idle/Tone";
			this.m_txtChannelPayloadContent.TextInputManager = null;
			// 
			// m_chkFractionalStatus
			// 
			this.m_chkFractionalStatus.AvsRegistrationName = "m_chkFractionalStatus";
			this.m_chkFractionalStatus.BackColor = Color.FromArgb(242, 242, 242);
			this.m_chkFractionalStatus.Font = new Font("Tahoma", 9F);
			this.m_chkFractionalStatus.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_chkFractionalStatus.Location = new Point(166, 13);
			this.m_chkFractionalStatus.MaximumSize = new Size(100, 100);
			this.m_chkFractionalStatus.MinimumSize = new Size(42, 20);
			this.m_chkFractionalStatus.Name = "m_chkFractionalStatus";
			this.m_chkFractionalStatus.PaintSelection = false;
			this.m_chkFractionalStatus.Size = new Size(49, 20);
			this.m_chkFractionalStatus.TabIndex = 5;
			this.m_chkFractionalStatus.Text = "DS0";
			this.m_chkFractionalStatus.UseVisualStyleBackColor = true;
			// 
			// m_lblFraming
			// 
			this.m_lblFraming.AvsRegistrationName = "m_lblFraming";
			this.m_lblFraming.BackColor = Color.FromArgb(242, 242, 242);
			this.m_lblFraming.Font = new Font("Tahoma", 9F);
			this.m_lblFraming.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_lblFraming.Location = new Point(4, 38);
			this.m_lblFraming.Name = "m_lblFraming";
			this.m_lblFraming.Size = new Size(70, 14);
			this.m_lblFraming.TabIndex = 3;
			this.m_lblFraming.Text = "Framing";
			// 
			// m_lblChannel
			// 
			this.m_lblChannel.AvsRegistrationName = "m_lblChannel";
			this.m_lblChannel.BackColor = Color.FromArgb(242, 242, 242);
			this.m_lblChannel.Font = new Font("Tahoma", 9F);
			this.m_lblChannel.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_lblChannel.Location = new Point(4, 15);
			this.m_lblChannel.Name = "m_lblChannel";
			this.m_lblChannel.Size = new Size(70, 14);
			this.m_lblChannel.TabIndex = 1;
			this.m_lblChannel.Text = "Channel";
			// 
			// m_txtChannelEntry
			// 
			this.m_txtChannelEntry.AvsRegistrationName = "m_txtChannelEntry";
			this.m_txtChannelEntry.Location = new Point(78, 13);
			this.m_txtChannelEntry.Name = "m_txtChannelEntry";
			this.m_txtChannelEntry.Size = new Size(84, 20);
			this.m_txtChannelEntry.TabIndex = 0;
			this.m_txtChannelEntry.TextAlign = HorizontalAlignment.Center;
			this.m_txtChannelEntry.TextInputManager = null;
			// 
			// CoupledDsnPdhMuxedConfigurationAppControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(242, 242, 242);
			this.Controls.Add(this.m_gbxMuxedConfig);
			this.Name = "CoupledDsnPdhMuxedConfigurationAppControl";
			this.Size = new Size(386, 70);
			this.m_gbxMuxedConfig.ResumeLayout(false);
			this.m_gbxMuxedConfig.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
