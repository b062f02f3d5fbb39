/*
 * Shows the FAS error in a compact on-screen alarm list that holds one item, labelled FAS, with
 * three disabled sub-items. The constructor builds the list and then sets the localized label.
 * When the base class calls the wrap hook, the FAS item is wrapped as an alarm-error appendage
 * view item and published through FasErrorViewItem for a presenter to use.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    public class E4ErrorsCondensedAppControl : ApplicationControl, IE4ErrorsView
    {
        /// <summary>
        /// LoadStrings relies on m_fasErrorItem, which InitializeComponent creates, so the two
        /// calls must stay in this order.
        /// </summary>
        public E4ErrorsCondensedAppControl()
        {
            InitializeComponent();

            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Only the FAS item is wrapped; the list itself gets no view item of its own.
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);            
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // FasErrorViewItem is null from here until the next wrap.
            FasErrorViewItem = null;
        }

        private void LoadStrings()
        {
            m_fasErrorItem.Text = Properties.LanguageResources.ErrorFas;
        }

        public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.m_fasErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem21 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem31 = new XAlarmListViewSubItem();
            this.m_lstErrorE4 = new XAlarmListView();
            this.SuspendLayout();
            // 
            // m_lstErrorE4
            // 
            this.m_lstErrorE4.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorE4.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorE4.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorE4.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorE4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            this.m_lstErrorE4.Columns.AddRange(new XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstErrorE4.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorE4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorE4.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorE4.HistoryIndicatorPresent = true;
            this.m_lstErrorE4.HistoryIndicatorWidth = 14;
            this.m_lstErrorE4.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstErrorE4.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.ItemHeight = 20;
            this.m_lstErrorE4.Location = new System.Drawing.Point(0, 0);
            this.m_lstErrorE4.Name = "m_lstErrorE4";
            this.m_lstErrorE4.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorE4.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.AutoSize = false;
            this.m_lstErrorE4.Size = new System.Drawing.Size(90, 22);
            this.m_lstErrorE4.TabIndex = 314;
            this.m_lstErrorE4.TabStop = false;
            this.m_lstErrorE4.Text = "xAlarmListView2";
            // 
            // m_fasErrorItem
            // 
            this.m_fasErrorItem.AlarmState = XAlarmState.NotAvailable;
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
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.Image = null;
            xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem11.Text = null;
            xAlarmListViewSubItem21.Enabled = false;
            xAlarmListViewSubItem21.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem21.Image = null;
            xAlarmListViewSubItem21.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem21.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem21.InheritFont = true;
            xAlarmListViewSubItem21.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem21.Text = null;
            xAlarmListViewSubItem31.Enabled = false;
            xAlarmListViewSubItem31.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem31.Image = null;
            xAlarmListViewSubItem31.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem31.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem31.InheritFont = true;
            xAlarmListViewSubItem31.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem31.Text = null;
            this.m_fasErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem11,
            xAlarmListViewSubItem21,
            xAlarmListViewSubItem31});
            this.m_fasErrorItem.Text = "FAS";
            this.m_lstErrorE4.Items.AddRange(new XAlarmListViewItem[] {
            this.m_fasErrorItem});
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_lstErrorE4);
            this.Name = "E4ErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 22);
            this.AutoSize = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only item in m_lstErrorE4; its three sub-items start with no text.
        /// </summary>
        private XAlarmListViewItem m_fasErrorItem;
        private XAlarmListView m_lstErrorE4;
    }
}
