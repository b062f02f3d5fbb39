using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3ErrorsCondensedAppControl
    {
        private System.ComponentModel.IContainer components;
        private XAlarmListViewItem m_fasErrorItem;
        private XAlarmListView m_lstErrorE3;

        #region " Component Designer generated code "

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


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn XAlarmListViewColumn1 = new XAlarmListViewColumn();
            m_fasErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem fasSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem fasSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem fasSubItem3 = new XAlarmListViewSubItem();
            this.m_lstErrorE3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.SuspendLayout();
            // 
            // m_lstErrorE3
            // 
            this.m_lstErrorE3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorE3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorE3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorE3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorE3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            XAlarmListViewColumn1.Width = 70;
            this.m_lstErrorE3.Columns.AddRange(new Kernos.Windows.Controls.XAlarmListViewColumn[] { XAlarmListViewColumn1 });
            this.m_lstErrorE3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorE3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            this.m_lstErrorE3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorE3.HistoryIndicatorPresent = true;
            this.m_lstErrorE3.HistoryIndicatorWidth = 14;
            this.m_lstErrorE3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorE3.ItemHeight = 20;
            this.m_lstErrorE3.AutoSize = false;
            this.m_lstErrorE3.HistoryMode = Kernos.Windows.Controls.HistoryMode.DualMode;
            m_fasErrorItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            m_fasErrorItem.Enabled = true;
            m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9.0F);
            m_fasErrorItem.HistoryIndicatorPresent = true;
            m_fasErrorItem.HistoryOn = false;
            m_fasErrorItem.Image = null;
            m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_fasErrorItem.InheritFont = true;
            m_fasErrorItem.InheritHistoryIndicatorPresence = true;
            m_fasErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            fasSubItem1.Enabled = false;
            fasSubItem1.Font = new System.Drawing.Font("Tahoma", 9.0F);
            fasSubItem1.Image = null;
            fasSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasSubItem1.InheritFont = true;
            fasSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            fasSubItem1.Text = null;
            fasSubItem2.Enabled = false;
            fasSubItem2.Font = new System.Drawing.Font("Tahoma", 9.0F);
            fasSubItem2.Image = null;
            fasSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasSubItem2.InheritFont = true;
            fasSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            fasSubItem2.Text = null;
            fasSubItem3.Enabled = false;
            fasSubItem3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            fasSubItem3.Image = null;
            fasSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasSubItem3.InheritFont = true;
            fasSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            fasSubItem3.Text = null;
            m_fasErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { fasSubItem1, fasSubItem2, fasSubItem3 });
            m_fasErrorItem.Text = "FAS";
            this.m_lstErrorE3.Location = new System.Drawing.Point(0, 0);
            this.m_lstErrorE3.Name = "m_lstErrorE3";
            this.m_lstErrorE3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorE3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE3.Size = new System.Drawing.Size(90, 22);
            this.m_lstErrorE3.TabIndex = 314;
            this.m_lstErrorE3.TabStop = false;
            this.m_lstErrorE3.Text = "xAlarmListView2";
            this.m_lstErrorE3.Items.AddRange(new Kernos.Windows.Controls.XAlarmListViewItem[] { m_fasErrorItem });
            // 
            // E3ErrorsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorE3);
            this.Name = "E3ErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 22);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }
        #endregion
        public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }
    }
}
