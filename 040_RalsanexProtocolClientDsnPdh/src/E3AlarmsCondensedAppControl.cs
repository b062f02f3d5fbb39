using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E3AlarmsCondensedAppControl : ApplicationControl, IE3AlarmsView
    {
        #region "Private Components"
        
        private System.ComponentModel.IContainer components;

        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        
        private XAlarmListView m_lstAlarmE3;
        
        #endregion

        #region "Constructors"
        
        public E3AlarmsCondensedAppControl()
        {
            InitializeComponent();

            LoadStrings();
        }
        
        #endregion

        #region "Base Overridden Method(s)"
        
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LofAlarmViewItem  = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem  = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem  = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
        }
        
        #endregion
        
        #region "Private Method(s)"
        
        private void LoadStrings()
        {
            m_lofAlarmItem.Text = Properties.LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = Properties.LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = Properties.LanguageResources.AlarmRai;
        }
        
        #endregion
        
        ///////////////////////////////////////////////////////////
        #region "IE3AlarmView Implementation"
        public IAlarmErrorAppendageViewItem LofAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }
        #endregion

        ///////////////////////////////////////////////////////////
        #region "Designer Generated Code - Do not edit this section!"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_lstAlarmE3 = new XAlarmListView();
            this.m_lofAlarmItem = new XAlarmListViewItem();
            this.m_aisAlarmItem = new XAlarmListViewItem();
            this.m_raiAlarmItem = new XAlarmListViewItem();
            var TableColumnHeader1 = new XAlarmListViewColumn();
            var TableSubItem1 = new XAlarmListViewSubItem();
            var TableSubItem2 = new XAlarmListViewSubItem();
            var TableSubItem3 = new XAlarmListViewSubItem();
            var TableSubItem4 = new XAlarmListViewSubItem();
            var TableSubItem5 = new XAlarmListViewSubItem();
            var TableSubItem6 = new XAlarmListViewSubItem();
            var TableSubItem7 = new XAlarmListViewSubItem();
            var TableSubItem8 = new XAlarmListViewSubItem();
            var TableSubItem9 = new XAlarmListViewSubItem();
            this.SuspendLayout();
            //
            //m_lstAlarmE3
            //
            this.m_lstAlarmE3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmE3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmE3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmE3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmE3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            TableColumnHeader1.Width = 70;
            this.m_lstAlarmE3.Columns.AddRange(new XAlarmListViewColumn[] { TableColumnHeader1 });
            this.m_lstAlarmE3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmE3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmE3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmE3.HistoryIndicatorPresent = true;
            this.m_lstAlarmE3.HistoryIndicatorWidth = 14;
            this.m_lstAlarmE3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.ItemHeight = 20;
            this.m_lstAlarmE3.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmE3.AutoSize = false;
            this.m_lstAlarmE3.Name = "m_lstAlarmE3";
            this.m_lstAlarmE3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmE3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.Size = new System.Drawing.Size(90, 62);
            this.m_lstAlarmE3.TabIndex = 312;
            this.m_lstAlarmE3.HistoryMode = HistoryMode.DualMode;
            this.m_lstAlarmE3.TabStop = false;
            this.m_lstAlarmE3.Text = "xAlarmListView1";
            //
            //m_lofAlarmItem
            //
            this.m_lofAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem1.Enabled = false;
            TableSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem1.Image = null;
            TableSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem1.InheritFont = true;
            TableSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem1.Text = null;
            TableSubItem2.Enabled = false;
            TableSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem2.Image = null;
            TableSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem2.InheritFont = true;
            TableSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem2.Text = null;
            TableSubItem3.Enabled = false;
            TableSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem3.Image = null;
            TableSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem3.InheritFont = true;
            TableSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem3.Text = null;
            this.m_lofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { TableSubItem1, TableSubItem2, TableSubItem3 });
            this.m_lofAlarmItem.Text = "LOF";
            //
            //m_aisAlarmItem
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
            TableSubItem4.Enabled = false;
            TableSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem4.Image = null;
            TableSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem4.InheritFont = true;
            TableSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem4.Text = null;
            TableSubItem5.Enabled = false;
            TableSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem5.Image = null;
            TableSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem5.InheritFont = true;
            TableSubItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem5.Text = null;
            TableSubItem6.Enabled = false;
            TableSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem6.Image = null;
            TableSubItem6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem6.InheritFont = true;
            TableSubItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem6.Text = null;
            this.m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { TableSubItem4, TableSubItem5, TableSubItem6 });
            this.m_aisAlarmItem.Text = "AIS";
            //
            //m_raiAlarmItem
            //
            this.m_raiAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_raiAlarmItem.Enabled = true;
            this.m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiAlarmItem.HistoryOn = false;
            this.m_raiAlarmItem.Image = null;
            this.m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_raiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_raiAlarmItem.InheritFont = true;
            this.m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem7.Enabled = false;
            TableSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem7.Image = null;
            TableSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem7.InheritFont = true;
            TableSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem7.Text = null;
            TableSubItem8.Enabled = false;
            TableSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem8.Image = null;
            TableSubItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem8.InheritFont = true;
            TableSubItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem8.Text = null;
            TableSubItem9.Enabled = false;
            TableSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            TableSubItem9.Image = null;
            TableSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            TableSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            TableSubItem9.InheritFont = true;
            TableSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            TableSubItem9.Text = null;
            this.m_raiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { TableSubItem7, TableSubItem8, TableSubItem9 });
            this.m_raiAlarmItem.Text = "RAI";
            this.m_lstAlarmE3.Items.AddRange(new XAlarmListViewItem[] { this.m_aisAlarmItem, this.m_lofAlarmItem, this.m_raiAlarmItem });
            //
            //E3AlarmsCondensedAppControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmE3);
            this.Name = "E3AlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 62);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
