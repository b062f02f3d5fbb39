/*
 * A Windows Forms control that shows DS1 errors as a small alarm list under a header of Errors,
 * Seconds, Count and Rate labels. It has one framing-bit row and one CRC-6 row. The constructor
 * builds the controls and then replaces their designer texts with localized strings. The wrap hook
 * turns each row into an appendage view item through the supplied UI factory, and the unwrap hook
 * clears both items.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DS1ErrorsDetailedAppControl : ApplicationControl, IDS1ErrorsView
	{
		#region Controls
		private System.ComponentModel.IContainer components;
		private XAlarmListViewItem m_framingBitErrorItem;
		private XAlarmListViewItem m_crc6ErrorItem;
		private XAlarmListView m_lstErrorDs1;
		private XTransparentLabel m_lblErrorsRate;
		private XTransparentLabel m_lblErrorsCount;
		private XTransparentLabel m_lblErrorsSeconds;
		private XTransparentLabel m_lblErrors;
		#endregion

		public DS1ErrorsDetailedAppControl()
		{
			InitializeComponent();

			LoadStrings();
		}

		/// <summary>
		/// Both view item properties stay null until this hook runs, so presenters must read them
		/// afterwards.
		/// </summary>
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			FramingBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_framingBitErrorItem);
			Crc6ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_crc6ErrorItem);
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			FramingBitErrorViewItem = null;
			Crc6ErrorViewItem = null;
		}

		/// <summary>
		/// This must run after InitializeComponent, because the labels and rows are null before
		/// then and their designer literals would otherwise remain.
		/// </summary>
		private void LoadStrings()
		{
			this.m_lblErrors.Text = LanguageResources.Errors;
			this.m_lblErrorsSeconds.Text = LanguageResources.Seconds;
			this.m_lblErrorsCount.Text = LanguageResources.Count;
			this.m_lblErrorsRate.Text = LanguageResources.Rate;

			this.m_framingBitErrorItem.Text = LanguageResources.Ds1ErrorFBit;
			this.m_crc6ErrorItem.Text = LanguageResources.Ds1ErrorCrc6;
		}

		public IAlarmErrorAppendageViewItem FramingBitErrorViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem Crc6ErrorViewItem { get; private set; }

		/// <summary>
		/// The components container is disposed only on an explicit Dispose, not during
		/// finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each row carries its text plus three sub-items, filling the list's four columns under
		/// the header labels.
		/// </summary>
		private void InitializeComponent()
		{
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn columnHeader26 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn columnHeader27 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn columnHeader28 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn columnHeader29 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			this.m_framingBitErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem53 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem54 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem55 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_crc6ErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem59 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem60 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem61 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_lstErrorDs1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
			this.m_lblErrorsRate = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
			this.m_lblErrorsCount = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
			this.m_lblErrorsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
			this.m_lblErrors = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
			this.SuspendLayout();
			// 
			// m_lstErrorDs1
			// 
			this.m_lstErrorDs1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_lstErrorDs1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorDs1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
			this.m_lstErrorDs1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_lstErrorDs1.BackColor = System.Drawing.Color.Transparent;
			this.m_lstErrorDs1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			columnHeader26.Width = 72;
			columnHeader27.Width = 67;
			columnHeader28.Width = 66;
			columnHeader29.Width = 80;
			this.m_lstErrorDs1.Columns.AddRange(new XAlarmListViewColumn[] {
			columnHeader26,
			columnHeader27,
			columnHeader28,
			columnHeader29});
			this.m_lstErrorDs1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
			this.m_lstErrorDs1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lstErrorDs1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lstErrorDs1.HistoryIndicatorPresent = true;
			this.m_lstErrorDs1.HistoryIndicatorWidth = 14;
			this.m_lstErrorDs1.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
			this.m_lstErrorDs1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
			this.m_lstErrorDs1.ItemHeight = 20;
			this.m_lstErrorDs1.Location = new System.Drawing.Point(0, 20);
			this.m_lstErrorDs1.Name = "m_lstErrorDs1";
			this.m_lstErrorDs1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
			this.m_lstErrorDs1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorDs1.Size = new System.Drawing.Size(295, 42);
			this.m_lstErrorDs1.TabIndex = 314;
			this.m_lstErrorDs1.TabStop = false;
			this.m_lstErrorDs1.Text = "m_lstErrorDs1";
			this.m_lstErrorDs1.AutoSize = false;
			// 
			// m_framingBitErrorItem
			// 
			this.m_framingBitErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_framingBitErrorItem.Enabled = true;
			this.m_framingBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_framingBitErrorItem.HistoryIndicatorPresent = true;
			this.m_framingBitErrorItem.HistoryOn = false;
			this.m_framingBitErrorItem.Image = null;
			this.m_framingBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_framingBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_framingBitErrorItem.InheritFont = true;
			this.m_framingBitErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_framingBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem53.Enabled = false;
			xAlarmListViewSubItem53.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem53.Image = null;
			xAlarmListViewSubItem53.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem53.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem53.InheritFont = true;
			xAlarmListViewSubItem53.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem53.Text = null;
			xAlarmListViewSubItem54.Enabled = false;
			xAlarmListViewSubItem54.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem54.Image = null;
			xAlarmListViewSubItem54.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem54.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem54.InheritFont = true;
			xAlarmListViewSubItem54.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem54.Text = null;
			xAlarmListViewSubItem55.Enabled = false;
			xAlarmListViewSubItem55.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem55.Image = null;
			xAlarmListViewSubItem55.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem55.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem55.InheritFont = true;
			xAlarmListViewSubItem55.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem55.Text = null;
			this.m_framingBitErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
			xAlarmListViewSubItem53,
			xAlarmListViewSubItem54,
			xAlarmListViewSubItem55});
			this.m_framingBitErrorItem.Text = "Framing-Bit";
			// 
			// m_crc6ErrorItem
			// 
			this.m_crc6ErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_crc6ErrorItem.Enabled = true;
			this.m_crc6ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_crc6ErrorItem.HistoryIndicatorPresent = true;
			this.m_crc6ErrorItem.HistoryOn = false;
			this.m_crc6ErrorItem.Image = null;
			this.m_crc6ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_crc6ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_crc6ErrorItem.InheritFont = true;
			this.m_crc6ErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_crc6ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem59.Enabled = false;
			xAlarmListViewSubItem59.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem59.Image = null;
			xAlarmListViewSubItem59.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem59.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem59.InheritFont = true;
			xAlarmListViewSubItem59.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem59.Text = null;
			xAlarmListViewSubItem60.Enabled = false;
			xAlarmListViewSubItem60.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem60.Image = null;
			xAlarmListViewSubItem60.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem60.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem60.InheritFont = true;
			xAlarmListViewSubItem60.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem60.Text = null;
			xAlarmListViewSubItem61.Enabled = false;
			xAlarmListViewSubItem61.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewSubItem61.Image = null;
			xAlarmListViewSubItem61.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewSubItem61.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewSubItem61.InheritFont = true;
			xAlarmListViewSubItem61.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewSubItem61.Text = null;
			this.m_crc6ErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
			xAlarmListViewSubItem59,
			xAlarmListViewSubItem60,
			xAlarmListViewSubItem61});
			this.m_crc6ErrorItem.Text = "CRC-6";
			this.m_lstErrorDs1.Items.AddRange(new XAlarmListViewItem[] {
			this.m_framingBitErrorItem,
			this.m_crc6ErrorItem});
			// 
			// m_lblErrorsRate
			// 
			this.m_lblErrorsRate.AutoSize = true;
			this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
			this.m_lblErrorsRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblErrorsRate.Location = new System.Drawing.Point(230, 2);
			this.m_lblErrorsRate.Name = "m_lblErrorsRate";
			this.m_lblErrorsRate.Size = new System.Drawing.Size(32, 14);
			this.m_lblErrorsRate.TabIndex = 318;
			this.m_lblErrorsRate.Text = "Rate";
			// 
			// m_lblErrorsCount
			// 
			this.m_lblErrorsCount.AutoSize = true;
			this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
			this.m_lblErrorsCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblErrorsCount.Location = new System.Drawing.Point(160, 2);
			this.m_lblErrorsCount.Name = "m_lblErrorsCount";
			this.m_lblErrorsCount.Size = new System.Drawing.Size(40, 14);
			this.m_lblErrorsCount.TabIndex = 317;
			this.m_lblErrorsCount.Text = "Count";
			// 
			// m_lblErrorsSeconds
			// 
			this.m_lblErrorsSeconds.AutoSize = true;
			this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
			this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblErrorsSeconds.Location = new System.Drawing.Point(86, 2);
			this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
			this.m_lblErrorsSeconds.Size = new System.Drawing.Size(53, 14);
			this.m_lblErrorsSeconds.TabIndex = 316;
			this.m_lblErrorsSeconds.Text = "Seconds";
			// 
			// m_lblErrors
			// 
			this.m_lblErrors.AutoSize = true;
			this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
			this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
			this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
			this.m_lblErrors.Name = "m_lblErrors";
			this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
			this.m_lblErrors.TabIndex = 315;
			this.m_lblErrors.Text = "Errors";
			// 
			// DS1ErrorsDetailedAppControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_lstErrorDs1);
			this.Controls.Add(this.m_lblErrorsRate);
			this.Controls.Add(this.m_lblErrorsCount);
			this.Controls.Add(this.m_lblErrorsSeconds);
			this.Controls.Add(this.m_lblErrors);
			this.Name = "DS1ErrorsDetailedAppControl";
			this.Size = new System.Drawing.Size(295, 62);
			this.AutoSize = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
