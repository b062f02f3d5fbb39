/*
 * Shows E1 error results as one alarm list with a header row of labels and three rows: FAS, CRC-4
 * and E-Bit. The constructor builds the controls and then replaces their designer text with
 * localized strings. When the framework wraps the controls, each row is exposed through
 * IE1ErrorsView as a view item made by the UI factory, which is what the presenter binds to.
 * Unwrapping clears those properties again.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class E1ErrorsDetailedAppControl : ApplicationControl, IE1ErrorsView
	{
		#region IE1ErrorsView

		/// <summary>
		/// Null until OnWrapControlsInViewItems runs and again after OnUnwrapControlsFromViewItems.
		/// </summary>
		public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem Crc4ErrorViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem EBitErrorViewItem { get; private set; }
		
		#endregion
		
		#region Constructors...
		
		public E1ErrorsDetailedAppControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the labels and rows that this call
			// sets text on.
			LoadStrings();
		}
		
		#endregion
		
		#region ApplicationControl Members...
		
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
			Crc4ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_crc4ErrorItem);
			EBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_eBitErrorItem);
		}
		
		protected override void OnUnwrapControlsFromViewItems()
		{
			FasErrorViewItem = null;
			Crc4ErrorViewItem = null;
			EBitErrorViewItem = null;
		}
		
		private void LoadStrings()
		{
			m_lblErrors.Text = Properties.LanguageResources.Errors;
			m_lblErrorsSeconds.Text = Properties.LanguageResources.Seconds;
			m_lblErrorsCount.Text = Properties.LanguageResources.Count;
			m_lblErrorsRate.Text = Properties.LanguageResources.Rate;
			// Overwrites the fixed designer texts such as "FAS" and "CRC-4" with resource strings.
			m_fasErrorItem.Text = Properties.LanguageResources.ErrorFas;
			m_crc4ErrorItem.Text = Properties.LanguageResources.E1ErrorCrc4;
			m_eBitErrorItem.Text = Properties.LanguageResources.E1ErrorEBit;
		}
		
		#endregion
		
		#region Dispose
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion
		
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private XAlarmListViewItem m_fasErrorItem;
		private XAlarmListViewItem m_crc4ErrorItem;
		private XAlarmListViewItem m_eBitErrorItem;
		private XAlarmListView m_lstErrorE1;
		private XTransparentLabel m_lblErrorsRate;
		private XTransparentLabel m_lblErrorsCount;
		private XTransparentLabel m_lblErrorsSeconds;
		private XTransparentLabel m_lblErrors;
		
		/// <summary>
		/// The four columns (70+67+67+80 = 284 px) fit the 295 px list. Each row has three subitems
		/// for the Seconds, Count and Rate columns after its name. The header labels sit at x = 1,
		/// 84, 160 and 230 on the 20 px strip above the list at y = 20. The E-Bit row is added to
		/// the list before its properties are set; this works because the item object was created
		/// at the top.
		/// </summary>
		private void InitializeComponent()
		{
			XAlarmListViewColumn xAlarmListViewHeader5 = new XAlarmListViewColumn();
			XAlarmListViewColumn xAlarmListViewHeader6 = new XAlarmListViewColumn();
			XAlarmListViewColumn xAlarmListViewHeader7 = new XAlarmListViewColumn();
			XAlarmListViewColumn xAlarmListViewHeader8 = new XAlarmListViewColumn();
			this.m_fasErrorItem = new XAlarmListViewItem();
			XAlarmListViewSubItem xAlarmListViewItemData13 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData14 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData15 = new XAlarmListViewSubItem();
			this.m_crc4ErrorItem = new XAlarmListViewItem();
			XAlarmListViewSubItem xAlarmListViewItemData16 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData17 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData18 = new XAlarmListViewSubItem();
			this.m_eBitErrorItem = new XAlarmListViewItem();
			XAlarmListViewSubItem xAlarmListViewItemData19 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData20 = new XAlarmListViewSubItem();
			XAlarmListViewSubItem xAlarmListViewItemData21 = new XAlarmListViewSubItem();
			this.m_lstErrorE1 = new XAlarmListView();
			this.m_lblErrorsRate = new XTransparentLabel();
			this.m_lblErrorsCount = new XTransparentLabel();
			this.m_lblErrorsSeconds = new XTransparentLabel();
			this.m_lblErrors = new XTransparentLabel();
			this.SuspendLayout();
			// 
			// m_lstErrorE1
			// 
			this.m_lstErrorE1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_lstErrorE1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorE1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
			this.m_lstErrorE1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_lstErrorE1.BackColor = System.Drawing.Color.Transparent;
			this.m_lstErrorE1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			xAlarmListViewHeader5.Width = 70;
			xAlarmListViewHeader6.Width = 67;
			xAlarmListViewHeader7.Width = 67;
			xAlarmListViewHeader8.Width = 80;
			this.m_lstErrorE1.Columns.AddRange(new XAlarmListViewColumn[] {
				xAlarmListViewHeader5,
				xAlarmListViewHeader6,
				xAlarmListViewHeader7,
				xAlarmListViewHeader8});
			this.m_lstErrorE1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
			this.m_lstErrorE1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lstErrorE1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lstErrorE1.HistoryIndicatorPresent = true;
			this.m_lstErrorE1.HistoryIndicatorWidth = 14;
			this.m_lstErrorE1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
			this.m_lstErrorE1.ItemHeight = 20;
			this.m_lstErrorE1.AutoSize = false;
			this.m_lstErrorE1.HistoryMode = HistoryMode.DualMode;
			// 
			// m_fasErrorItem
			// 
			this.m_fasErrorItem.AlarmState = XAlarmState.AlarmOff;
			this.m_fasErrorItem.Enabled = true;
			this.m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_fasErrorItem.HistoryIndicatorPresent = true;
			this.m_fasErrorItem.HistoryOn = false;
			this.m_fasErrorItem.Image = null;
			this.m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_fasErrorItem.InheritFont = true;
			this.m_fasErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_fasErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData13.Enabled = false;
			xAlarmListViewItemData13.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData13.Image = null;
			xAlarmListViewItemData13.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData13.InheritFont = true;
			xAlarmListViewItemData13.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData13.Text = null;
			xAlarmListViewItemData14.Enabled = false;
			xAlarmListViewItemData14.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData14.Image = null;
			xAlarmListViewItemData14.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData14.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData14.InheritFont = true;
			xAlarmListViewItemData14.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData14.Text = null;
			xAlarmListViewItemData15.Enabled = false;
			xAlarmListViewItemData15.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData15.Image = null;
			xAlarmListViewItemData15.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData15.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData15.InheritFont = true;
			xAlarmListViewItemData15.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData15.Text = null;
			this.m_fasErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
				xAlarmListViewItemData13,
				xAlarmListViewItemData14,
				xAlarmListViewItemData15});
			this.m_fasErrorItem.Text = "FAS";
			// 
			// m_crc4ErrorItem
			// 
			this.m_crc4ErrorItem.AlarmState = XAlarmState.AlarmOff;
			this.m_crc4ErrorItem.Enabled = true;
			this.m_crc4ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_crc4ErrorItem.HistoryIndicatorPresent = true;
			this.m_crc4ErrorItem.HistoryOn = false;
			this.m_crc4ErrorItem.Image = null;
			this.m_crc4ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_crc4ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_crc4ErrorItem.InheritFont = true;
			this.m_crc4ErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_crc4ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData16.Enabled = false;
			xAlarmListViewItemData16.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData16.Image = null;
			xAlarmListViewItemData16.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData16.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData16.InheritFont = true;
			xAlarmListViewItemData16.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData16.Text = null;
			xAlarmListViewItemData17.Enabled = false;
			xAlarmListViewItemData17.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData17.Image = null;
			xAlarmListViewItemData17.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData17.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData17.InheritFont = true;
			xAlarmListViewItemData17.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData17.Text = null;
			xAlarmListViewItemData18.Enabled = false;
			xAlarmListViewItemData18.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData18.Image = null;
			xAlarmListViewItemData18.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData18.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData18.InheritFont = true;
			xAlarmListViewItemData18.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData18.Text = null;
			this.m_crc4ErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
				xAlarmListViewItemData16,
				xAlarmListViewItemData17,
				xAlarmListViewItemData18});
			this.m_crc4ErrorItem.Text = "CRC-4";
			this.m_lstErrorE1.Items.AddRange(new XAlarmListViewItem[] {
				this.m_fasErrorItem,
				this.m_crc4ErrorItem,
				this.m_eBitErrorItem});
			// 
			// m_eBitErrorItem
			// 
			this.m_eBitErrorItem.AlarmState = XAlarmState.AlarmOff;
			this.m_eBitErrorItem.Enabled = true;
			this.m_eBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_eBitErrorItem.HistoryIndicatorPresent = true;
			this.m_eBitErrorItem.HistoryOn = false;
			this.m_eBitErrorItem.Image = null;
			this.m_eBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_eBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_eBitErrorItem.InheritFont = true;
			this.m_eBitErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_eBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData19.Enabled = false;
			xAlarmListViewItemData19.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData19.Image = null;
			xAlarmListViewItemData19.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData19.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData19.InheritFont = true;
			xAlarmListViewItemData19.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData19.Text = null;
			xAlarmListViewItemData20.Enabled = false;
			xAlarmListViewItemData20.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData20.Image = null;
			xAlarmListViewItemData20.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData20.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData20.InheritFont = true;
			xAlarmListViewItemData20.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData20.Text = null;
			xAlarmListViewItemData21.Enabled = false;
			xAlarmListViewItemData21.Font = new System.Drawing.Font("Tahoma", 9F);
			xAlarmListViewItemData21.Image = null;
			xAlarmListViewItemData21.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			xAlarmListViewItemData21.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			xAlarmListViewItemData21.InheritFont = true;
			xAlarmListViewItemData21.StringAlignment = System.Drawing.StringAlignment.Near;
			xAlarmListViewItemData21.Text = null;
			this.m_eBitErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
				xAlarmListViewItemData19,
				xAlarmListViewItemData20,
				xAlarmListViewItemData21});
			this.m_eBitErrorItem.Text = "E-Bit";
			this.m_lstErrorE1.Location = new System.Drawing.Point(0, 20);
			this.m_lstErrorE1.Name = "m_lstErrorE1";
			this.m_lstErrorE1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
			this.m_lstErrorE1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorE1.Size = new System.Drawing.Size(295, 62);
			this.m_lstErrorE1.TabIndex = 314;
			this.m_lstErrorE1.TabStop = false;
			this.m_lstErrorE1.Text = "xAlarmListView2";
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
			this.m_lblErrorsSeconds.Location = new System.Drawing.Point(84, 2);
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
			// E1ErrorsDetailedAppControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_lstErrorE1);
			this.Controls.Add(this.m_lblErrorsRate);
			this.Controls.Add(this.m_lblErrorsCount);
			this.Controls.Add(this.m_lblErrorsSeconds);
			this.Controls.Add(this.m_lblErrors);
			this.Name = "E1ErrorsDetailedAppControl";
			this.Size = new System.Drawing.Size(295, 82);
			this.AutoSize = false;
			this.ResumeLayout(false);
		}
	
		#endregion
	}
}
