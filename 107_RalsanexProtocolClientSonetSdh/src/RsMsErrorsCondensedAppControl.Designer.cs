using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	partial class RsMsErrorsCondensedAppControl
	{
		private System.ComponentModel.IContainer components;

		private XAlarmListView m_lstErrorRsMs;
		private XAlarmListViewItem m_fasErrorItem;
		private XAlarmListViewSubItem m_fasSubItem1;
		private XAlarmListViewSubItem m_fasSubItem2;
		private XAlarmListViewSubItem m_fasSubItem3;
		private XAlarmListViewItem m_b1ErrorItem;
		private XAlarmListViewSubItem m_b1SubItem1;
		private XAlarmListViewSubItem m_b1SubItem2;
		private XAlarmListViewSubItem m_b1SubItem3;
		private XAlarmListViewItem m_b2ErrorItem;
		private XAlarmListViewSubItem m_b2SubItem1;
		private XAlarmListViewSubItem m_b2SubItem2;
		private XAlarmListViewSubItem m_b2SubItem3;
		private XAlarmListViewItem m_reiErrorItem;
		private XAlarmListViewSubItem m_reiSubItem1;
		private XAlarmListViewSubItem m_reiSubItem2;
		private XAlarmListViewSubItem m_reiSubItem3;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			XAlarmListViewColumn errorColumn = new XAlarmListViewColumn();
			this.m_lstErrorRsMs = new XAlarmListView();
			this.m_fasErrorItem = new XAlarmListViewItem();
			this.m_fasSubItem1 = new XAlarmListViewSubItem();
			this.m_fasSubItem2 = new XAlarmListViewSubItem();
			this.m_fasSubItem3 = new XAlarmListViewSubItem();
			this.m_b1ErrorItem = new XAlarmListViewItem();
			this.m_b1SubItem1 = new XAlarmListViewSubItem();
			this.m_b1SubItem2 = new XAlarmListViewSubItem();
			this.m_b1SubItem3 = new XAlarmListViewSubItem();
			this.m_b2ErrorItem = new XAlarmListViewItem();
			this.m_b2SubItem1 = new XAlarmListViewSubItem();
			this.m_b2SubItem2 = new XAlarmListViewSubItem();
			this.m_b2SubItem3 = new XAlarmListViewSubItem();
			this.m_reiErrorItem = new XAlarmListViewItem();
			this.m_reiSubItem1 = new XAlarmListViewSubItem();
			this.m_reiSubItem2 = new XAlarmListViewSubItem();
			this.m_reiSubItem3 = new XAlarmListViewSubItem();
			this.SuspendLayout();
			// 
			// m_lstErrorRsMs
			// 
			this.m_lstErrorRsMs.AlarmOffColor = Color.FromArgb(166, 224, 166);
			this.m_lstErrorRsMs.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
			this.m_lstErrorRsMs.AlarmOnColor = Color.FromArgb(214, 19, 7);
			this.m_lstErrorRsMs.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
			this.m_lstErrorRsMs.BackColor = Color.Transparent;
			this.m_lstErrorRsMs.BorderColor = Color.FromArgb(139, 179, 218);
			errorColumn.Width = 70;
			this.m_lstErrorRsMs.Columns.AddRange(new XAlarmListViewColumn[] { errorColumn });
			this.m_lstErrorRsMs.DisabledTextColor = Color.FromArgb(178, 178, 178);
			this.m_lstErrorRsMs.Font = new Font("Tahoma", 9F);
			this.m_lstErrorRsMs.GridLinesColor = Color.FromArgb(242, 242, 242);
			this.m_lstErrorRsMs.HistoryHorizontalGridLineVisible = true;
			this.m_lstErrorRsMs.HistoryIndicatorPresent = true;
			this.m_lstErrorRsMs.HistoryIndicatorWidth = 14;
			this.m_lstErrorRsMs.HistoryMode = HistoryMode.OnOff;
			this.m_lstErrorRsMs.HistoryOnColor = Color.FromArgb(255, 216, 0);
			this.m_lstErrorRsMs.ItemHeight = 20;
			this.m_lstErrorRsMs.Items.AddRange(new XAlarmListViewItem[] {
				this.m_fasErrorItem,
				this.m_b1ErrorItem,
				this.m_b2ErrorItem,
				this.m_reiErrorItem});
			this.m_lstErrorRsMs.Location = new Point(0, 0);
			this.m_lstErrorRsMs.Name = "m_lstErrorRsMs";
			this.m_lstErrorRsMs.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
			this.m_lstErrorRsMs.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
			this.m_lstErrorRsMs.Size = new Size(87, 82);
			this.m_lstErrorRsMs.TabIndex = 10;
			this.m_lstErrorRsMs.TabStop = false;
			this.m_lstErrorRsMs.Text = "xAlarmListView1";
			// 
			// error rows
			// 
			ConfigureErrorItem(this.m_fasErrorItem, "FAS-S", this.m_fasSubItem1, this.m_fasSubItem2, this.m_fasSubItem3);
			ConfigureErrorItem(this.m_b1ErrorItem, "B1", this.m_b1SubItem1, this.m_b1SubItem2, this.m_b1SubItem3);
			ConfigureErrorItem(this.m_b2ErrorItem, "B2", this.m_b2SubItem1, this.m_b2SubItem2, this.m_b2SubItem3);
			ConfigureErrorItem(this.m_reiErrorItem, "REI-L", this.m_reiSubItem1, this.m_reiSubItem2, this.m_reiSubItem3);
			// 
			// RsMsErrorsCondensedAppControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.m_lstErrorRsMs);
			this.Name = "RsMsErrorsCondensedAppControl";
			this.Size = new Size(87, 82);
			this.ResumeLayout(false);
		}

		private static void ConfigureErrorItem( XAlarmListViewItem item, string text, params XAlarmListViewSubItem[] subItems )
		{
			item.AlarmState = XAlarmState.AlarmOff;
			item.Enabled = true;
			item.Font = new Font("Tahoma", 9F);
			item.HistoryIndicatorPresent = true;
			item.HistoryOn = false;
			item.HistoryState = XHistoryState.HistoryOff;
			item.Image = null;
			item.ImageAlign = ContentAlignment.TopCenter;
			item.ImageMargins = new Margins(2, 2, 2, 2);
			item.InheritFont = true;
			item.InheritHistoryIndicatorPresence = true;
			item.StringAlignment = StringAlignment.Near;
			item.SubItems.AddRange(subItems);
			item.Text = text;

			foreach( XAlarmListViewSubItem subItem in subItems )
			{
				ConfigureSubItem(subItem);
			}
		}

		private static void ConfigureSubItem( XAlarmListViewSubItem subItem )
		{
			subItem.Enabled = false;
			subItem.Font = new Font("Tahoma", 9F);
			subItem.Image = null;
			subItem.ImageAlign = ContentAlignment.TopCenter;
			subItem.ImageMargins = new Margins(2, 2, 2, 2);
			subItem.InheritFont = true;
			subItem.StringAlignment = StringAlignment.Center;
			subItem.Text = null;
		}

		#endregion
	}
}
