/*
 * Lays out a report section with one alarm table per port and exposes the tables and alarm rows as
 * view items. The constructor builds the DevExpress control tree, then overwrites the designer
 * placeholder text with localized strings. OnWrapControlsInViewItems turns the tables and rows
 * into view items through the supplied factory and publishes them through the interface
 * properties. OnUnwrapControlsFromViewItems sets those properties back to null. The port 1 table
 * carries LOS, frequency and LOC rows, while the port 2 table carries only LOS and frequency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Connectors.Properties;


namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// The interface properties are null from construction until the wrap hook runs, and again
    /// after the unwrap hook.
    /// </summary>
    public class InterfaceDualRxAlarmsReportSection : ApplicationReportSection, IInterfaceDualRxAlarmsReportView
    {
        //************************************************************
        public InterfaceDualRxAlarmsReportSection()
            : base()
        {
            // This call must come first, because LoadStrings writes into cells that
            // InitializeComponent creates; swapping the two calls would dereference null fields.
            InitializeComponent();

            // Replaces designer placeholders such as "[Seconds]" and "[P2]" with resource text.
            LoadStrings();
        }


        //************************************************************
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Each table is wrapped as a list item, and each alarm is wrapped as a whole row
            // (label plus value cell) rather than as the bare value cell.
            P1InterfaceAlarms = factory.CreateXRTableAlarmListViewViewItem(m_p1InterfaceAlarms);
            P1LosAlarm        = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1LosAlarmRow);
            P1FrequencyAlarm  = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1FrequencyAlarmRow);
            // Port 1 alone has a LOC row, so there is no P2LocAlarm property to assign.
            P1LocAlarm        = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1LocAlarmRow);
            
            P2InterfaceAlarms = factory.CreateXRTableAlarmListViewViewItem(m_p2InterfaceAlarms);
            P2LosAlarm        = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2LosAlarmRow);
            P2FrequencyAlarm  = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2FrequencyAlarmRow);
        }


        //************************************************************
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Mirrors the wrap hook one property for one property; a property added there needs a
            // matching null assignment here.
            P1InterfaceAlarms = null;
            P1LosAlarm        = null;
            P1FrequencyAlarm  = null;
            P1LocAlarm        = null;

            P2InterfaceAlarms = null;
            P2LosAlarm        = null;
            P2FrequencyAlarm  = null;
        }


        //************************************************************
        private void LoadStrings()
        {
            // Each alarm label is the resource name passed through the inherited
            // OneObjectLabelStringFormat. The port title and seconds headings are used as they
            // are.
            m_p1Cell.Text                       = LanguageResources.PortPosition_Port1;
            m_p1SecondsCell.Text                = LanguageResources.Seconds;
            m_p1LosAlarmLabel.Text              = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarrmLos);
            m_p1FrequencyAlarmLabel.Text        = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarmFrequency);
            m_p1LocAlarmLabel.Text              = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorTxAlarmLoc);

            m_p2Cell.Text                       = LanguageResources.PortPosition_Port2;
            m_p2SecondsCell.Text                = LanguageResources.Seconds;
            m_p2LosAlarmLabel.Text              = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarrmLos);
            m_p2FrequencyAlarmLabel.Text        = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarmFrequency);
            
        }


        //************************************************************
        #region IInterfaceDualRxAlarmsView Members

        /// <summary>
        /// Gets the P1 Los alarm.
        /// </summary>
        /// <value>The P1 Los alarm.</value>
        public IAlarmErrorAppendageViewItem P1LosAlarm
        {
            // Only the wrap and unwrap hooks assign this, so callers see whatever the last hook
            // left.
            get;
            private set;
        }

        /// <summary>
        /// Gets the P1 frequency alarm.
        /// </summary>
        /// <value>The P1 frequency alarm.</value>
        public IAlarmErrorAppendageViewItem P1FrequencyAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the P1 Loc input alarm.
        /// </summary>
        /// <value>The P1 Loc input alarm.</value>
        public IAlarmErrorAppendageViewItem P1LocAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the P1 Interface alarms.
        /// </summary>
        /// <value>The P1 interface alarms.</value>
        public IAlarmListViewViewItem P1InterfaceAlarms
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets the P2 Los alarm.
        /// </summary>
        /// <value>The P2 Los alarm.</value>
        public IAlarmErrorAppendageViewItem P2LosAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the P2 frequency alarm.
        /// </summary>
        /// <value>The P2 frequency alarm.</value>
        public IAlarmErrorAppendageViewItem P2FrequencyAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the P2 Interface alarms.
        /// </summary>
        /// <value>The P2 interface alarms.</value>
        public IAlarmListViewViewItem P2InterfaceAlarms
        {
            get;
            private set;
        }

        #endregion


        //************************************************************
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal releases the designer container. The base call then releases
            // the rest.
            if ( disposing && (components != null) )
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
            this.m_p1InterfaceAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LosAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1LosAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LosAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FrequencyAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1FrequencyAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FrequencyAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LocAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1LocAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LocAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2InterfaceAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LosAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2LosAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LosAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FrequencyAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2FrequencyAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FrequencyAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1InterfaceAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2InterfaceAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2InterfaceAlarms,
            this.m_p1InterfaceAlarms});
            this.m_detailBand.HeightF = 214F;
            // 
            // m_p1InterfaceAlarms
            // 
            this.m_p1InterfaceAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1InterfaceAlarms.Name = "m_p1InterfaceAlarms";
            this.m_p1InterfaceAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1InterfaceAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p1LosAlarmRow,
            this.m_p1FrequencyAlarmRow,
            this.m_p1LocAlarmRow});
            this.m_p1InterfaceAlarms.SizeF = new System.Drawing.SizeF(320F, 105F);
            this.m_p1InterfaceAlarms.StylePriority.UsePadding = false;
            this.m_p1InterfaceAlarms.StylePriority.UseTextAlignment = false;
            this.m_p1InterfaceAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1Cell});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.70325595237689691D;
            // 
            // m_p1Cell
            // 
            this.m_p1Cell.Name = "m_p1Cell";
            this.m_p1Cell.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Cell.Text = "P1";
            this.m_p1Cell.Weight = 2.7745663350261593D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p1SecondsCell});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.70325595237689691D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 1.3005779310832912D;
            // 
            // m_p1SecondsCell
            // 
            this.m_p1SecondsCell.Name = "m_p1SecondsCell";
            this.m_p1SecondsCell.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SecondsCell.Text = "[Seconds]";
            this.m_p1SecondsCell.Weight = 1.4739884039428686D;
            // 
            // m_p1LosAlarmRow
            // 
            this.m_p1LosAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LosAlarmLabel,
            this.m_p1LosAlarm});
            this.m_p1LosAlarmRow.Name = "m_p1LosAlarmRow";
            this.m_p1LosAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LosAlarmRow.StylePriority.UsePadding = false;
            this.m_p1LosAlarmRow.Weight = 0.70325595237689691D;
            // 
            // m_p1LosAlarmLabel
            // 
            this.m_p1LosAlarmLabel.Name = "m_p1LosAlarmLabel";
            this.m_p1LosAlarmLabel.Text = "LOS:";
            this.m_p1LosAlarmLabel.Weight = 1.3005779310832912D;
            // 
            // m_p1LosAlarm
            // 
            this.m_p1LosAlarm.Name = "m_p1LosAlarm";
            this.m_p1LosAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1LosAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p1LosAlarm.Weight = 1.4739884039428686D;
            // 
            // m_p1FrequencyAlarmRow
            // 
            this.m_p1FrequencyAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1FrequencyAlarmLabel,
            this.m_p1FrequencyAlarm});
            this.m_p1FrequencyAlarmRow.Name = "m_p1FrequencyAlarmRow";
            this.m_p1FrequencyAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1FrequencyAlarmRow.StylePriority.UsePadding = false;
            this.m_p1FrequencyAlarmRow.Weight = 0.70325595237689691D;
            // 
            // m_p1FrequencyAlarmLabel
            // 
            this.m_p1FrequencyAlarmLabel.Name = "m_p1FrequencyAlarmLabel";
            this.m_p1FrequencyAlarmLabel.Text = "Frequency:";
            this.m_p1FrequencyAlarmLabel.Weight = 1.3005779310832912D;
            // 
            // m_p1FrequencyAlarm
            // 
            this.m_p1FrequencyAlarm.Name = "m_p1FrequencyAlarm";
            this.m_p1FrequencyAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1FrequencyAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p1FrequencyAlarm.Weight = 1.4739884039428686D;
            // 
            // m_p1LocAlarmRow
            // 
            this.m_p1LocAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LocAlarmLabel,
            this.m_p1LocAlarm});
            this.m_p1LocAlarmRow.Name = "m_p1LocAlarmRow";
            this.m_p1LocAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LocAlarmRow.StylePriority.UsePadding = false;
            this.m_p1LocAlarmRow.Weight = 0.70325601625091205D;
            // 
            // m_p1LocAlarmLabel
            // 
            this.m_p1LocAlarmLabel.Name = "m_p1LocAlarmLabel";
            this.m_p1LocAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_p1LocAlarmLabel.Text = "LOC:";
            this.m_p1LocAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p1LocAlarmLabel.Weight = 1.3005779310832912D;
            // 
            // m_p1LocAlarm
            // 
            this.m_p1LocAlarm.Name = "m_p1LocAlarm";
            this.m_p1LocAlarm.StylePriority.UseTextAlignment = false;
            this.m_p1LocAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p1LocAlarm.Weight = 1.4739884039428686D;
            // 
            // m_p2InterfaceAlarms
            // 
            this.m_p2InterfaceAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 130F);
            this.m_p2InterfaceAlarms.Name = "m_p2InterfaceAlarms";
            this.m_p2InterfaceAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2InterfaceAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p2LosAlarmRow,
            this.m_p2FrequencyAlarmRow});
            this.m_p2InterfaceAlarms.SizeF = new System.Drawing.SizeF(320F, 84F);
            this.m_p2InterfaceAlarms.StylePriority.UsePadding = false;
            this.m_p2InterfaceAlarms.StylePriority.UseTextAlignment = false;
            this.m_p2InterfaceAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2Cell});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.70325595237689691D;
            // 
            // m_p2Cell
            // 
            this.m_p2Cell.Name = "m_p2Cell";
            this.m_p2Cell.Text = "[P2]";
            this.m_p2Cell.Weight = 2.7745663350261593D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p2SecondsCell});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.70325595237689691D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.3005779310832912D;
            // 
            // m_p2SecondsCell
            // 
            this.m_p2SecondsCell.Name = "m_p2SecondsCell";
            this.m_p2SecondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2SecondsCell.StylePriority.UsePadding = false;
            this.m_p2SecondsCell.Text = "[Seconds]";
            this.m_p2SecondsCell.Weight = 1.4739884039428686D;
            // 
            // m_p2LosAlarmRow
            // 
            this.m_p2LosAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2LosAlarmLabel,
            this.m_p2LosAlarm});
            this.m_p2LosAlarmRow.Name = "m_p2LosAlarmRow";
            this.m_p2LosAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2LosAlarmRow.StylePriority.UsePadding = false;
            this.m_p2LosAlarmRow.Weight = 0.70325595237689691D;
            // 
            // m_p2LosAlarmLabel
            // 
            this.m_p2LosAlarmLabel.Name = "m_p2LosAlarmLabel";
            this.m_p2LosAlarmLabel.Text = "LOS:";
            this.m_p2LosAlarmLabel.Weight = 1.3005779310832912D;
            // 
            // m_p2LosAlarm
            // 
            this.m_p2LosAlarm.Name = "m_p2LosAlarm";
            this.m_p2LosAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2LosAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p2LosAlarm.Weight = 1.4739884039428686D;
            // 
            // m_p2FrequencyAlarmRow
            // 
            this.m_p2FrequencyAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2FrequencyAlarmLabel,
            this.m_p2FrequencyAlarm});
            this.m_p2FrequencyAlarmRow.Name = "m_p2FrequencyAlarmRow";
            this.m_p2FrequencyAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2FrequencyAlarmRow.StylePriority.UsePadding = false;
            this.m_p2FrequencyAlarmRow.Weight = 0.70325595237689691D;
            // 
            // m_p2FrequencyAlarmLabel
            // 
            this.m_p2FrequencyAlarmLabel.Name = "m_p2FrequencyAlarmLabel";
            this.m_p2FrequencyAlarmLabel.Text = "Frequency:";
            this.m_p2FrequencyAlarmLabel.Weight = 1.3005779310832912D;
            // 
            // m_p2FrequencyAlarm
            // 
            this.m_p2FrequencyAlarm.Name = "m_p2FrequencyAlarm";
            this.m_p2FrequencyAlarm.StylePriority.UseTextAlignment = false;
            this.m_p2FrequencyAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_p2FrequencyAlarm.Weight = 1.4739884039428686D;
            // 
            // InterfaceDualRxAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1InterfaceAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2InterfaceAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion


        //************************************************************
        #region Field components

        private IContainer components;
        /// <summary>
        /// Layout set in InitializeComponent: the P1 table sits at (10,10) and is 320x105 with five
        /// rows. The P2 table sits at (10,130) and is 320x84 with four rows, and the band height
        /// 214 equals 130+84. Row weights are all about 0.703, so every row is 105/5 = 84/4 = 21
        /// high. The two column weights 1.30 + 1.47 sum to the single title cell's 2.77, so the
        /// title spans both columns.
        /// </summary>
        private XRTable m_p1InterfaceAlarms;
        private XRTableRow m_p1LosAlarmRow;
        private XRTableCell m_p1LosAlarmLabel;
        private XRTableCell m_p1LosAlarm;
        private XRTableRow m_p1FrequencyAlarmRow;
        private XRTableCell m_p1FrequencyAlarmLabel;
        private XRTableCell m_p1FrequencyAlarm;
        private XRTableRow m_p1LocAlarmRow;
        private XRTableCell m_p1LocAlarmLabel;
        private XRTableCell m_p1LocAlarm;
        private XRTable m_p2InterfaceAlarms;
        private XRTableRow m_p2LosAlarmRow;
        private XRTableCell m_p2LosAlarmLabel;
        private XRTableCell m_p2LosAlarm;
        private XRTableRow m_p2FrequencyAlarmRow;
        private XRTableCell m_p2FrequencyAlarmLabel;
        private XRTableCell m_p2FrequencyAlarm;
        /// <summary>
        /// These unprefixed rows are the headers: one holds the port title, the other holds a blank
        /// cell above the labels and the seconds heading.
        /// </summary>
        private XRTableRow xrTableRow2;
        private XRTableCell m_p2Cell;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p2SecondsCell;
        private XRTableRow xrTableRow4;
        private XRTableCell m_p1Cell;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p1SecondsCell;
        #endregion
    }
}
