/*
 * Shows the LOF, AIS and RAI alarm rows of one alarm list view and exposes each row to a presenter
 * through IE4AlarmsView. The constructor builds the controls first and then replaces the
 * designer's literal row texts with localized strings. The base class calls the wrap override to
 * turn each row item into a view item and the unwrap override to clear them. Outside that span the
 * three view item properties are null.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4AlarmsCondensedAppControl : ApplicationControl, IE4AlarmsView
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        private XAlarmListView m_lstAlarmE4;

        #endregion

        #region Construction

        public E4AlarmsCondensedAppControl()
        {
            // Must run before LoadStrings, because LoadStrings writes to row items that
            // InitializeComponent creates.
            InitializeComponent();

            LoadStrings();
        }

        #endregion

        #region Base Class Extensions

        /// <summary>
        /// Each view item wraps its row item, so the presenter's updates go to that row's display.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
        }

        /// <summary>
        /// Dropping the wrappers leaves the properties null until the next wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
        }

        #endregion

        private void LoadStrings()
        {
            m_lofAlarmItem.Text = LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;
        }

        #region IE4AlarmsView Members
        /// <summary>
        /// Set only by the wrap and unwrap overrides; read by the presenter when it creates its
        /// item presenters.
        /// </summary>
        public IAlarmErrorAppendageViewItem LofAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The rows are added to the list as AIS, LOF, RAI, which differs from the order the fields
        /// are declared in. Each row carries three disabled sub items with no text.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.m_lofAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            this.m_aisAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            this.m_raiAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            this.m_lstAlarmE4 = new XAlarmListView();
            this.SuspendLayout();
            // 
            // m_lstAlarmE4
            // 
            this.m_lstAlarmE4.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmE4.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmE4.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmE4.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmE4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            this.m_lstAlarmE4.Columns.AddRange(new XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstAlarmE4.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmE4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmE4.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmE4.HistoryIndicatorPresent = true;
            this.m_lstAlarmE4.HistoryIndicatorWidth = 14;
            this.m_lstAlarmE4.HistoryMode = HistoryMode.DualMode;
            this.m_lstAlarmE4.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.ItemHeight = 20;
            this.m_lstAlarmE4.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmE4.Name = "m_lstAlarmE4";
            this.m_lstAlarmE4.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmE4.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.Size = new System.Drawing.Size(90, 62);
            this.m_lstAlarmE4.TabIndex = 312;
            this.m_lstAlarmE4.TabStop = false;
            this.m_lstAlarmE4.Text = "xAlarmListView1";
            this.m_lstAlarmE4.AutoSize = false;
            // 
            // m_lofAlarmItem
            // 
            this.m_lofAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.Image = null;
            xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem10.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Text = null;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.Image = null;
            xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem11.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem11.Text = null;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.Image = null;
            xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem12.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem12.Text = null;
            this.m_lofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11,
            xAlarmListViewSubItem12});
            this.m_lofAlarmItem.Text = "LOF";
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
            this.m_aisAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Text = null;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Text = null;
            this.m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_raiAlarmItem
            // 
            this.m_raiAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_raiAlarmItem.Enabled = true;
            this.m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiAlarmItem.HistoryOn = false;
            this.m_raiAlarmItem.Image = null;
            this.m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_raiAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_raiAlarmItem.InheritFont = true;
            this.m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem7.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Text = null;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.Image = null;
            xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem8.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem8.Text = null;
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.Image = null;
            xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem9.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem9.Text = null;
            this.m_raiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8,
            xAlarmListViewSubItem9});
            this.m_raiAlarmItem.Text = "RAI";
            // 
            // m_lstAlarmE4
            // 
            this.m_lstAlarmE4.Items.AddRange(new XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_lofAlarmItem,
            this.m_raiAlarmItem});
            // 
            // E4AlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmE4);
            this.Name = "E4AlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 62);
            this.AutoSize = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
