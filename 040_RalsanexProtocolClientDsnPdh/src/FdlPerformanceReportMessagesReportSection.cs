/*
 * Builds a report section whose detail band holds two tables: a two-row table for a circuit and a
 * valid event count, and a twelve-row table with a title row and eleven label/value rows for
 * counter categories. The constructor lays out the cells and then replaces the designer's
 * placeholder label texts with localized resource strings. When the base class calls the wrap
 * hook, each of 26 label and value cells is wrapped in a text view item and exposed through the
 * view interface, so other code can set text without touching report cells. The unwrap hook drops
 * those references again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The base class supplies the detail band, the one-argument label format, and the wrap and
    /// unwrap hooks overridden below; the interface is satisfied entirely by the view item
    /// properties.
    /// </summary>
    public class FdlPerformanceReportMessagesReportSection : ApplicationReportSection, IFdlPerformanceReportMessagesReportView
    {
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Upper table, placed at (10, 10) in the detail band, holding the circuit row and the
        /// valid event count row.
        /// </summary>
        private XRTable xrTable1;
        /// <summary>
        /// Label and value cells here have weights 1.29 and 1.44, so across the 347.91-wide table
        /// the label takes about 47 percent, roughly 165 units.
        /// </summary>
        private XRTableRow m_prmCircuitRow;
        private XRTableCell m_prmCircuitLabel;
        private XRTableCell m_prmCircuit;
        private XRTableRow m_eventCountRow;
        private XRTableCell m_validEventCountLabel;
        private XRTableCell m_validEventCount;
        /// <summary>
        /// Lower table at y = 60. All twelve rows have weight 1, so its height of 300 splits evenly
        /// into 25 units per row, and the band height of 360 leaves room for it.
        /// </summary>
        private XRTable xrTable2;
        /// <summary>
        /// Every counter row pairs a label cell of weight 1.98 with a value cell of weight 0.55.
        /// Across the 485.58-wide table that gives the label about 78 percent, roughly 380 units,
        /// and the value about 105.
        /// </summary>
        private XRTableRow m_g1Row;
        private XRTableCell m_lblG1;
        private XRTableCell m_lblG1Value;
        private XRTableRow m_g2Row;
        private XRTableCell m_lblG2;
        private XRTableCell m_lblG2Value;
        private XRTableRow m_g3Row;
        private XRTableCell m_lblG3;
        private XRTableCell m_lblG3Value;
        private XRTableRow m_g4Row;
        private XRTableCell m_lblG4;
        private XRTableCell m_lblG4Value;
        private XRTableRow m_g5Row;
        private XRTableCell m_lblG5;
        private XRTableCell m_lblG5Value;
        private XRTableRow m_g6Row;
        private XRTableCell m_lblG6;
        private XRTableCell m_lblG6Value;
        /// <summary>
        /// Row for the SE counter, referenced by this name in the designer code.
        /// </summary>
        private XRTableRow m_severlyErroredRow;
        private XRTableCell m_lblSE;
        private XRTableCell m_lblSEValue;
        private XRTableRow m_framSyncRow;
        private XRTableCell m_lblFE;
        private XRTableCell m_lblFEValue;
        private XRTableRow m_lineCodeRow;
        private XRTableCell m_lblLV;
        private XRTableCell m_lblLVValue;
        private XRTableRow m_slipEventRow;
        private XRTableCell m_lblSL;
        private XRTableCell m_lblSLValue;
        private XRTableRow m_payLoadRow;
        private XRTableCell m_lblLB;
        private XRTableCell m_lblLBValue;
        /// <summary>
        /// Title row with a single cell spanning the full width. That cell is not wrapped in a view
        /// item, so only LoadStrings sets its text.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell m_lblPrmBitEventCountsTitle;

        /// <summary>
        /// Creates a protocol performance report section.
        /// </summary>
        public FdlPerformanceReportMessagesReportSection()
        {
            // Must run before LoadStrings, because LoadStrings writes into cells that are created
            // here. In the other order those fields would still be null.
            InitializeComponent();
            // Overwrites the English placeholder texts assigned in the designer code with resource
            // strings.
            LoadStrings();
        }

        /// <summary>
        /// Creates the view items which wrap the report control objects.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Each value cell and its label cell get their own view item. Value cells have no
            // designer text, so they stay blank until something writes through these items.
            PrmCircuitViewItem = factory.CreateXRLabelTextViewItem(m_prmCircuit);
            PrmCircuitLabelViewItem = factory.CreateXRLabelTextViewItem(m_prmCircuitLabel);
            ValidEventCountViewItem = factory.CreateXRLabelTextViewItem(m_validEventCount);
            ValidEventCountLabelViewItem = factory.CreateXRLabelTextViewItem(m_validEventCountLabel);

            // The six G rows follow the same pattern: one label item and one value item per row.
            G1LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG1);
            G1ViewItem = factory.CreateXRLabelTextViewItem(m_lblG1Value);
            G2LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG2);
            G2ViewItem = factory.CreateXRLabelTextViewItem(m_lblG2Value);
            G3LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG3);
            G3ViewItem = factory.CreateXRLabelTextViewItem(m_lblG3Value);
            G4LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG4);
            G4ViewItem = factory.CreateXRLabelTextViewItem(m_lblG4Value);
            G5LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG5);
            G5ViewItem = factory.CreateXRLabelTextViewItem(m_lblG5Value);
            G6LabelViewItem = factory.CreateXRLabelTextViewItem(m_lblG6);
            G6ViewItem = factory.CreateXRLabelTextViewItem(m_lblG6Value);
            // The SE, FE, LV, LB and SL rows are wrapped in the same way as the G rows.
            SELabelViewItem = factory.CreateXRLabelTextViewItem(m_lblSE);
            SEViewItem = factory.CreateXRLabelTextViewItem(m_lblSEValue);
            FELabelViewItem = factory.CreateXRLabelTextViewItem(m_lblFE);
            FEViewItem = factory.CreateXRLabelTextViewItem(m_lblFEValue);
            LVLabelViewItem = factory.CreateXRLabelTextViewItem(m_lblLV);
            LVViewItem = factory.CreateXRLabelTextViewItem(m_lblLVValue);
            LBLabelViewItem = factory.CreateXRLabelTextViewItem(m_lblLB);
            LBViewItem = factory.CreateXRLabelTextViewItem(m_lblLBValue);
            SLLabelViewItem = factory.CreateXRLabelTextViewItem(m_lblSL);
            SLViewItem = factory.CreateXRLabelTextViewItem(m_lblSLValue);
        }

        /// <summary>
        /// Removes references to the view items wrapping the report control objects.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Clears exactly the 26 properties assigned in the wrap hook. Reading any of them
            // afterwards returns null until the wrap hook runs again. The two label properties for
            // the circuit and event count rows also have public setters, so outside code can
            // change them in between.
            PrmCircuitLabelViewItem = null;
            PrmCircuitViewItem = null;
            ValidEventCountLabelViewItem = null;
            ValidEventCountViewItem = null;

            // The counter row items are cleared pair by pair, in the same order they were wrapped.
            G1LabelViewItem = null;
            G1ViewItem = null;
            G2LabelViewItem = null;
            G2ViewItem = null;
            G3LabelViewItem = null;
            G3ViewItem = null;
            G4LabelViewItem = null;
            G4ViewItem = null;
            G5LabelViewItem = null;
            G5ViewItem = null;
            G6LabelViewItem = null;
            G6ViewItem = null;
            SELabelViewItem = null;
            SEViewItem = null;
            FELabelViewItem = null;
            FEViewItem = null;
            LVLabelViewItem = null;
            LVViewItem = null;
            LBLabelViewItem = null;
            LBViewItem = null;
            SLLabelViewItem = null;
            SLViewItem = null;
        }

        /// <summary>
        /// Sets only label and title cells. Value cells are left for the view items.
        /// </summary>
        private void LoadStrings()
        {
            // Joins two resource strings with a space and appends a colon itself, instead of going
            // through the shared one-argument format.
            m_prmCircuitLabel.Text = string.Format("{0} {1}:", LanguageResources.PRM, LanguageResources.Circuit);
            // The base class's single-placeholder format turns one resource string into a label.
            // The exact punctuation depends on that format.
            m_validEventCountLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ValidEventCount);
            // Formatting with "{0}" yields the resource text unchanged.
            this.m_lblPrmBitEventCountsTitle.Text = string.Format("{0}", LanguageResources.PRMBitEventCounts);
            // Each counter label comes from its own resource entry, one per G category.
            m_lblG1.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG1);
            m_lblG2.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG2);
            m_lblG3.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG3);
            m_lblG4.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG4);
            m_lblG5.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG5);
            m_lblG6.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeG6);
            // These five lines run in a different order than the table rows, which does no harm
            // because each line targets a distinct cell.
            m_lblFE.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeFe);
            m_lblLB.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeLb);
            m_lblLV.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeLv);
            m_lblSE.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeSe);
            m_lblSL.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1FdlCounterTypeSl);
        }

        #region IFdlPerformanceReportMessagesReportView Members

        /// <summary>
        /// Gets the view item for the valid event count.
        /// </summary>
        public ITextViewItem ValidEventCountViewItem { get; private set; }

        /// <summary>
        /// Gets the view item for the PRM Circuit.
        /// </summary>
        public ITextViewItem PrmCircuitViewItem { get; private set; }

        /// <summary>
        /// Gets or sets the view item for the PRM Circuit label.
        /// </summary>
        public ITextViewItem PrmCircuitLabelViewItem { get; set; }

        /// <summary>
        /// Gets or sets the view item for the Valid Event Count label.
        /// </summary>
        public ITextViewItem ValidEventCountLabelViewItem { get; set; }

        /// <summary>
        /// Gets the G1 LabelViewItem.
        /// </summary>
        public ITextViewItem G1LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G1 ViewItem.
        /// </summary>
        public ITextViewItem G1ViewItem { get; private set; }

        /// <summary>
        /// Gets the G2 LabelViewItem.
        /// </summary>
        public ITextViewItem G2LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G2 ViewItem.
        /// </summary>
        public ITextViewItem G2ViewItem { get; private set; }

        /// <summary>
        /// Gets the G3 LabelViewItem.
        /// </summary>
        public ITextViewItem G3LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G3 ViewItem.
        /// </summary>
        public ITextViewItem G3ViewItem { get; private set; }

        /// <summary>
        /// Gets the G4 LabelViewItem.
        /// </summary>
        public ITextViewItem G4LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G4 ViewItem.
        /// </summary>
        public ITextViewItem G4ViewItem { get; private set; }

        /// <summary>
        /// Gets the G5 LabelViewItem.
        /// </summary>
        public ITextViewItem G5LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G5 ViewItem.
        /// </summary>
        public ITextViewItem G5ViewItem { get; private set; }

        /// <summary>
        /// Gets the G6 LabelViewItem.
        /// </summary>
        public ITextViewItem G6LabelViewItem { get; private set; }

        /// <summary>
        /// Gets the G6 ViewItem.
        /// </summary>
        public ITextViewItem G6ViewItem { get; private set; }

        /// <summary>
        /// Gets the SE LabelViewItem.
        /// </summary>
        public ITextViewItem SELabelViewItem { get; private set; }

        /// <summary>
        /// Gets the SE ViewItem.
        /// </summary>
        public ITextViewItem SEViewItem { get; private set; }

        /// <summary>
        /// Gets the FE LabelViewItem.
        /// </summary>
        public ITextViewItem FELabelViewItem { get; private set; }

        /// <summary>
        /// Gets the FE ViewItem.
        /// </summary>
        public ITextViewItem FEViewItem { get; private set; }

        /// <summary>
        /// Gets the LV LabelViewItem.
        /// </summary>
        public ITextViewItem LVLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the LV ViewItem.
        /// </summary>
        public ITextViewItem LVViewItem { get; private set; }

        /// <summary>
        /// Gets the LB LabelViewItem.
        /// </summary>
        public ITextViewItem LBLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the LB ViewItem.
        /// </summary>
        public ITextViewItem LBViewItem { get; private set; }

        /// <summary>
        /// Gets the SL LabelViewItem.
        /// </summary>
        public ITextViewItem SLLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the SL ViewItem.
        /// </summary>
        public ITextViewItem SLViewItem { get; private set; }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
                components.Dispose();

            // Runs on both paths, so the base class always gets to release its own resources.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.m_prmCircuitRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_prmCircuitLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_prmCircuit = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_eventCountRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_validEventCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_validEventCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblPrmBitEventCountsTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g1Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG1Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g2Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG2Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g3Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG3Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g4Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG4Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g5Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG5Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_g6Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblG6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblG6Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_severlyErroredRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblSE = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblSEValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_framSyncRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblFE = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblFEValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lineCodeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblLV = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLVValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_slipEventRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblSL = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblSLValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_payLoadRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblLB = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLBValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2,
            this.xrTable1});
            this.m_detailBand.HeightF = 360F;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_prmCircuitRow,
            this.m_eventCountRow});
            this.xrTable1.SizeF = new System.Drawing.SizeF(347.91F, 39.58333F);
            this.xrTable1.StylePriority.UsePadding = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_prmCircuitRow
            // 
            this.m_prmCircuitRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_prmCircuitLabel,
            this.m_prmCircuit});
            this.m_prmCircuitRow.Name = "m_prmCircuitRow";
            this.m_prmCircuitRow.Weight = 1D;
            // 
            // m_prmCircuitLabel
            // 
            this.m_prmCircuitLabel.Name = "m_prmCircuitLabel";
            this.m_prmCircuitLabel.Text = "PRM Circuit :";
            this.m_prmCircuitLabel.Weight = 1.2897699130875249D;
            // 
            // m_prmCircuit
            // 
            this.m_prmCircuit.Name = "m_prmCircuit";
            this.m_prmCircuit.Weight = 1.4367087003115993D;
            // 
            // m_eventCountRow
            // 
            this.m_eventCountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_validEventCountLabel,
            this.m_validEventCount});
            this.m_eventCountRow.Name = "m_eventCountRow";
            this.m_eventCountRow.Weight = 1D;
            // 
            // m_validEventCountLabel
            // 
            this.m_validEventCountLabel.Name = "m_validEventCountLabel";
            this.m_validEventCountLabel.Text = "Valid Event Count :";
            this.m_validEventCountLabel.Weight = 1.2897699130875249D;
            // 
            // m_validEventCount
            // 
            this.m_validEventCount.Name = "m_validEventCount";
            this.m_validEventCount.Weight = 1.4367087003115993D;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 60.00001F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_g1Row,
            this.m_g2Row,
            this.m_g3Row,
            this.m_g4Row,
            this.m_g5Row,
            this.m_g6Row,
            this.m_severlyErroredRow,
            this.m_framSyncRow,
            this.m_lineCodeRow,
            this.m_slipEventRow,
            this.m_payLoadRow});
            this.xrTable2.SizeF = new System.Drawing.SizeF(485.5845F, 300F);
            this.xrTable2.StylePriority.UsePadding = false;
            this.xrTable2.StylePriority.UseTextAlignment = false;
            this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblPrmBitEventCountsTitle});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // m_lblPrmBitEventCountsTitle
            // 
            this.m_lblPrmBitEventCountsTitle.Name = "m_lblPrmBitEventCountsTitle";
            this.m_lblPrmBitEventCountsTitle.Text = "PRM Bit Event Counts";
            this.m_lblPrmBitEventCountsTitle.Weight = 2.529361539410427D;
            // 
            // m_g1Row
            // 
            this.m_g1Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG1,
            this.m_lblG1Value});
            this.m_g1Row.Name = "m_g1Row";
            this.m_g1Row.Weight = 1D;
            // 
            // m_lblG1
            // 
            this.m_lblG1.Name = "m_lblG1";
            this.m_lblG1.Text = "G1: CRC error event =1";
            this.m_lblG1.Weight = 1.9813331736111373D;
            // 
            // m_lblG1Value
            // 
            this.m_lblG1Value.Name = "m_lblG1Value";
            this.m_lblG1Value.Weight = 0.5480283657992902D;
            // 
            // m_g2Row
            // 
            this.m_g2Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG2,
            this.m_lblG2Value});
            this.m_g2Row.Name = "m_g2Row";
            this.m_g2Row.Weight = 1D;
            // 
            // m_lblG2
            // 
            this.m_lblG2.Name = "m_lblG2";
            this.m_lblG2.Text = "G2: 1 < CRC error event ≤ 5";
            this.m_lblG2.Weight = 1.9813331736111373D;
            // 
            // m_lblG2Value
            // 
            this.m_lblG2Value.Name = "m_lblG2Value";
            this.m_lblG2Value.Weight = 0.5480283657992902D;
            // 
            // m_g3Row
            // 
            this.m_g3Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG3,
            this.m_lblG3Value});
            this.m_g3Row.Name = "m_g3Row";
            this.m_g3Row.Weight = 1D;
            // 
            // m_lblG3
            // 
            this.m_lblG3.Name = "m_lblG3";
            this.m_lblG3.Text = "G3: 5 < CRC error event ≤ 10";
            this.m_lblG3.Weight = 1.9813331736111373D;
            // 
            // m_lblG3Value
            // 
            this.m_lblG3Value.Name = "m_lblG3Value";
            this.m_lblG3Value.Weight = 0.5480283657992902D;
            // 
            // m_g4Row
            // 
            this.m_g4Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG4,
            this.m_lblG4Value});
            this.m_g4Row.Name = "m_g4Row";
            this.m_g4Row.Weight = 1D;
            // 
            // m_lblG4
            // 
            this.m_lblG4.Name = "m_lblG4";
            this.m_lblG4.Text = "G4: 10 < CRC error event ≤ 100 ";
            this.m_lblG4.Weight = 1.9813331736111373D;
            // 
            // m_lblG4Value
            // 
            this.m_lblG4Value.Name = "m_lblG4Value";
            this.m_lblG4Value.Weight = 0.5480283657992902D;
            // 
            // m_g5Row
            // 
            this.m_g5Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG5,
            this.m_lblG5Value});
            this.m_g5Row.Name = "m_g5Row";
            this.m_g5Row.Weight = 1D;
            // 
            // m_lblG5
            // 
            this.m_lblG5.Name = "m_lblG5";
            this.m_lblG5.Text = "G5: 100 < CRC error event ≤ 319";
            this.m_lblG5.Weight = 1.9813331736111373D;
            // 
            // m_lblG5Value
            // 
            this.m_lblG5Value.Name = "m_lblG5Value";
            this.m_lblG5Value.Weight = 0.5480283657992902D;
            // 
            // m_g6Row
            // 
            this.m_g6Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblG6,
            this.m_lblG6Value});
            this.m_g6Row.Name = "m_g6Row";
            this.m_g6Row.Weight = 1D;
            // 
            // m_lblG6
            // 
            this.m_lblG6.Name = "m_lblG6";
            this.m_lblG6.Text = "G6: CRC error event ≥ 320";
            this.m_lblG6.Weight = 1.9813331736111373D;
            // 
            // m_lblG6Value
            // 
            this.m_lblG6Value.Name = "m_lblG6Value";
            this.m_lblG6Value.Weight = 0.5480283657992902D;
            // 
            // m_severlyErroredRow
            // 
            this.m_severlyErroredRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblSE,
            this.m_lblSEValue});
            this.m_severlyErroredRow.Name = "m_severlyErroredRow";
            this.m_severlyErroredRow.Weight = 1D;
            // 
            // m_lblSE
            // 
            this.m_lblSE.Name = "m_lblSE";
            this.m_lblSE.Text = "SE: Severely errored framing event ≥ 1";
            this.m_lblSE.Weight = 1.9813331736111373D;
            // 
            // m_lblSEValue
            // 
            this.m_lblSEValue.Name = "m_lblSEValue";
            this.m_lblSEValue.Weight = 0.5480283657992902D;
            // 
            // m_framSyncRow
            // 
            this.m_framSyncRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblFE,
            this.m_lblFEValue});
            this.m_framSyncRow.Name = "m_framSyncRow";
            this.m_framSyncRow.Weight = 1D;
            // 
            // m_lblFE
            // 
            this.m_lblFE.Name = "m_lblFE";
            this.m_lblFE.Text = "FE: Frame synchronization bit error event ≥ 1";
            this.m_lblFE.Weight = 1.9813331736111373D;
            // 
            // m_lblFEValue
            // 
            this.m_lblFEValue.Name = "m_lblFEValue";
            this.m_lblFEValue.Weight = 0.5480283657992902D;
            // 
            // m_lineCodeRow
            // 
            this.m_lineCodeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblLV,
            this.m_lblLVValue});
            this.m_lineCodeRow.Name = "m_lineCodeRow";
            this.m_lineCodeRow.Weight = 1D;
            // 
            // m_lblLV
            // 
            this.m_lblLV.Name = "m_lblLV";
            this.m_lblLV.Text = "LV: Line code violation event ≥ 1";
            this.m_lblLV.Weight = 1.9813331736111373D;
            // 
            // m_lblLVValue
            // 
            this.m_lblLVValue.Name = "m_lblLVValue";
            this.m_lblLVValue.Weight = 0.5480283657992902D;
            // 
            // m_slipEventRow
            // 
            this.m_slipEventRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblSL,
            this.m_lblSLValue});
            this.m_slipEventRow.Name = "m_slipEventRow";
            this.m_slipEventRow.Weight = 1D;
            // 
            // m_lblSL
            // 
            this.m_lblSL.Name = "m_lblSL";
            this.m_lblSL.Text = "SL: Slip event ≥ 1";
            this.m_lblSL.Weight = 1.9813331736111373D;
            // 
            // m_lblSLValue
            // 
            this.m_lblSLValue.Name = "m_lblSLValue";
            this.m_lblSLValue.Weight = 0.5480283657992902D;
            // 
            // m_payLoadRow
            // 
            this.m_payLoadRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblLB,
            this.m_lblLBValue});
            this.m_payLoadRow.Name = "m_payLoadRow";
            this.m_payLoadRow.Weight = 1D;
            // 
            // m_lblLB
            // 
            this.m_lblLB.Name = "m_lblLB";
            this.m_lblLB.Text = "LB: Payload loopback activated";
            this.m_lblLB.Weight = 1.9813331736111373D;
            // 
            // m_lblLBValue
            // 
            this.m_lblLBValue.Name = "m_lblLBValue";
            this.m_lblLBValue.Weight = 0.5480283657992902D;
            // 
            // FdlPerformanceReportMessagesReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        #endregion
    }
}
