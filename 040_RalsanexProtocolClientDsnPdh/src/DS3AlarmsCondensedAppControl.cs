/*
 * Builds a fixed-size alarm panel: a single-column list view with four alarm rows (AIS, OOF, Idle,
 * RDI). Each row has three disabled sub-items and starts in the off state. The constructor lays
 * out the controls first, then overwrites the designer captions with localized text. On request,
 * the supplied UI factory wraps each row into a view item exposed through the IDS3AlarmsView
 * properties, and unwrapping clears those references again.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using System.ComponentModel;
using System.Drawing;
namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DS3AlarmsCondensedAppControl : ApplicationControl, IDS3AlarmsView
	{
		public DS3AlarmsCondensedAppControl()
		{
			// Must run before LoadStrings, because it creates the row objects whose Text is set
			// there.
			InitializeComponent();

			LoadStrings();
		}

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			// Each row gets its own view item, and the presenter later reads these properties to
			// build one presenter per alarm.
			AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
			RdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
			IdleAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_idleAlarmItem);
			OofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_oofAlarmItem);
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			AisAlarmViewItem = null;
			RdiAlarmViewItem = null;
			IdleAlarmViewItem = null;
			OofAlarmViewItem = null;
		}

		private void LoadStrings()
		{
			// Replaces the hard-coded captions set in InitializeComponent with resource strings,
			// so the labels follow the current language.
			m_oofAlarmItem.Text = Properties.LanguageResources.AlarmOof;
			m_aisAlarmItem.Text = Properties.LanguageResources.AlarmAis;
			m_idleAlarmItem.Text = Properties.LanguageResources.Ds3AlarmIdle;
			m_rdiAlarmItem.Text = Properties.LanguageResources.Ds3AlarmRdi;
		}

		public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }

		public IAlarmErrorAppendageViewItem RdiAlarmViewItem { get; private set; }

		public IAlarmErrorAppendageViewItem IdleAlarmViewItem { get; private set; }

		public IAlarmErrorAppendageViewItem OofAlarmViewItem { get; private set; }

		#region Member Variables

		private System.ComponentModel.IContainer components;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_rdiAlarmItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_idleAlarmItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_oofAlarmItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmDs3;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			} 

			base.Dispose(disposing);
		} 

		/// <summary>
		/// Gives each sub-item the same disabled, empty look; it is called for the three sub-items
		/// of each of the four rows.
		/// </summary>
		private static void InitializeSubItem(Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem subItem)
		{
			subItem.Enabled = false;
			subItem.Font = new System.Drawing.Font("Tahoma", 9F);
			subItem.Image = null;
			subItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			subItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			subItem.InheritFont = true;
			subItem.StringAlignment = System.Drawing.StringAlignment.Near;
			subItem.Text = null;
		}

		/// <summary>
		/// Row order on screen comes from the Items array below (AIS, OOF, Idle, RDI), not from the
		/// order in which the fields are declared or created.
		/// </summary>
		private void InitializeComponent()
		{
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn alarmColumn = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem aisSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem aisSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem aisSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_rdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem rdiSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem rdiSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem rdiSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_idleAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem idleSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem idleSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem idleSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_oofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem oofSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem oofSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem oofSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
			this.m_lstAlarmDs3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
			this.SuspendLayout();
			//
			// m_lstAlarmDs3
			//
			this.m_lstAlarmDs3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_lstAlarmDs3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstAlarmDs3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
			this.m_lstAlarmDs3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_lstAlarmDs3.BackColor = System.Drawing.Color.Transparent;
			this.m_lstAlarmDs3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			alarmColumn.Width = 70;
			this.m_lstAlarmDs3.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {alarmColumn});
			this.m_lstAlarmDs3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
			this.m_lstAlarmDs3.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lstAlarmDs3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lstAlarmDs3.HistoryIndicatorPresent = true;
			this.m_lstAlarmDs3.HistoryIndicatorWidth = 14;
			this.m_lstAlarmDs3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
			this.m_lstAlarmDs3.ItemHeight = 20;
			this.m_lstAlarmDs3.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
																									this.m_aisAlarmItem, 
																									this.m_oofAlarmItem, 
																									this.m_idleAlarmItem, 
																									this.m_rdiAlarmItem});
			this.m_lstAlarmDs3.Location = new System.Drawing.Point(0, 0);
			this.m_lstAlarmDs3.Name = "m_lstAlarmDs3";
			this.m_lstAlarmDs3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
			this.m_lstAlarmDs3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstAlarmDs3.Size = new System.Drawing.Size(90, 81);
			this.m_lstAlarmDs3.TabIndex = 312;
			this.m_lstAlarmDs3.TabStop = false;
			this.m_lstAlarmDs3.Text = "m_lstAlarmDs3";
			this.m_lstAlarmDs3.HistoryMode = HistoryMode.DualMode;
			this.m_lstAlarmDs3.AutoSize = false;
			//
			// m_aisAlarmItem
			//
			this.m_aisAlarmItem.AlarmState = XAlarmState.AlarmOff;
			this.m_aisAlarmItem.Enabled = true;
			this.m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_aisAlarmItem.HistoryIndicatorPresent = true;
			this.m_aisAlarmItem.HistoryOn = false;
			this.m_aisAlarmItem.Image = null;
			this.m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_aisAlarmItem.InheritFont = true;
			this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
			this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
			InitializeSubItem(aisSubItem1);
			InitializeSubItem(aisSubItem2);
			InitializeSubItem(aisSubItem3);
			this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {aisSubItem1, aisSubItem2, aisSubItem3});
			this.m_aisAlarmItem.Text = "AIS";
			//
			// m_rdiAlarmItem
			//
			this.m_rdiAlarmItem.AlarmState = XAlarmState.AlarmOff;
			this.m_rdiAlarmItem.Enabled = true;
			this.m_rdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
			this.m_rdiAlarmItem.HistoryOn = false;
			this.m_rdiAlarmItem.Image = null;
			this.m_rdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_rdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_rdiAlarmItem.InheritFont = true;
			this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
			this.m_rdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
			InitializeSubItem(rdiSubItem1);
			InitializeSubItem(rdiSubItem2);
			InitializeSubItem(rdiSubItem3);
			this.m_rdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {rdiSubItem1, rdiSubItem2, rdiSubItem3});
			this.m_rdiAlarmItem.Text = "RDI";
			//
			// m_idleAlarmItem
			//
			this.m_idleAlarmItem.AlarmState = XAlarmState.AlarmOff;
			this.m_idleAlarmItem.Enabled = true;
			this.m_idleAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_idleAlarmItem.HistoryIndicatorPresent = true;
			this.m_idleAlarmItem.HistoryOn = false;
			this.m_idleAlarmItem.Image = null;
			this.m_idleAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_idleAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_idleAlarmItem.InheritFont = true;
			this.m_idleAlarmItem.InheritHistoryIndicatorPresence = true;
			this.m_idleAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
			InitializeSubItem(idleSubItem1);
			InitializeSubItem(idleSubItem2);
			InitializeSubItem(idleSubItem3);
			this.m_idleAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {idleSubItem1, idleSubItem2, idleSubItem3});
			this.m_idleAlarmItem.Text = "Idle";
			//
			// m_oofAlarmItem
			//
			this.m_oofAlarmItem.AlarmState = XAlarmState.AlarmOff;
			this.m_oofAlarmItem.Enabled = true;
			this.m_oofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_oofAlarmItem.HistoryIndicatorPresent = true;
			this.m_oofAlarmItem.HistoryOn = false;
			this.m_oofAlarmItem.Image = null;
			this.m_oofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_oofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_oofAlarmItem.InheritFont = true;
			this.m_oofAlarmItem.InheritHistoryIndicatorPresence = true;
			this.m_oofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
			InitializeSubItem(oofSubItem1);
			InitializeSubItem(oofSubItem2);
			InitializeSubItem(oofSubItem3);
			this.m_oofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {oofSubItem1, oofSubItem2, oofSubItem3});
			this.m_oofAlarmItem.Text = "OOF";
			//
			// DS3AlarmsCondensedAppControl
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_lstAlarmDs3);
			this.Name = "DS3AlarmsCondensedAppControl";
			this.Size = new System.Drawing.Size(90, 81);
			this.AutoSize = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
