/*
 * Shows a column of lower-order path alarm rows and hands each row to the rest of the application
 * as a view item built by a UI factory. InitializeComponent builds the list with ten rows in a
 * fixed order. SetMode then stores the SONET/SDH mode, removes or restores the RFI row, and
 * relabels every row for that mode. The view-item properties hold values only between
 * OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems, and are null outside that window.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopAlarmsCondensedAppControl : ApplicationControl, ILopAlarmsView
    {
        SonetSdhMode m_sonetSdhMode;
        /// <summary>
        /// Last flag passed to SetMode; while it is true the RFI row is kept out of the list.
        /// </summary>
        bool m_tu3Lop;
        IContainer components;
        XAlarmListView m_lstAlarmLo;
        /// <summary>
        /// The row fields keep the item objects themselves, so a row taken out of m_lstAlarmLo
        /// still exists and SetMode can insert the same object again.
        /// </summary>
        XAlarmListViewItem m_loAisAlarmItem;
        XAlarmListViewItem m_loLopAlarmItem;
        XAlarmListViewItem m_loUneqAlarmItem;
        XAlarmListViewItem m_loTimAlarmItem;
        XAlarmListViewItem m_loPlmAlarmItem;
        XAlarmListViewItem m_loRfiAlarmItem;
        XAlarmListViewItem m_loRdiAlarmItem;
        XAlarmListViewItem m_loVcdAlarmItem;
        XAlarmListViewItem m_loVpdAlarmItem;
        XAlarmListViewItem m_loVsdAlarmItem;

        public LopAlarmsCondensedAppControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps each row item in an alarm/error appendage view item from the factory and publishes
        /// it through the matching ILopAlarmsView property. The RFI row is wrapped even while
        /// SetMode has removed it from the list.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LoAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loAisAlarmItem);
            LoLopAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loLopAlarmItem);
            LoRfiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loRfiAlarmItem);
            LoTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTimAlarmItem);
            LoPlmAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loPlmAlarmItem);
            LoUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loUneqAlarmItem);
            LoRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loRdiAlarmItem);
            LoVsdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVsdAlarmItem);
            LoVcdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVcdAlarmItem);
            LoVpdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVpdAlarmItem);
        }

        /// <summary>
        /// Clears every published view item so that no wrapper stays reachable after unwrapping;
        /// the row items underneath are kept.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LoAisAlarmViewItem = null;
            LoLopAlarmViewItem = null;
            LoRfiAlarmViewItem = null;
            LoTimAlarmViewItem = null;
            LoPlmAlarmViewItem = null;
            LoUneqAlarmViewItem = null;
            LoRdiAlarmViewItem = null;
            LoVsdAlarmViewItem = null;
            LoVcdAlarmViewItem = null;
            LoVpdAlarmViewItem = null;
        }

        /// <summary>
        /// Sets each row's label from LanguageResources. Any mode other than SonetSdhMode.Sonet
        /// takes the SDH strings, so the designer texts such as "AIS-V" last only until the first
        /// SetMode call.
        /// </summary>
        void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loAisAlarmItem.Text = LanguageResources.SonetLopAlarmAis;
                m_loLopAlarmItem.Text = LanguageResources.SonetLopAlarmLop;
                m_loRfiAlarmItem.Text = LanguageResources.SonetLopAlarmRfi;
                m_loTimAlarmItem.Text = LanguageResources.SonetLopAlarmTim;
                m_loPlmAlarmItem.Text = LanguageResources.SonetLopAlarmPlm;
                m_loUneqAlarmItem.Text = LanguageResources.SonetLopAlarmUneq;
                m_loRdiAlarmItem.Text = LanguageResources.SonetLopAlarmRdi;
                m_loVsdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVsd;
                m_loVcdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVcd;
                m_loVpdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVpd;
            }
            else
            {
                m_loAisAlarmItem.Text = LanguageResources.SdhLopAlarmAis;
                m_loLopAlarmItem.Text = LanguageResources.SdhLopAlarmLop;
                m_loRfiAlarmItem.Text = LanguageResources.SdhLopAlarmRfi;
                m_loTimAlarmItem.Text = LanguageResources.SdhLopAlarmTim;
                m_loPlmAlarmItem.Text = LanguageResources.SdhLopAlarmPlm;
                m_loUneqAlarmItem.Text = LanguageResources.SdhLopAlarmUneq;
                m_loRdiAlarmItem.Text = LanguageResources.SdhLopAlarmRdi;
                m_loVsdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVsd;
                m_loVcdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVcd;
                m_loVpdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVpd;
            }
        }

        #region ILopAlarmsView Members

        public IAlarmErrorAppendageViewItem LoAisAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoLopAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoRfiAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoTimAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoPlmAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoUneqAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoRdiAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoVsdAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoVcdAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoVpdAlarmViewItem { get; private set; }

        /// <summary>
        /// The Contains checks make repeated calls with the same flag harmless: a second true call
        /// finds nothing to remove, and a second false call finds RFI already present.
        /// </summary>
        public void SetMode(SonetSdhMode mode, bool tu3Lop)
        {
            m_sonetSdhMode = mode;
            m_tu3Lop = tu3Lop;
            if (m_tu3Lop)
            {
                if (m_lstAlarmLo.Items.Contains(m_loRfiAlarmItem))
                {
                    m_lstAlarmLo.Items.Remove(m_loRfiAlarmItem);
                }
            }
            else
            {
                if (!m_lstAlarmLo.Items.Contains(m_loRfiAlarmItem))
                {
                    // Index 5 is RFI's designer slot after AIS, LOP, UNEQ, TIM and PLM. With RFI
                    // removed, nine rows remain, and inserting at 5 puts it back between PLM and
                    // RDI as long as the first five rows keep that order.
                    m_lstAlarmLo.Items.Insert(5, m_loRfiAlarmItem);
                }
            }

            // Runs on every call, even when only tu3Lop changed, and reads the mode stored above.
            AdjustDynamicStrings();
        }

        #endregion

        /// <summary>
        /// Disposes the container only on explicit disposal, when disposing is true, then lets the
        /// base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the list with one 100-pixel column, 20-pixel rows and dual-mode history
        /// indicators. Rows are added in the order that SetMode's index 5 depends on, each starting
        /// AlarmOn with history off; the control and the list are both 86 by 201.
        /// </summary>
        void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.m_lstAlarmLo = new XAlarmListView();
            this.m_loAisAlarmItem = new XAlarmListViewItem();
            this.m_loLopAlarmItem = new XAlarmListViewItem();
            this.m_loUneqAlarmItem = new XAlarmListViewItem();
            this.m_loTimAlarmItem = new XAlarmListViewItem();
            this.m_loPlmAlarmItem = new XAlarmListViewItem();
            this.m_loRfiAlarmItem = new XAlarmListViewItem();
            this.m_loRdiAlarmItem = new XAlarmListViewItem();
            this.m_loVcdAlarmItem = new XAlarmListViewItem();
            this.m_loVpdAlarmItem = new XAlarmListViewItem();
            this.m_loVsdAlarmItem = new XAlarmListViewItem();
            this.SuspendLayout();
            // 
            // m_lstAlarmLo
            // 
            this.m_lstAlarmLo.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmLo.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmLo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 100;
            this.m_lstAlarmLo.Columns.AddRange(new XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstAlarmLo.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmLo.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmLo.HistoryIndicatorPresent = true;
            this.m_lstAlarmLo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmLo.HistoryMode = HistoryMode.DualMode;
            this.m_lstAlarmLo.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmLo.ItemHeight = 20;
            this.m_lstAlarmLo.Items.AddRange(new XAlarmListViewItem[] {
            this.m_loAisAlarmItem,
            this.m_loLopAlarmItem,
            this.m_loUneqAlarmItem,
            this.m_loTimAlarmItem,
            this.m_loPlmAlarmItem,
            this.m_loRfiAlarmItem,
            this.m_loRdiAlarmItem,
            this.m_loVcdAlarmItem,
            this.m_loVpdAlarmItem,
            this.m_loVsdAlarmItem});
            this.m_lstAlarmLo.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmLo.Name = "m_lstAlarmLo";
            this.m_lstAlarmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmLo.Size = new System.Drawing.Size(86, 201);
            this.m_lstAlarmLo.TabIndex = 17;
            this.m_lstAlarmLo.TabStop = false;
            this.m_lstAlarmLo.Text = "xAlarmListView1";
            // 
            // m_loAisAlarmItem
            // 
            this.m_loAisAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loAisAlarmItem.Enabled = true;
            this.m_loAisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_loAisAlarmItem.HistoryOn = false;
            this.m_loAisAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loAisAlarmItem.Image = null;
            this.m_loAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loAisAlarmItem.InheritFont = true;
            this.m_loAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loAisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loAisAlarmItem.Text = "AIS-V";
            // 
            // m_loLopAlarmItem
            // 
            this.m_loLopAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loLopAlarmItem.Enabled = true;
            this.m_loLopAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loLopAlarmItem.HistoryIndicatorPresent = true;
            this.m_loLopAlarmItem.HistoryOn = false;
            this.m_loLopAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loLopAlarmItem.Image = null;
            this.m_loLopAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loLopAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loLopAlarmItem.InheritFont = true;
            this.m_loLopAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loLopAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loLopAlarmItem.Text = "LOP-V";
            // 
            // m_loUneqAlarmItem
            // 
            this.m_loUneqAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loUneqAlarmItem.Enabled = true;
            this.m_loUneqAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_loUneqAlarmItem.HistoryOn = false;
            this.m_loUneqAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loUneqAlarmItem.Image = null;
            this.m_loUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loUneqAlarmItem.InheritFont = true;
            this.m_loUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loUneqAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loUneqAlarmItem.Text = "UNEQ-V";
            // 
            // m_loTimAlarmItem
            // 
            this.m_loTimAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loTimAlarmItem.Enabled = true;
            this.m_loTimAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTimAlarmItem.HistoryOn = false;
            this.m_loTimAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loTimAlarmItem.Image = null;
            this.m_loTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTimAlarmItem.InheritFont = true;
            this.m_loTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTimAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTimAlarmItem.Text = "TIM-V";
            // 
            // m_loPlmAlarmItem
            // 
            this.m_loPlmAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loPlmAlarmItem.Enabled = true;
            this.m_loPlmAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loPlmAlarmItem.HistoryIndicatorPresent = true;
            this.m_loPlmAlarmItem.HistoryOn = false;
            this.m_loPlmAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loPlmAlarmItem.Image = null;
            this.m_loPlmAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loPlmAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loPlmAlarmItem.InheritFont = true;
            this.m_loPlmAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loPlmAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loPlmAlarmItem.Text = "PLM-V";
            // 
            // m_loRfiAlarmItem
            // 
            this.m_loRfiAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loRfiAlarmItem.Enabled = true;
            this.m_loRfiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loRfiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loRfiAlarmItem.HistoryOn = false;
            this.m_loRfiAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loRfiAlarmItem.Image = null;
            this.m_loRfiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loRfiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loRfiAlarmItem.InheritFont = true;
            this.m_loRfiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loRfiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loRfiAlarmItem.Text = "RFI-V";
            // 
            // m_loRdiAlarmItem
            // 
            this.m_loRdiAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loRdiAlarmItem.Enabled = true;
            this.m_loRdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loRdiAlarmItem.HistoryOn = false;
            this.m_loRdiAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loRdiAlarmItem.Image = null;
            this.m_loRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loRdiAlarmItem.InheritFont = true;
            this.m_loRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loRdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loRdiAlarmItem.Text = "RDI-V";
            // 
            // m_loVcdAlarmItem
            // 
            this.m_loVcdAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loVcdAlarmItem.Enabled = true;
            this.m_loVcdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVcdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVcdAlarmItem.HistoryOn = false;
            this.m_loVcdAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loVcdAlarmItem.Image = null;
            this.m_loVcdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVcdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVcdAlarmItem.InheritFont = true;
            this.m_loVcdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVcdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVcdAlarmItem.Text = "ERDI-VCD";
            // 
            // m_loVpdAlarmItem
            // 
            this.m_loVpdAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loVpdAlarmItem.Enabled = true;
            this.m_loVpdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVpdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVpdAlarmItem.HistoryOn = false;
            this.m_loVpdAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loVpdAlarmItem.Image = null;
            this.m_loVpdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVpdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVpdAlarmItem.InheritFont = true;
            this.m_loVpdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVpdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVpdAlarmItem.Text = "ERDI-VPD";
            // 
            // m_loVsdAlarmItem
            // 
            this.m_loVsdAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_loVsdAlarmItem.Enabled = true;
            this.m_loVsdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVsdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVsdAlarmItem.HistoryOn = false;
            this.m_loVsdAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_loVsdAlarmItem.Image = null;
            this.m_loVsdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVsdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVsdAlarmItem.InheritFont = true;
            this.m_loVsdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVsdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVsdAlarmItem.Text = "ERDI-VSD";
            // 
            // LopAlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmLo);
            this.Name = "LopAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(86, 201);
            this.ResumeLayout(false);

        }
    }
}
