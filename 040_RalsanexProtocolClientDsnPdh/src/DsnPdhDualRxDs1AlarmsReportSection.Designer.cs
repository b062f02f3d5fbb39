using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The report section that contains the DS1 Alarms for the Dual RX DSN PDH application.
    /// </summary>
    public class DsnPdhDualRxDs1AlarmsReportSection : ApplicationReportSection, IDsnPdhDualRxDs1AlarmsReportView, IApplicationViewContent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private XRTable m_p1Ds1Alarms;
        private XRTableRow m_p1AisAlarmRow;
        private XRTableCell m_p1AisAlarmLabel;
        private XRTableCell m_p1AisAlarm;
        private XRTableRow m_p1RaiAlarmRow;
        private XRTableCell m_p1RaiAlarmLabel;
        private XRTableCell m_p1RaiAlarm;
        private XRTableRow m_p1OofAlarmRow;
        private XRTableCell m_p1OofAlarmLabel;
        private XRTableCell m_p1OofAlarm;
        private XRTable m_p2Ds1Alarms;
        private XRTableRow m_p2AisAlarmRow;
        private XRTableCell m_p2AisAlarmLabel;
        private XRTableCell m_p2AisAlarm;
        private XRTableRow m_p2RaiAlarmRow;
        private XRTableCell m_p2RaiAlarmLabel;
        private XRTableCell m_p2RaiAlarm;
        private XRTableRow m_p2OofAlarmRow;
        private XRTableCell m_p2OofAlarmLabel;
        private XRTableCell m_p2OofAlarm;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p1SecondsLabel;
        private XRTableRow xrTableRow2;
        private XRTableCell m_lblP1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p2SecondsLabel;
        private XRTableRow xrTableRow4;
        private XRTableCell m_lblP2;

        /// <summary>
        /// Initializes a new instance of the <see cref="DsnPdhDualRxDs1AlarmsReportSection"/> class.
        /// </summary>
        public DsnPdhDualRxDs1AlarmsReportSection()
        {
            InitializeComponent();

            LoadStrings();
        }

        /// <remarks>
        /// This method will wrap report controls inside the view item abstraction layers.
        /// </remarks>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            P1DS1Alarms = factory.CreateXRTableAlarmListViewViewItem(m_p1Ds1Alarms);
            P1AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1AisAlarmRow);
            P1RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1RaiAlarmRow);
            P1OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1OofAlarmRow);

            P2DS1Alarms = factory.CreateXRTableAlarmListViewViewItem(m_p2Ds1Alarms);
            P2AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2AisAlarmRow);
            P2RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2RaiAlarmRow);
            P2OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2OofAlarmRow);
        }

        /// <remarks>
        /// This method will nullify any references to view items.
        /// </remarks>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            P1DS1Alarms = null;
            P1AisAlarm = null;
            P1RaiAlarm = null;
            P1OofAlarm = null;

            P2DS1Alarms = null;
            P2AisAlarm = null;
            P2RaiAlarm = null;
            P2OofAlarm = null;
        }

        private void LoadStrings()
        {
            // Load section specific strings.
            m_lblP1.Text = Connectors.Properties.LanguageResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            m_p1AisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            m_p1RaiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
            m_p1OofAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmOof);

            m_lblP2.Text = Connectors.Properties.LanguageResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2AisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            m_p2RaiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
            m_p2OofAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmOof);
        }

        /// <summary>
        /// Gets the p1-ais-alarm.
        /// </summary>
        /// <value>The p1-ais-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p1-ais-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P1AisAlarm { get; private set; }

        /// <summary>
        /// Gets the p1-rai-alarm.
        /// </summary>
        /// <value>The p1-rai-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p1-rai-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P1RaiAlarm { get; private set; }

        /// <summary>
        /// Gets the p1-oof-alarm.
        /// </summary>
        /// <value>The p1-oof-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p1-oof-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P1OofAlarm { get; private set; }

        /// <summary>
        /// Gets the p1-ds1-alarms.
        /// </summary>
        /// <value>The p1-ds1-alarms.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p1-ds1-alarms.
        /// </remarks>
        public IAlarmListViewViewItem P1DS1Alarms { get; private set; }

        /// <summary>
        /// Gets the p2-ais-alarm.
        /// </summary>
        /// <value>The p2-ais-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p2-ais-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P2AisAlarm { get; private set; }

        /// <summary>
        /// Gets the p2-rai-alarm.
        /// </summary>
        /// <value>The p2-rai-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p2-rai-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P2RaiAlarm { get; private set; }

        /// <summary>
        /// Gets the p2-oof-alarm.
        /// </summary>
        /// <value>The p2-oof-alarm.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p2-oof-alarm.
        /// </remarks>
        public IAlarmErrorAppendageViewItem P2OofAlarm { get; private set; }

        /// <summary>
        /// Gets the p2-ds1-alarms.
        /// </summary>
        /// <value>The p2-ds1-alarms.</value>
        /// <remarks>
        /// The get accessor cannot return null. The p2-ds1-alarms.
        /// </remarks>
        public IAlarmListViewViewItem P2DS1Alarms { get; private set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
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
            m_p1Ds1Alarms = new XRTable();
            m_p1AisAlarmRow = new XRTableRow();
            m_p1AisAlarmLabel = new XRTableCell();
            m_p1AisAlarm = new XRTableCell();
            m_p1RaiAlarmRow = new XRTableRow();
            m_p1RaiAlarmLabel = new XRTableCell();
            m_p1RaiAlarm = new XRTableCell();
            m_p1OofAlarmRow = new XRTableRow();
            m_p1OofAlarmLabel = new XRTableCell();
            m_p1OofAlarm = new XRTableCell();
            m_p2Ds1Alarms = new XRTable();
            m_p2AisAlarmRow = new XRTableRow();
            m_p2AisAlarmLabel = new XRTableCell();
            m_p2AisAlarm = new XRTableCell();
            m_p2RaiAlarmRow = new XRTableRow();
            m_p2RaiAlarmLabel = new XRTableCell();
            m_p2RaiAlarm = new XRTableCell();
            m_p2OofAlarmRow = new XRTableRow();
            m_p2OofAlarmLabel = new XRTableCell();
            m_p2OofAlarm = new XRTableCell();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            m_p1SecondsLabel = new XRTableCell();
            xrTableRow2 = new XRTableRow();
            m_lblP1 = new XRTableCell();
            xrTableRow3 = new XRTableRow();
            xrTableCell2 = new XRTableCell();
            m_p2SecondsLabel = new XRTableCell();
            xrTableRow4 = new XRTableRow();
            m_lblP2 = new XRTableCell();
            ((ISupportInitialize)(m_p1Ds1Alarms)).BeginInit();
            ((ISupportInitialize)(m_p2Ds1Alarms)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            m_detailBand.Controls.AddRange(new XRControl[] {
            m_p2Ds1Alarms,
            m_p1Ds1Alarms});
            m_detailBand.HeightF = 232.2083F;
            // 
            // m_p1Ds1Alarms
            // 
            m_p1Ds1Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            m_p1Ds1Alarms.Name = "m_p1Ds1Alarms";
            m_p1Ds1Alarms.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p1Ds1Alarms.Rows.AddRange(new XRTableRow[] {
            xrTableRow2,
            xrTableRow1,
            m_p1AisAlarmRow,
            m_p1RaiAlarmRow,
            m_p1OofAlarmRow});
            m_p1Ds1Alarms.SizeF = new SizeF(320F, 105F);
            m_p1Ds1Alarms.StylePriority.UsePadding = false;
            m_p1Ds1Alarms.StylePriority.UseTextAlignment = false;
            m_p1Ds1Alarms.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // m_p1AisAlarmRow
            // 
            m_p1AisAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p1AisAlarmLabel,
            m_p1AisAlarm});
            m_p1AisAlarmRow.Name = "m_p1AisAlarmRow";
            m_p1AisAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p1AisAlarmRow.StylePriority.UsePadding = false;
            m_p1AisAlarmRow.Weight = 0.7D;
            // 
            // m_p1AisAlarmLabel
            // 
            m_p1AisAlarmLabel.Name = "m_p1AisAlarmLabel";
            m_p1AisAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p1AisAlarmLabel.Text = "AIS:";
            m_p1AisAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p1AisAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1AisAlarm
            // 
            m_p1AisAlarm.Name = "m_p1AisAlarm";
            m_p1AisAlarm.StylePriority.UseTextAlignment = false;
            m_p1AisAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p1AisAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p1RaiAlarmRow
            // 
            m_p1RaiAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p1RaiAlarmLabel,
            m_p1RaiAlarm});
            m_p1RaiAlarmRow.Name = "m_p1RaiAlarmRow";
            m_p1RaiAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p1RaiAlarmRow.StylePriority.UsePadding = false;
            m_p1RaiAlarmRow.Weight = 0.70000000000000007D;
            // 
            // m_p1RaiAlarmLabel
            // 
            m_p1RaiAlarmLabel.Name = "m_p1RaiAlarmLabel";
            m_p1RaiAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p1RaiAlarmLabel.Text = "RAI:";
            m_p1RaiAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p1RaiAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1RaiAlarm
            // 
            m_p1RaiAlarm.Name = "m_p1RaiAlarm";
            m_p1RaiAlarm.StylePriority.UseTextAlignment = false;
            m_p1RaiAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p1RaiAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p1OofAlarmRow
            // 
            m_p1OofAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p1OofAlarmLabel,
            m_p1OofAlarm});
            m_p1OofAlarmRow.Name = "m_p1OofAlarmRow";
            m_p1OofAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p1OofAlarmRow.StylePriority.UsePadding = false;
            m_p1OofAlarmRow.Weight = 0.70000000000000007D;
            // 
            // m_p1OofAlarmLabel
            // 
            m_p1OofAlarmLabel.Name = "m_p1OofAlarmLabel";
            m_p1OofAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p1OofAlarmLabel.Text = "OOF:";
            m_p1OofAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p1OofAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1OofAlarm
            // 
            m_p1OofAlarm.Name = "m_p1OofAlarm";
            m_p1OofAlarm.StylePriority.UseTextAlignment = false;
            m_p1OofAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p1OofAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2Ds1Alarms
            // 
            m_p2Ds1Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 127.2083F);
            m_p2Ds1Alarms.Name = "m_p2Ds1Alarms";
            m_p2Ds1Alarms.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p2Ds1Alarms.Rows.AddRange(new XRTableRow[] {
            xrTableRow4,
            xrTableRow3,
            m_p2AisAlarmRow,
            m_p2RaiAlarmRow,
            m_p2OofAlarmRow});
            m_p2Ds1Alarms.SizeF = new SizeF(320F, 105F);
            m_p2Ds1Alarms.StylePriority.UsePadding = false;
            m_p2Ds1Alarms.StylePriority.UseTextAlignment = false;
            m_p2Ds1Alarms.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // m_p2AisAlarmRow
            // 
            m_p2AisAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p2AisAlarmLabel,
            m_p2AisAlarm});
            m_p2AisAlarmRow.Name = "m_p2AisAlarmRow";
            m_p2AisAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p2AisAlarmRow.StylePriority.UsePadding = false;
            m_p2AisAlarmRow.Weight = 0.7D;
            // 
            // m_p2AisAlarmLabel
            // 
            m_p2AisAlarmLabel.Name = "m_p2AisAlarmLabel";
            m_p2AisAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p2AisAlarmLabel.Text = "AIS:";
            m_p2AisAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p2AisAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2AisAlarm
            // 
            m_p2AisAlarm.Name = "m_p2AisAlarm";
            m_p2AisAlarm.StylePriority.UseTextAlignment = false;
            m_p2AisAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p2AisAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2RaiAlarmRow
            // 
            m_p2RaiAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p2RaiAlarmLabel,
            m_p2RaiAlarm});
            m_p2RaiAlarmRow.Name = "m_p2RaiAlarmRow";
            m_p2RaiAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p2RaiAlarmRow.StylePriority.UsePadding = false;
            m_p2RaiAlarmRow.Weight = 0.70000000000000007D;
            // 
            // m_p2RaiAlarmLabel
            // 
            m_p2RaiAlarmLabel.Name = "m_p2RaiAlarmLabel";
            m_p2RaiAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p2RaiAlarmLabel.Text = "RAI:";
            m_p2RaiAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p2RaiAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2RaiAlarm
            // 
            m_p2RaiAlarm.Name = "m_p2RaiAlarm";
            m_p2RaiAlarm.StylePriority.UseTextAlignment = false;
            m_p2RaiAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p2RaiAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2OofAlarmRow
            // 
            m_p2OofAlarmRow.Cells.AddRange(new XRTableCell[] {
            m_p2OofAlarmLabel,
            m_p2OofAlarm});
            m_p2OofAlarmRow.Name = "m_p2OofAlarmRow";
            m_p2OofAlarmRow.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_p2OofAlarmRow.StylePriority.UsePadding = false;
            m_p2OofAlarmRow.Weight = 0.70000000000000007D;
            // 
            // m_p2OofAlarmLabel
            // 
            m_p2OofAlarmLabel.Name = "m_p2OofAlarmLabel";
            m_p2OofAlarmLabel.StylePriority.UseTextAlignment = false;
            m_p2OofAlarmLabel.Text = "OOF:";
            m_p2OofAlarmLabel.TextAlignment = TextAlignment.MiddleLeft;
            m_p2OofAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2OofAlarm
            // 
            m_p2OofAlarm.Name = "m_p2OofAlarm";
            m_p2OofAlarm.StylePriority.UseTextAlignment = false;
            m_p2OofAlarm.TextAlignment = TextAlignment.MiddleLeft;
            m_p2OofAlarm.Weight = 1.6774018713145535D;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
            xrTableCell1,
            m_p1SecondsLabel});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 0.7D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Weight = 1.480060521923677D;
            // 
            // m_p1SecondsLabel
            // 
            m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            m_p1SecondsLabel.Text = "Seconds";
            m_p1SecondsLabel.Weight = 1.6774018713145535D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] {
            m_lblP1});
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 0.7D;
            // 
            // m_lblP1
            // 
            m_lblP1.Name = "m_lblP1";
            m_lblP1.Text = "P1";
            m_lblP1.Weight = 3.1574623932382306D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new XRTableCell[] {
            xrTableCell2,
            m_p2SecondsLabel});
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.7D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Weight = 1.480060521923677D;
            // 
            // m_p2SecondsLabel
            // 
            m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            m_p2SecondsLabel.Text = "Seconds";
            m_p2SecondsLabel.Weight = 1.6774018713145535D;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new XRTableCell[] {
            m_lblP2});
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 0.7D;
            // 
            // m_lblP2
            // 
            m_lblP2.Name = "m_lblP2";
            m_lblP2.Text = "P2";
            m_lblP2.Weight = 3.1574623932382306D;
            // 
            // DsnPdhDualRxDs1AlarmsReportSection
            // 
            Bands.AddRange(new Band[] {
            m_detailBand});
            Version = "10.2";
            ((ISupportInitialize)(m_p1Ds1Alarms)).EndInit();
            ((ISupportInitialize)(m_p2Ds1Alarms)).EndInit();
            ((ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
