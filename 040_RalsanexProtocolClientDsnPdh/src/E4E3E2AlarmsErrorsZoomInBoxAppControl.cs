/*
 * Shows E4, E3 and E2 alarm and error rows in a zoom-in box. The constructor builds the controls,
 * then swaps the designer's row captions for resource strings. The wrap override turns the three
 * labels and twelve row items into framework view items through the supplied factory, and
 * publishes them on the view interface's properties. The unwrap override clears those properties
 * again. Between the two, the interface exposes wrappers, but outside that window it exposes null,
 * apart from the zoom box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4E3E2AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE4E3E2AlarmsErrorsZoomInBoxView, IApplicationViewContent
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Row items shared by three owners: each belongs to a list view, gets its caption from
        /// LoadStrings, and is wrapped by OnWrapControlsInViewItems. Per level, LOF, AIS and RAI
        /// sit in the alarm list and FAS in the error list.
        /// </summary>
        private XAlarmListViewItem m_e4LofAlarmViewItem;
        private XAlarmListViewItem m_e4AisAlarmViewItem;
        private XAlarmListViewItem m_e4RaiAlarmViewItem;
        private XAlarmListViewItem m_e4FasErrorViewItem;
        private XAlarmListViewItem m_e3LofAlarmViewItem;
        private XAlarmListViewItem m_e3AisAlarmViewItem;
        private XAlarmListViewItem m_e3RaiAlarmViewItem;
        private XAlarmListViewItem m_e3FasErrorViewItem;
        private XAlarmListViewItem m_e2LofAlarmViewItem;
        private XAlarmListViewItem m_e2AisAlarmViewItem;
        private XAlarmListViewItem m_e2RaiAlarmViewItem;
        private XAlarmListViewItem m_e2FasErrorViewItem;
        /// <summary>
        /// Parent of all nine child controls, the three labels and six list views. It is returned
        /// unwrapped through E4E3E2ZoomBox.
        /// </summary>
        private ZoomInBox m_zbE4E3E2;
        private XTransparentLabel m_lblE4;
        /// <summary>
        /// The list views themselves are never wrapped; only their items are, so all state changes
        /// reach the screen through those items.
        /// </summary>
        private XAlarmListView m_lstE4Alarm;
        private XAlarmListView m_lstE4Error;
        private XAlarmListView m_lstE3Alarm;
        private XAlarmListView m_lstE3Error;
        private XTransparentLabel m_lblE3;
        private XAlarmListView m_lstE2Alarm;
        private XAlarmListView m_lstE2Error;
        private XTransparentLabel m_lblE2;

        public E4E3E2AlarmsErrorsZoomInBoxAppControl()
        {
            // Must run before LoadStrings, which dereferences the row items; in the other order
            // the first caption assignment would throw NullReferenceException.
            InitializeComponent();

            LoadStrings();
        }

        /// <summary>
        /// Every call builds fresh wrappers and replaces the previous ones. The labels become text
        /// view items, and each row item becomes an alarm/error appendage view item.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            E4Title = applicationUIFactory.CreateTextViewItem(m_lblE4);
            E4LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e4LofAlarmViewItem);
            E4AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e4AisAlarmViewItem);
            E4RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e4RaiAlarmViewItem);
            E4FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e4FasErrorViewItem);

            E3Title = applicationUIFactory.CreateTextViewItem(m_lblE3);
            E3LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3LofAlarmViewItem);
            E3AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3AisAlarmViewItem);
            E3RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3RaiAlarmViewItem);
            E3FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3FasErrorViewItem);

            E2Title = applicationUIFactory.CreateTextViewItem(m_lblE2);
            E2LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2LofAlarmViewItem);
            E2AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2AisAlarmViewItem);
            E2RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2RaiAlarmViewItem);
            E2FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2FasErrorViewItem);
        }

        /// <summary>
        /// After this, every title and row property reads null, while the underlying controls and
        /// their current state stay as they are.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            E4Title = null;
            E4LofAlarmViewItem = null;
            E4AisAlarmViewItem = null;
            E4RaiAlarmViewItem = null;
            E4FasErrorViewItem = null;

            E3Title = null;
            E3LofAlarmViewItem = null;
            E3AisAlarmViewItem = null;
            E3RaiAlarmViewItem = null;
            E3FasErrorViewItem = null;

            E2Title = null;
            E2LofAlarmViewItem = null;
            E2AisAlarmViewItem = null;
            E2RaiAlarmViewItem = null;
            E2FasErrorViewItem = null;
        }

        #region Private Methods
        /// <summary>
        /// Overwrites the literal captions set in InitializeComponent. All three levels share the
        /// same four resource strings, so a change to one resource renames that row in every
        /// column.
        /// </summary>
        private void LoadStrings()
        {
            m_e4LofAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmLof;
            m_e4AisAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmAis;
            m_e4RaiAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmRai;
            m_e4FasErrorViewItem.Text = DsnPdh.Properties.LanguageResources.ErrorFas;

            m_e3LofAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmLof;
            m_e3AisAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmAis;
            m_e3RaiAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmRai;
            m_e3FasErrorViewItem.Text = DsnPdh.Properties.LanguageResources.ErrorFas;

            m_e2LofAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmLof;
            m_e2AisAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmAis;
            m_e2RaiAlarmViewItem.Text = DsnPdh.Properties.LanguageResources.AlarmRai;
            m_e2FasErrorViewItem.Text = DsnPdh.Properties.LanguageResources.ErrorFas;
        }
        #endregion

        #region IE4E3E2AlarmsErrorsZoomInBoxView Members

        /// <summary>
        /// Set only by the wrap and unwrap overrides, so these read null until the first wrap.
        /// </summary>
        public ITextViewItem E4Title { get; private set; }

        public ITextViewItem E3Title { get; private set; }

        public ITextViewItem E2Title { get; private set; }
        
        /// <summary>
        /// Refers to the LOF row item in the E4 alarm list, wrapped by the factory.
        /// </summary>
        public IAlarmErrorAppendageViewItem E4LofAlarmViewItem { get; private set; }
        
        public IAlarmErrorAppendageViewItem E4AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E4RaiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E4FasErrorViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E3LofAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E3AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E3RaiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E3FasErrorViewItem { get; private set; }
        
        public IAlarmErrorAppendageViewItem E2LofAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E2AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E2RaiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem E2FasErrorViewItem { get; private set; }

        /// <summary>
        /// Unlike the other members, this reads the field directly, so it works whether or not the
        /// controls are wrapped.
        /// </summary>
        public IZoomInBox E4E3E2ZoomBox { get { return m_zbE4E3E2; } }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The disposing flag keeps component cleanup to explicit Dispose calls, and components
            // may be null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three columns at x 9, 107 and 207, each 85 wide. Each alarm list is 63 high,
        /// enough for three 20-pixel rows (60). Each error list is 23 high, enough for one row.
        /// Alarm rows are added as AIS, LOF, RAI, so that is their display order.
        /// </summary>
        private void InitializeComponent()
        {
            m_lstE4Alarm = new XAlarmListView();
            m_lstE4Error = new XAlarmListView();
            m_lblE4 = new XTransparentLabel();
            XAlarmListViewColumn e4AlarmColumn = new XAlarmListViewColumn();
            m_e4LofAlarmViewItem = new XAlarmListViewItem();
            m_e4AisAlarmViewItem = new XAlarmListViewItem();
            m_e4RaiAlarmViewItem = new XAlarmListViewItem();
            XAlarmListViewColumn e4ErrorColumn = new XAlarmListViewColumn();
            m_e4FasErrorViewItem = new XAlarmListViewItem();
            XAlarmListViewSubItem e4FasSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e4FasSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e4FasSubItem3 = new XAlarmListViewSubItem();
            XAlarmListViewColumn e3AlarmColumn = new XAlarmListViewColumn();
            m_lstE3Alarm = new XAlarmListView();
            m_lstE3Error = new XAlarmListView();
            m_lblE3 = new XTransparentLabel();
            m_e3LofAlarmViewItem = new XAlarmListViewItem();
            m_e3AisAlarmViewItem = new XAlarmListViewItem();
            m_e3RaiAlarmViewItem = new XAlarmListViewItem();
            XAlarmListViewColumn e3ErrorColumn = new XAlarmListViewColumn();
            m_e3FasErrorViewItem = new XAlarmListViewItem();
            XAlarmListViewSubItem e3FasSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e3FasSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e3FasSubItem3 = new XAlarmListViewSubItem();
            m_lstE2Alarm = new XAlarmListView();
            m_lstE2Error = new XAlarmListView();
            m_lblE2 = new XTransparentLabel();
            XAlarmListViewColumn e2AlarmColumn = new XAlarmListViewColumn();
            m_e2LofAlarmViewItem = new XAlarmListViewItem();
            m_e2AisAlarmViewItem = new XAlarmListViewItem();
            m_e2RaiAlarmViewItem = new XAlarmListViewItem();
            XAlarmListViewColumn e2ErrorColumn = new XAlarmListViewColumn();
            m_e2FasErrorViewItem = new XAlarmListViewItem();
            XAlarmListViewSubItem e2FasSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e2FasSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem e2FasSubItem3 = new XAlarmListViewSubItem();
            m_zbE4E3E2 = new ZoomInBox();
            m_zbE4E3E2.SuspendLayout();
            SuspendLayout();
            // 
            // m_zbE4E3E2
            // 
            m_zbE4E3E2.Action = null;
            m_zbE4E3E2.Controls.Add(m_lstE3Alarm);
            m_zbE4E3E2.Controls.Add(m_lstE3Error);
            m_zbE4E3E2.Controls.Add(m_lblE3);
            m_zbE4E3E2.Controls.Add(m_lstE2Alarm);
            m_zbE4E3E2.Controls.Add(m_lstE2Error);
            m_zbE4E3E2.Controls.Add(m_lblE2);
            m_zbE4E3E2.Controls.Add(m_lstE4Alarm);
            m_zbE4E3E2.Controls.Add(m_lstE4Error);
            m_zbE4E3E2.Controls.Add(m_lblE4);
            m_zbE4E3E2.ForeColor = Color.White;
            m_zbE4E3E2.Location = new Point(0, 0);
            m_zbE4E3E2.Margin = new Padding(0);
            m_zbE4E3E2.Name = "m_zbE4E3E2";
            m_zbE4E3E2.PaintSelection = false;
            m_zbE4E3E2.AutoSize = false;
            m_zbE4E3E2.Size = new Size(305, 149);
            m_zbE4E3E2.TabIndex = 48;
            // 
            // m_lblE4
            // 
            m_lblE4.AutoSize = true;
            m_lblE4.AvsRegistrationName = "m_lblE4";
            m_lblE4.BackColor = Color.FromArgb(0, 180, 206, 231);
            m_lblE4.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_lblE4.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblE4.Location = new Point(9, 30);
            m_lblE4.Name = "m_lblE4";
            m_lblE4.Size = new Size(22, 14);
            m_lblE4.TabIndex = 16;
            m_lblE4.Text = "E4";
            // 
            // m_lstE4Alarm
            // 
            m_lstE4Alarm.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE4Alarm.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE4Alarm.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE4Alarm.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE4Alarm.BackColor = Color.Transparent;
            m_lstE4Alarm.BorderColor = Color.FromArgb(139, 179, 218);
            e4AlarmColumn.Width = 70;
            m_lstE4Alarm.Columns.AddRange(new XAlarmListViewColumn[] { e4AlarmColumn });
            m_lstE4Alarm.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE4Alarm.Font = new Font("Tahoma", 9f);
            m_lstE4Alarm.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE4Alarm.HistoryIndicatorPresent = true;
            m_lstE4Alarm.HistoryIndicatorWidth = 14;
            m_lstE4Alarm.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE4Alarm.ItemHeight = 20;
            m_lstE4Alarm.AutoSize = false;
            m_lstE4Alarm.HistoryMode = HistoryMode.DualMode;
            m_e4LofAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e4LofAlarmViewItem.Enabled = true;
            m_e4LofAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e4LofAlarmViewItem.HistoryIndicatorPresent = true;
            m_e4LofAlarmViewItem.HistoryOn = false;
            m_e4LofAlarmViewItem.Image = null;
            m_e4LofAlarmViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e4LofAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e4LofAlarmViewItem.InheritFont = true;
            m_e4LofAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e4LofAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e4LofAlarmViewItem.Text = "LOF";
            m_e4AisAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e4AisAlarmViewItem.Enabled = true;
            m_e4AisAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e4AisAlarmViewItem.HistoryIndicatorPresent = true;
            m_e4AisAlarmViewItem.HistoryOn = false;
            m_e4AisAlarmViewItem.Image = null;
            m_e4AisAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e4AisAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e4AisAlarmViewItem.InheritFont = true;
            m_e4AisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e4AisAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e4AisAlarmViewItem.Text = "AIS";
            m_e4RaiAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e4RaiAlarmViewItem.Enabled = true;
            m_e4RaiAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e4RaiAlarmViewItem.HistoryIndicatorPresent = true;
            m_e4RaiAlarmViewItem.HistoryOn = false;
            m_e4RaiAlarmViewItem.Image = null;
            m_e4RaiAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e4RaiAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e4RaiAlarmViewItem.InheritFont = true;
            m_e4RaiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e4RaiAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e4RaiAlarmViewItem.Text = "RAI";
            m_lstE4Alarm.Items.AddRange(new XAlarmListViewItem[] { m_e4AisAlarmViewItem, m_e4LofAlarmViewItem, m_e4RaiAlarmViewItem });
            m_lstE4Alarm.Location = new Point(9, 47);
            m_lstE4Alarm.Name = "m_lstE4Alarm";
            m_lstE4Alarm.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE4Alarm.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE4Alarm.Size = new Size(85, 63);
            m_lstE4Alarm.TabIndex = 317;
            m_lstE4Alarm.TabStop = false;
            m_lstE4Alarm.Text = "m_lstE4Alarm";
            // 
            // m_lstE4Error
            // 
            m_lstE4Error.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE4Error.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE4Error.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE4Error.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE4Error.BackColor = Color.Transparent;
            m_lstE4Error.BorderColor = Color.FromArgb(139, 179, 218);
            e4ErrorColumn.Width = 70;
            m_lstE4Error.Columns.AddRange(new XAlarmListViewColumn[] { e4ErrorColumn });
            m_lstE4Error.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE4Error.Font = new Font("Tahoma", 9f);
            m_lstE4Error.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE4Error.HistoryIndicatorPresent = true;
            m_lstE4Error.HistoryIndicatorWidth = 14;
            m_lstE4Error.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE4Error.ItemHeight = 20;
            m_lstE4Error.AutoSize = false;
            m_lstE4Error.HistoryMode = HistoryMode.DualMode;
            m_e4FasErrorViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e4FasErrorViewItem.Enabled = true;
            m_e4FasErrorViewItem.Font = new Font("Tahoma", 9f);
            m_e4FasErrorViewItem.HistoryIndicatorPresent = true;
            m_e4FasErrorViewItem.HistoryOn = false;
            m_e4FasErrorViewItem.Image = null;
            m_e4FasErrorViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e4FasErrorViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e4FasErrorViewItem.InheritFont = true;
            m_e4FasErrorViewItem.InheritHistoryIndicatorPresence = true;
            m_e4FasErrorViewItem.StringAlignment = StringAlignment.Near;
            e4FasSubItem1.Enabled = false;
            e4FasSubItem1.Font = new Font("Tahoma", 9f);
            e4FasSubItem1.Image = null;
            e4FasSubItem1.ImageAlign = ContentAlignment.MiddleCenter;
            e4FasSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            e4FasSubItem1.InheritFont = true;
            e4FasSubItem1.StringAlignment = StringAlignment.Near;
            e4FasSubItem1.Text = null;
            e4FasSubItem2.Enabled = false;
            e4FasSubItem2.Font = new Font("Tahoma", 9f);
            e4FasSubItem2.Image = null;
            e4FasSubItem2.ImageAlign = ContentAlignment.MiddleCenter;
            e4FasSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            e4FasSubItem2.InheritFont = true;
            e4FasSubItem2.StringAlignment = StringAlignment.Near;
            e4FasSubItem2.Text = null;
            e4FasSubItem3.Enabled = false;
            e4FasSubItem3.Font = new Font("Tahoma", 9f);
            e4FasSubItem3.Image = null;
            e4FasSubItem3.ImageAlign = ContentAlignment.MiddleCenter;
            e4FasSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            e4FasSubItem3.InheritFont = true;
            e4FasSubItem3.StringAlignment = StringAlignment.Near;
            e4FasSubItem3.Text = null;
            m_e4FasErrorViewItem.SubItems.AddRange(new XAlarmListViewSubItem[] { e4FasSubItem1, e4FasSubItem2, e4FasSubItem3 });
            m_e4FasErrorViewItem.Text = "FAS";
            m_lstE4Error.Items.AddRange(new XAlarmListViewItem[] { m_e4FasErrorViewItem });
            m_lstE4Error.Location = new Point(9, 120);
            m_lstE4Error.Name = "m_lstE4Error";
            m_lstE4Error.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE4Error.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE4Error.Size = new Size(85, 23);
            m_lstE4Error.TabIndex = 318;
            m_lstE4Error.TabStop = false;
            m_lstE4Error.Text = "m_lstE4Error";
            // 
            // m_lstE3Alarm
            // 
            m_lstE3Alarm.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE3Alarm.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE3Alarm.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE3Alarm.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE3Alarm.BackColor = Color.Transparent;
            m_lstE3Alarm.BorderColor = Color.FromArgb(139, 179, 218);
            e3AlarmColumn.Width = 70;
            m_lstE3Alarm.Columns.AddRange(new XAlarmListViewColumn[] { e3AlarmColumn });
            m_lstE3Alarm.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE3Alarm.Font = new Font("Tahoma", 9f);
            m_lstE3Alarm.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE3Alarm.HistoryIndicatorPresent = true;
            m_lstE3Alarm.HistoryIndicatorWidth = 14;
            m_lstE3Alarm.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE3Alarm.ItemHeight = 20;
            m_lstE3Alarm.AutoSize = false;
            m_lstE3Alarm.HistoryMode = HistoryMode.DualMode;
            m_e3LofAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e3LofAlarmViewItem.Enabled = true;
            m_e3LofAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e3LofAlarmViewItem.HistoryIndicatorPresent = true;
            m_e3LofAlarmViewItem.HistoryOn = false;
            m_e3LofAlarmViewItem.Image = null;
            m_e3LofAlarmViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e3LofAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e3LofAlarmViewItem.InheritFont = true;
            m_e3LofAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e3LofAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e3LofAlarmViewItem.Text = "LOF";
            m_e3AisAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e3AisAlarmViewItem.Enabled = true;
            m_e3AisAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e3AisAlarmViewItem.HistoryIndicatorPresent = true;
            m_e3AisAlarmViewItem.HistoryOn = false;
            m_e3AisAlarmViewItem.Image = null;
            m_e3AisAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e3AisAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e3AisAlarmViewItem.InheritFont = true;
            m_e3AisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e3AisAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e3AisAlarmViewItem.Text = "AIS";
            m_e3RaiAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e3RaiAlarmViewItem.Enabled = true;
            m_e3RaiAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e3RaiAlarmViewItem.HistoryIndicatorPresent = true;
            m_e3RaiAlarmViewItem.HistoryOn = false;
            m_e3RaiAlarmViewItem.Image = null;
            m_e3RaiAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e3RaiAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e3RaiAlarmViewItem.InheritFont = true;
            m_e3RaiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e3RaiAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e3RaiAlarmViewItem.Text = "RAI";
            m_lstE3Alarm.Items.AddRange(new XAlarmListViewItem[] { m_e3AisAlarmViewItem, m_e3LofAlarmViewItem, m_e3RaiAlarmViewItem });
            m_lstE3Alarm.Location = new Point(107, 47);
            m_lstE3Alarm.Name = "m_lstE3Alarm";
            m_lstE3Alarm.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE3Alarm.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE3Alarm.Size = new Size(85, 63);
            m_lstE3Alarm.TabIndex = 320;
            m_lstE3Alarm.TabStop = false;
            m_lstE3Alarm.Text = "m_lstE3Alarm";
            // 
            // m_lstE3Error
            // 
            m_lstE3Error.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE3Error.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE3Error.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE3Error.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE3Error.BackColor = Color.Transparent;
            m_lstE3Error.BorderColor = Color.FromArgb(139, 179, 218);
            e3ErrorColumn.Width = 70;
            m_lstE3Error.Columns.AddRange(new XAlarmListViewColumn[] { e3ErrorColumn });
            m_lstE3Error.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE3Error.Font = new Font("Tahoma", 9f);
            m_lstE3Error.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE3Error.HistoryIndicatorPresent = true;
            m_lstE3Error.HistoryIndicatorWidth = 14;
            m_lstE3Error.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE3Error.ItemHeight = 20;
            m_lstE3Error.AutoSize = false;
            m_lstE3Error.HistoryMode = HistoryMode.DualMode;
            m_e3FasErrorViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e3FasErrorViewItem.Enabled = true;
            m_e3FasErrorViewItem.Font = new Font("Tahoma", 9f);
            m_e3FasErrorViewItem.HistoryIndicatorPresent = true;
            m_e3FasErrorViewItem.HistoryOn = false;
            m_e3FasErrorViewItem.Image = null;
            m_e3FasErrorViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e3FasErrorViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e3FasErrorViewItem.InheritFont = true;
            m_e3FasErrorViewItem.InheritHistoryIndicatorPresence = true;
            m_e3FasErrorViewItem.StringAlignment = StringAlignment.Near;
            e3FasSubItem1.Enabled = false;
            e3FasSubItem1.Font = new Font("Tahoma", 9f);
            e3FasSubItem1.Image = null;
            e3FasSubItem1.ImageAlign = ContentAlignment.MiddleCenter;
            e3FasSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            e3FasSubItem1.InheritFont = true;
            e3FasSubItem1.StringAlignment = StringAlignment.Near;
            e3FasSubItem1.Text = null;
            e3FasSubItem2.Enabled = false;
            e3FasSubItem2.Font = new Font("Tahoma", 9f);
            e3FasSubItem2.Image = null;
            e3FasSubItem2.ImageAlign = ContentAlignment.MiddleCenter;
            e3FasSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            e3FasSubItem2.InheritFont = true;
            e3FasSubItem2.StringAlignment = StringAlignment.Near;
            e3FasSubItem2.Text = null;
            e3FasSubItem3.Enabled = false;
            e3FasSubItem3.Font = new Font("Tahoma", 9f);
            e3FasSubItem3.Image = null;
            e3FasSubItem3.ImageAlign = ContentAlignment.MiddleCenter;
            e3FasSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            e3FasSubItem3.InheritFont = true;
            e3FasSubItem3.StringAlignment = StringAlignment.Near;
            e3FasSubItem3.Text = null;
            m_e3FasErrorViewItem.SubItems.AddRange(new XAlarmListViewSubItem[] { e3FasSubItem1, e3FasSubItem2, e3FasSubItem3 });
            m_e3FasErrorViewItem.Text = "FAS";
            m_lstE3Error.Items.AddRange(new XAlarmListViewItem[] { m_e3FasErrorViewItem });
            m_lstE3Error.Location = new Point(107, 120);
            m_lstE3Error.Name = "m_lstE3Error";
            m_lstE3Error.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE3Error.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE3Error.Size = new Size(85, 23);
            m_lstE3Error.TabIndex = 321;
            m_lstE3Error.TabStop = false;
            m_lstE3Error.Text = "m_lstE3Error";
            // 
            // m_lstE2Alarm
            // 
            m_lstE2Alarm.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE2Alarm.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE2Alarm.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE2Alarm.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE2Alarm.BackColor = Color.Transparent;
            m_lstE2Alarm.BorderColor = Color.FromArgb(139, 179, 218);
            e2AlarmColumn.Width = 70;
            m_lstE2Alarm.Columns.AddRange(new XAlarmListViewColumn[] { e2AlarmColumn });
            m_lstE2Alarm.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE2Alarm.Font = new Font("Tahoma", 9f);
            m_lstE2Alarm.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE2Alarm.HistoryIndicatorPresent = true;
            m_lstE2Alarm.HistoryIndicatorWidth = 14;
            m_lstE2Alarm.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE2Alarm.ItemHeight = 20;
            m_lstE2Alarm.AutoSize = false;
            m_lstE2Alarm.HistoryMode = HistoryMode.DualMode;
            m_e2LofAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e2LofAlarmViewItem.Enabled = true;
            m_e2LofAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e2LofAlarmViewItem.HistoryIndicatorPresent = true;
            m_e2LofAlarmViewItem.HistoryOn = false;
            m_e2LofAlarmViewItem.Image = null;
            m_e2LofAlarmViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e2LofAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e2LofAlarmViewItem.InheritFont = true;
            m_e2LofAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e2LofAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e2LofAlarmViewItem.Text = "LOF";
            m_e2AisAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e2AisAlarmViewItem.Enabled = true;
            m_e2AisAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e2AisAlarmViewItem.HistoryIndicatorPresent = true;
            m_e2AisAlarmViewItem.HistoryOn = false;
            m_e2AisAlarmViewItem.Image = null;
            m_e2AisAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e2AisAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e2AisAlarmViewItem.InheritFont = true;
            m_e2AisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e2AisAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e2AisAlarmViewItem.Text = "AIS";
            m_e2RaiAlarmViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e2RaiAlarmViewItem.Enabled = true;
            m_e2RaiAlarmViewItem.Font = new Font("Tahoma", 9f);
            m_e2RaiAlarmViewItem.HistoryIndicatorPresent = true;
            m_e2RaiAlarmViewItem.HistoryOn = false;
            m_e2RaiAlarmViewItem.Image = null;
            m_e2RaiAlarmViewItem.ImageAlign = ContentAlignment.MiddleCenter;
            m_e2RaiAlarmViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e2RaiAlarmViewItem.InheritFont = true;
            m_e2RaiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            m_e2RaiAlarmViewItem.StringAlignment = StringAlignment.Near;
            m_e2RaiAlarmViewItem.Text = "RAI";
            m_lstE2Alarm.Items.AddRange(new XAlarmListViewItem[] { m_e2AisAlarmViewItem, m_e2LofAlarmViewItem, m_e2RaiAlarmViewItem });
            m_lstE2Alarm.Location = new Point(207, 47);
            m_lstE2Alarm.Name = "m_lstE2Alarm";
            m_lstE2Alarm.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE2Alarm.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE2Alarm.Size = new Size(85, 63);
            m_lstE2Alarm.TabIndex = 320;
            m_lstE2Alarm.TabStop = false;
            m_lstE2Alarm.Text = "m_lstE2Alarm";
            // 
            // m_lstE2Error
            // 
            m_lstE2Error.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstE2Error.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstE2Error.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstE2Error.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstE2Error.BackColor = Color.Transparent;
            m_lstE2Error.BorderColor = Color.FromArgb(139, 179, 218);
            e2ErrorColumn.Width = 70;
            m_lstE2Error.Columns.AddRange(new XAlarmListViewColumn[] { e2ErrorColumn });
            m_lstE2Error.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstE2Error.Font = new Font("Tahoma", 9f);
            m_lstE2Error.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstE2Error.HistoryIndicatorPresent = true;
            m_lstE2Error.HistoryIndicatorWidth = 14;
            m_lstE2Error.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstE2Error.ItemHeight = 20;
            m_lstE2Error.AutoSize = false;
            m_lstE2Error.HistoryMode = HistoryMode.DualMode;
            m_e2FasErrorViewItem.AlarmState = XAlarmState.NotAvailable;
            m_e2FasErrorViewItem.Enabled = true;
            m_e2FasErrorViewItem.Font = new Font("Tahoma", 9f);
            m_e2FasErrorViewItem.HistoryIndicatorPresent = true;
            m_e2FasErrorViewItem.HistoryOn = false;
            m_e2FasErrorViewItem.Image = null;
            m_e2FasErrorViewItem.ImageAlign = ContentAlignment.TopCenter;
            m_e2FasErrorViewItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_e2FasErrorViewItem.InheritFont = true;
            m_e2FasErrorViewItem.InheritHistoryIndicatorPresence = true;
            m_e2FasErrorViewItem.StringAlignment = StringAlignment.Near;
            e2FasSubItem1.Enabled = false;
            e2FasSubItem1.Font = new Font("Tahoma", 9f);
            e2FasSubItem1.Image = null;
            e2FasSubItem1.ImageAlign = ContentAlignment.MiddleCenter;
            e2FasSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            e2FasSubItem1.InheritFont = true;
            e2FasSubItem1.StringAlignment = StringAlignment.Near;
            e2FasSubItem1.Text = null;
            e2FasSubItem2.Enabled = false;
            e2FasSubItem2.Font = new Font("Tahoma", 9f);
            e2FasSubItem2.Image = null;
            e2FasSubItem2.ImageAlign = ContentAlignment.MiddleCenter;
            e2FasSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            e2FasSubItem2.InheritFont = true;
            e2FasSubItem2.StringAlignment = StringAlignment.Near;
            e2FasSubItem2.Text = null;
            e2FasSubItem3.Enabled = false;
            e2FasSubItem3.Font = new Font("Tahoma", 9f);
            e2FasSubItem3.Image = null;
            e2FasSubItem3.ImageAlign = ContentAlignment.MiddleCenter;
            e2FasSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            e2FasSubItem3.InheritFont = true;
            e2FasSubItem3.StringAlignment = StringAlignment.Near;
            e2FasSubItem3.Text = null;
            m_e2FasErrorViewItem.SubItems.AddRange(new XAlarmListViewSubItem[] { e2FasSubItem1, e2FasSubItem2, e2FasSubItem3 });
            m_e2FasErrorViewItem.Text = "FAS";
            m_lstE2Error.Items.AddRange(new XAlarmListViewItem[] { m_e2FasErrorViewItem });
            m_lstE2Error.Location = new Point(207, 120);
            m_lstE2Error.Name = "m_lstE2Error";
            m_lstE2Error.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstE2Error.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstE2Error.Size = new Size(85, 23);
            m_lstE2Error.TabIndex = 321;
            m_lstE2Error.TabStop = false;
            m_lstE2Error.Text = "m_lstE2Error";
            // 
            // m_lblE3
            // 
            m_lblE3.AutoSize = true;
            m_lblE3.AvsRegistrationName = "m_lblE3";
            m_lblE3.BackColor = Color.FromArgb(0, 180, 206, 231);
            m_lblE3.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_lblE3.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblE3.Location = new Point(115, 30);
            m_lblE3.Name = "m_lblE3";
            m_lblE3.Size = new Size(22, 14);
            m_lblE3.TabIndex = 319;
            m_lblE3.Text = "E3";
            // 
            // m_lblE2
            // 
            m_lblE2.AutoSize = true;
            m_lblE2.AvsRegistrationName = "m_lblE2";
            m_lblE2.BackColor = Color.FromArgb(0, 180, 206, 231);
            m_lblE2.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_lblE2.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblE2.Location = new Point(220, 30);
            m_lblE2.Name = "m_lblE2";
            m_lblE2.Size = new Size(22, 14);
            m_lblE2.TabIndex = 320;
            m_lblE2.Text = "E2";
            // 
            // E4E3E2AlarmsErrorsZoomInBoxAppControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_zbE4E3E2);
            Name = "E4E3AlarmsErrorsZoomInBoxAppControl";
            Size = new Size(305, 149);
            AutoSize = false;
            Visible = true;
            m_zbE4E3E2.ResumeLayout(false);
            m_zbE4E3E2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
