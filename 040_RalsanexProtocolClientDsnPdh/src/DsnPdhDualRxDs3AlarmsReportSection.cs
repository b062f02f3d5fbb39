/*
 * Lays out a report section with two tables of the same shape, one for each receive port: a port
 * title row, a header row with "Seconds" over the value column, then AIS, RDI, Idle and OOF alarm
 * rows. The constructor builds the controls and then replaces their placeholder texts with
 * localized resources. The wrap hook turns each table into an alarm list view item and each alarm
 * row into an appendage item, exposed through the view interface properties. The unwrap hook sets
 * those properties back to null.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using ConnectorResources = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using System;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Represents a DSN report section showing the DS3 alarms of both receive ports.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class DsnPdhDualRxDs3AlarmsReportSection : ApplicationReportSection, IDsnPdhDualRxDs3AlarmsReportView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Port 1 table at (10, 10), sized 320 by 126. Its rows run in order: title row, header
        /// row, then the AIS, RDI, Idle and OOF rows.
        /// </summary>
        private XRTable m_p1Ds3Alarms;
        /// <summary>
        /// Each alarm row pairs a label cell (weight about 1.48) with a value cell (weight about
        /// 1.68). The factory wraps the row, not the value cell.
        /// </summary>
        private XRTableRow m_p1AisAlarmRow;
        private XRTableCell m_p1AisAlarmLabel;
        private XRTableCell m_p1AisAlarm;
        private XRTableRow m_p1RdiAlarmRow;
        private XRTableCell m_p1RdiAlarmLabel;
        private XRTableCell m_p1RdiAlarm;
        private XRTableRow m_p1IdleAlarmRow;
        private XRTableCell m_p1IdleAlarmLabel;
        private XRTableCell m_p1IdleAlarm;
        private XRTableRow m_p1OofAlarmRow;
        private XRTableCell m_p1OofAlarmLabel;
        private XRTableCell m_p1OofAlarm;
        /// <summary>
        /// Port 2 table with the same size and row order, placed at y 147.4167. The detail band
        /// height is 273.4167, which equals 147.4167 + 126, so this table ends exactly at the
        /// band's bottom.
        /// </summary>
        private XRTable m_p2Ds3Alarms;
        private XRTableRow m_p2AisAlarmRow;
        private XRTableCell m_p2AisAlarmLabel;
        private XRTableCell m_p2AisAlarm;
        private XRTableRow m_p2RdiAlarmRow;
        private XRTableCell m_p2RdiAlarmLabel;
        private XRTableCell m_p2RdiAlarm;
        private XRTableRow m_p2IdleAlarmRow;
        private XRTableCell m_p2IdleAlarmLabel;
        private XRTableCell m_p2IdleAlarm;
        private XRTableRow m_p2OofAlarmRow;
        private XRTableCell m_p2OofAlarmLabel;
        private XRTableCell m_p2OofAlarm;
        /// <summary>
        /// The blank first cell has the label cell's weight, so the seconds label lines up over the
        /// alarm value column.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p1SecondsLabel;
        private XRTableRow xrTableRow2;
        /// <summary>
        /// The single cell's weight 3.1574623932382306 is the sum 1.480060521923677 +
        /// 1.6774018713145535, so the port title spans the full row width.
        /// </summary>
        private XRTableCell m_lblP1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p2SecondsLabel;
        private XRTableRow xrTableRow4;
        private XRTableCell m_lblP2;

        /// <summary>
        /// Initializes a new instance of the <see cref="DsnPdhDualRxDs3AlarmsReportSection"/> class.
        /// </summary>
        public DsnPdhDualRxDs3AlarmsReportSection()
            : base()
        {
            // Must run before LoadStrings, because LoadStrings sets Text on cells that are created
            // here; while they are still null it would throw.
            this.InitializeComponent();
            this.LoadStrings();
        }

        /// <summary>
        /// This abstract method must be overridden to assign all wrappers for the report controls.
        /// </summary>
        /// <param name="factory">The factory creating the view items.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Port 1 gets one list item for the whole table plus one appendage item per alarm row.
            // A row left out here would have no property to drive it.
            this.P1DS3Alarms = factory.CreateXRTableAlarmListViewViewItem(this.m_p1Ds3Alarms);
            this.P1AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1AisAlarmRow);
            this.P1RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1RdiAlarmRow);
            this.P1IdleAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1IdleAlarmRow);
            this.P1OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1OofAlarmRow);

            // Port 2 is wrapped the same way from its own controls, so the P1 and P2 properties
            // never share a control.
            this.P2DS3Alarms = factory.CreateXRTableAlarmListViewViewItem(this.m_p2Ds3Alarms);
            this.P2AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2AisAlarmRow);
            this.P2RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2RdiAlarmRow);
            this.P2IdleAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2IdleAlarmRow);
            this.P2OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2OofAlarmRow);
        }

        /// <summary>
        /// This abstract method must be overridden to assign null to all wrappers for the report controls.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Clearing every property drops the references to the wrappers, so any use after
            // unwrapping sees null.
            this.P1DS3Alarms = null;
            this.P1AisAlarm = null;
            this.P1RdiAlarm = null;
            this.P1IdleAlarm = null;
            this.P1OofAlarm = null;

            this.P2DS3Alarms = null;
            this.P2AisAlarm = null;
            this.P2RdiAlarm = null;
            this.P2IdleAlarm = null;
            this.P2OofAlarm = null;
        }

        /// <summary>
        /// Load all the localized strings for the report labels.
        /// </summary>
        private void LoadStrings()
        {
            // Replaces the designer placeholders such as "P1", "Seconds" and "AIS:". Port titles
            // come straight from the connector resources.
            this.m_lblP1.Text = ConnectorResources.PortPosition_Port1;
            // Each label text is built by passing its single resource string as the one argument
            // to OneObjectLabelStringFormat. Value cells are not touched and stay empty here.
            this.m_p1SecondsLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Seconds);
            this.m_p1AisAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            this.m_p1RdiAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Ds3AlarmRdi);
            this.m_p1IdleAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Ds3AlarmIdle);
            this.m_p1OofAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmOof);

            // Port 2 uses the same resources as port 1, so both tables read alike apart from the
            // port title.
            this.m_lblP2.Text = ConnectorResources.PortPosition_Port2;
            this.m_p2SecondsLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Seconds);
            this.m_p2AisAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            this.m_p2RdiAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Ds3AlarmRdi);
            this.m_p2IdleAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Ds3AlarmIdle);
            this.m_p2OofAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmOof);
        }

        /// <summary>
        /// Assigned only by OnWrapControlsInViewItems, so each of these properties is null before
        /// wrapping and again after unwrapping.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1AisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P1RdiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P1IdleAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P1OofAlarm { get; private set; }
        public IAlarmListViewViewItem P1DS3Alarms { get; private set; }

        public IAlarmErrorAppendageViewItem P2AisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P2RdiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P2IdleAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P2OofAlarm { get; private set; }
        public IAlarmListViewViewItem P2DS3Alarms { get; private set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and it exists. The base class
            // is disposed in either case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.m_p1Ds3Alarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_p1AisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1AisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1AisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1RdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1RdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1RdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1IdleAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1IdleAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1IdleAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1OofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1OofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1OofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Ds3Alarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_p2AisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2AisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2AisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2RdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2RdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2RdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2IdleAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2IdleAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2IdleAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2OofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2OofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2OofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds3Alarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds3Alarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2Ds3Alarms,
            this.m_p1Ds3Alarms});
            this.m_detailBand.HeightF = 273.4167F;
            // 
            // m_p1Ds3Alarms
            // 
            this.m_p1Ds3Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1Ds3Alarms.Name = "m_p1Ds3Alarms";
            this.m_p1Ds3Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Ds3Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1AisAlarmRow,
            this.m_p1RdiAlarmRow,
            this.m_p1IdleAlarmRow,
            this.m_p1OofAlarmRow});
            this.m_p1Ds3Alarms.SizeF = new System.Drawing.SizeF(320F, 126F);
            this.m_p1Ds3Alarms.StylePriority.UsePadding = false;
            this.m_p1Ds3Alarms.StylePriority.UseTextAlignment = false;
            this.m_p1Ds3Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // m_p1AisAlarmRow
            // 
            this.m_p1AisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1AisAlarmLabel,
            this.m_p1AisAlarm});
            this.m_p1AisAlarmRow.Name = "m_p1AisAlarmRow";
            this.m_p1AisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1AisAlarmRow.StylePriority.UsePadding = false;
            this.m_p1AisAlarmRow.Weight = 0.7D;
            // 
            // m_p1AisAlarmLabel
            // 
            this.m_p1AisAlarmLabel.Name = "m_p1AisAlarmLabel";
            this.m_p1AisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p1AisAlarmLabel.Text = "AIS:";
            this.m_p1AisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1AisAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1AisAlarm
            // 
            this.m_p1AisAlarm.Name = "m_p1AisAlarm";
            this.m_p1AisAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1AisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1AisAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p1RdiAlarmRow
            // 
            this.m_p1RdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1RdiAlarmLabel,
            this.m_p1RdiAlarm});
            this.m_p1RdiAlarmRow.Name = "m_p1RdiAlarmRow";
            this.m_p1RdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1RdiAlarmRow.StylePriority.UsePadding = false;
            this.m_p1RdiAlarmRow.Weight = 0.7000000000000001D;
            // 
            // m_p1RdiAlarmLabel
            // 
            this.m_p1RdiAlarmLabel.Name = "m_p1RdiAlarmLabel";
            this.m_p1RdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p1RdiAlarmLabel.Text = "RDI:";
            this.m_p1RdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1RdiAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1RdiAlarm
            // 
            this.m_p1RdiAlarm.Name = "m_p1RdiAlarm";
            this.m_p1RdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1RdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1RdiAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p1IdleAlarmRow
            // 
            this.m_p1IdleAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1IdleAlarmLabel,
            this.m_p1IdleAlarm});
            this.m_p1IdleAlarmRow.Name = "m_p1IdleAlarmRow";
            this.m_p1IdleAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1IdleAlarmRow.StylePriority.UsePadding = false;
            this.m_p1IdleAlarmRow.Weight = 0.7000000000000001D;
            // 
            // m_p1IdleAlarmLabel
            // 
            this.m_p1IdleAlarmLabel.Name = "m_p1IdleAlarmLabel";
            this.m_p1IdleAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p1IdleAlarmLabel.Text = "Idle:";
            this.m_p1IdleAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1IdleAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1IdleAlarm
            // 
            this.m_p1IdleAlarm.Name = "m_p1IdleAlarm";
            this.m_p1IdleAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1IdleAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1IdleAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p1OofAlarmRow
            // 
            this.m_p1OofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1OofAlarmLabel,
            this.m_p1OofAlarm});
            this.m_p1OofAlarmRow.Name = "m_p1OofAlarmRow";
            this.m_p1OofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1OofAlarmRow.StylePriority.UsePadding = false;
            this.m_p1OofAlarmRow.Weight = 0.7D;
            // 
            // m_p1OofAlarmLabel
            // 
            this.m_p1OofAlarmLabel.Name = "m_p1OofAlarmLabel";
            this.m_p1OofAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p1OofAlarmLabel.Text = "OOF:";
            this.m_p1OofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1OofAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p1OofAlarm
            // 
            this.m_p1OofAlarm.Name = "m_p1OofAlarm";
            this.m_p1OofAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1OofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1OofAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2Ds3Alarms
            // 
            this.m_p2Ds3Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 147.4167F);
            this.m_p2Ds3Alarms.Name = "m_p2Ds3Alarms";
            this.m_p2Ds3Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2Ds3Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2AisAlarmRow,
            this.m_p2RdiAlarmRow,
            this.m_p2IdleAlarmRow,
            this.m_p2OofAlarmRow});
            this.m_p2Ds3Alarms.SizeF = new System.Drawing.SizeF(320F, 126F);
            this.m_p2Ds3Alarms.StylePriority.UsePadding = false;
            this.m_p2Ds3Alarms.StylePriority.UseTextAlignment = false;
            this.m_p2Ds3Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // m_p2AisAlarmRow
            // 
            this.m_p2AisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2AisAlarmLabel,
            this.m_p2AisAlarm});
            this.m_p2AisAlarmRow.Name = "m_p2AisAlarmRow";
            this.m_p2AisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2AisAlarmRow.StylePriority.UsePadding = false;
            this.m_p2AisAlarmRow.Weight = 0.7D;
            // 
            // m_p2AisAlarmLabel
            // 
            this.m_p2AisAlarmLabel.Name = "m_p2AisAlarmLabel";
            this.m_p2AisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p2AisAlarmLabel.Text = "AIS:";
            this.m_p2AisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2AisAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2AisAlarm
            // 
            this.m_p2AisAlarm.Name = "m_p2AisAlarm";
            this.m_p2AisAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2AisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2AisAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2RdiAlarmRow
            // 
            this.m_p2RdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2RdiAlarmLabel,
            this.m_p2RdiAlarm});
            this.m_p2RdiAlarmRow.Name = "m_p2RdiAlarmRow";
            this.m_p2RdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2RdiAlarmRow.StylePriority.UsePadding = false;
            this.m_p2RdiAlarmRow.Weight = 0.7000000000000001D;
            // 
            // m_p2RdiAlarmLabel
            // 
            this.m_p2RdiAlarmLabel.Name = "m_p2RdiAlarmLabel";
            this.m_p2RdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p2RdiAlarmLabel.Text = "RDI:";
            this.m_p2RdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2RdiAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2RdiAlarm
            // 
            this.m_p2RdiAlarm.Name = "m_p2RdiAlarm";
            this.m_p2RdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2RdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2RdiAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2IdleAlarmRow
            // 
            this.m_p2IdleAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2IdleAlarmLabel,
            this.m_p2IdleAlarm});
            this.m_p2IdleAlarmRow.Name = "m_p2IdleAlarmRow";
            this.m_p2IdleAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2IdleAlarmRow.StylePriority.UsePadding = false;
            this.m_p2IdleAlarmRow.Weight = 0.7000000000000001D;
            // 
            // m_p2IdleAlarmLabel
            // 
            this.m_p2IdleAlarmLabel.Name = "m_p2IdleAlarmLabel";
            this.m_p2IdleAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p2IdleAlarmLabel.Text = "Idle:";
            this.m_p2IdleAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2IdleAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2IdleAlarm
            // 
            this.m_p2IdleAlarm.Name = "m_p2IdleAlarm";
            this.m_p2IdleAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2IdleAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2IdleAlarm.Weight = 1.6774018713145535D;
            // 
            // m_p2OofAlarmRow
            // 
            this.m_p2OofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2OofAlarmLabel,
            this.m_p2OofAlarm});
            this.m_p2OofAlarmRow.Name = "m_p2OofAlarmRow";
            this.m_p2OofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2OofAlarmRow.StylePriority.UsePadding = false;
            this.m_p2OofAlarmRow.Weight = 0.7D;
            // 
            // m_p2OofAlarmLabel
            // 
            this.m_p2OofAlarmLabel.Name = "m_p2OofAlarmLabel";
            this.m_p2OofAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p2OofAlarmLabel.Text = "OOF:";
            this.m_p2OofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2OofAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_p2OofAlarm
            // 
            this.m_p2OofAlarm.Name = "m_p2OofAlarm";
            this.m_p2OofAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2OofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p2OofAlarm.Weight = 1.6774018713145535D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.480060521923677D;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Text = "Seconds";
            this.m_p1SecondsLabel.Weight = 1.6774018713145535D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.7D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "P1";
            this.m_lblP1.Weight = 3.1574623932382306D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.7D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 1.480060521923677D;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Seconds";
            this.m_p2SecondsLabel.Weight = 1.6774018713145535D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.7D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2";
            this.m_lblP2.Weight = 3.1574623932382306D;
            // 
            // DsnPdhDualRxDs3AlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds3Alarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds3Alarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
