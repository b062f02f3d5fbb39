/*
 * Builds a report section with two identical error tables, one per receive side, captioned P1 and
 * P2. Each table has FAS, CRC-4 and E-Bit rows with cells for seconds, count and rate. The
 * constructor first builds and lays out the controls, then replaces the design-time label text
 * with localized strings. The wrap override turns each table and each error row into a view item
 * from a factory and exposes it through the view interface's properties. The unwrap override
 * clears those properties again.
 */
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DsnPdhDualRxE1ErrorsReportSection : ApplicationReportSection, IDsnPdhDualRxE1ErrorsReportView
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// P1 table with five rows from top to bottom: caption row, column-header row, then the
        /// FAS, CRC-4 and E-Bit rows.
        /// </summary>
        private XRTable m_p1E1Errors;
        private XRTableRow m_p1FasErrorRow;
        private XRTableCell m_p1FasErrorLabel;
        private XRTableCell m_p1FasSecondsError;
        private XRTableCell m_p1FasCountError;
        private XRTableCell m_p1FasRateError;
        private XRTableRow m_p1Crc4ErrorRow;
        private XRTableCell m_p1Crc4ErrorLabel;
        private XRTableCell m_p1Crc4SecondsError;
        private XRTableCell m_p1Crc4CountError;
        private XRTableCell m_p1Crc4RateError;
        private XRTableRow m_p1EbitErrorRow;
        private XRTableCell m_p1EbitErrorLabel;
        private XRTableCell m_p1EbitSecondsError;
        private XRTableCell m_p1EbitCountError;
        private XRTableCell m_p1EbitRateError;
        private XRTable m_p2E1Errors;
        private XRTableRow m_p2FasErrorRow;
        private XRTableCell m_p2FasErrorLabel;
        private XRTableCell m_p2FasSecondsError;
        private XRTableCell m_p2FasCountError;
        private XRTableCell m_p2FasRateError;
        private XRTableRow m_p2Crc4ErrorRow;
        private XRTableCell m_p2Crc4ErrorLabel;
        private XRTableCell m_p2Crc4SecondsError;
        private XRTableCell m_p2Crc4CountError;
        private XRTableCell m_p2Crc4RateError;
        private XRTableRow m_p2EbitErrorRow;
        private XRTableCell m_p2EbitErrorLabel;
        private XRTableCell m_p2EbitSecondsError;
        private XRTableCell m_p2EbitCountError;
        private XRTableCell m_p2EbitRateError;
        /// <summary>
        /// Column-header row for P1; its first cell is left empty so the headers sit above the
        /// value cells and not above the row labels.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p1SecondsLabel;
        private XRTableCell m_p1CountLabel;
        private XRTableCell m_p1RateLabel;
        
        /// <summary>
        /// Caption row for P1 with one cell. That cell's weight of 4.0862 matches the four column
        /// weights 0.9227 + 1.0545 + 1.0545 + 1.0545, so it spans the full table width.
        /// </summary>
        private XRTableRow xrTableRow2;
        private XRTableCell m_lblP1;
        
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p2SecondsLabel;
        private XRTableCell m_p2CountLabel;
        private XRTableCell m_p2RateLabel;

        private XRTableRow xrTableRow4;
        private XRTableCell m_lblP2;

        /// <summary>
        /// LoadStrings must run after InitializeComponent, because the cells it writes to are only
        /// created there; reversing the order would dereference null fields.
        /// </summary>
        public DsnPdhDualRxE1ErrorsReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Each table becomes an alarm list view item, and each error row becomes an error
        /// appendage item. The header and caption rows get no view item. Until this runs, all eight
        /// properties are null.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            P1E1Errors = factory.CreateXRTableAlarmListViewViewItem(m_p1E1Errors);
            
            P1FasError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1FasErrorRow);
            P1Crc4Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1Crc4ErrorRow);
            P1EBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1EbitErrorRow);
            
            P2E1Errors = factory.CreateXRTableAlarmListViewViewItem(m_p2E1Errors);

            P2FasError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2FasErrorRow);
            P2Crc4Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2Crc4ErrorRow);
            P2EBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2EbitErrorRow);
        }

        /// <summary>
        /// Nulls all eight view items set by the wrap override, so the view interface no longer
        /// reaches these controls.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            P1E1Errors = null;
            P1FasError = null;
            P1Crc4Error = null;
            P1EBitError = null;
            
            P2E1Errors = null;
            P2FasError = null;
            P2Crc4Error = null;
            P2EBitError = null;
        }

        /// <summary>
        /// Overwrites the English text set in InitializeComponent with resource strings. Row labels
        /// go through OneObjectLabelStringFormat, while column headers are used as they are. The P1
        /// and P2 caption cells are not touched and keep the "P1" and "P2" text set at design time.
        /// </summary>
        private void LoadStrings()
        {
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            m_p1CountLabel.Text = LanguageResources.Count;
            m_p1RateLabel.Text = LanguageResources.Rate;
            
            m_p1FasErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ErrorFas);
            m_p1Crc4ErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorCrc4);
            m_p1EbitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorEBit);
            
            
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2CountLabel.Text = LanguageResources.Count;
            m_p2RateLabel.Text = LanguageResources.Rate;
            m_p2FasErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ErrorFas);
            m_p2Crc4ErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorCrc4);
            m_p2EbitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorEBit);
        }


        /// <summary>
        /// The setters are private, so only the wrap and unwrap overrides change these values;
        /// callers see null outside that window.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1FasError { get; private set; }
        public IAlarmErrorAppendageViewItem P1Crc4Error { get; private set; }
        public IAlarmErrorAppendageViewItem P1EBitError { get; private set; }
        public IAlarmListViewViewItem P1E1Errors { get; private set; }

        public IAlarmErrorAppendageViewItem P2FasError { get; private set; }
        public IAlarmErrorAppendageViewItem P2Crc4Error { get; private set; }
        public IAlarmErrorAppendageViewItem P2EBitError { get; private set; }
        public IAlarmListViewViewItem P2E1Errors { get; private set; }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose with a non-null container, but
            // the base Dispose runs in every case.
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
            m_p1E1Errors = new XRTable();
            m_p1FasErrorRow = new XRTableRow();
            m_p1FasErrorLabel = new XRTableCell();
            m_p1FasSecondsError = new XRTableCell();
            m_p1FasCountError = new XRTableCell();
            m_p1FasRateError = new XRTableCell();
            m_p1Crc4ErrorRow = new XRTableRow();
            m_p1Crc4ErrorLabel = new XRTableCell();
            m_p1Crc4SecondsError = new XRTableCell();
            m_p1Crc4CountError = new XRTableCell();
            m_p1Crc4RateError = new XRTableCell();
            m_p1EbitErrorRow = new XRTableRow();
            m_p1EbitErrorLabel = new XRTableCell();
            m_p1EbitSecondsError = new XRTableCell();
            m_p1EbitCountError = new XRTableCell();
            m_p1EbitRateError = new XRTableCell();
            m_p2E1Errors = new XRTable();
            m_p2FasErrorRow = new XRTableRow();
            m_p2FasErrorLabel = new XRTableCell();
            m_p2FasSecondsError = new XRTableCell();
            m_p2FasCountError = new XRTableCell();
            m_p2FasRateError = new XRTableCell();
            m_p2Crc4ErrorRow = new XRTableRow();
            m_p2Crc4ErrorLabel = new XRTableCell();
            m_p2Crc4SecondsError = new XRTableCell();
            m_p2Crc4CountError = new XRTableCell();
            m_p2Crc4RateError = new XRTableCell();
            m_p2EbitErrorRow = new XRTableRow();
            m_p2EbitErrorLabel = new XRTableCell();
            m_p2EbitSecondsError = new XRTableCell();
            m_p2EbitCountError = new XRTableCell();
            m_p2EbitRateError = new XRTableCell();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            m_p1SecondsLabel = new XRTableCell();
            m_p1CountLabel = new XRTableCell();
            m_p1RateLabel = new XRTableCell();
            xrTableRow2 = new XRTableRow();
            m_lblP1 = new XRTableCell();
            xrTableRow3 = new XRTableRow();
            xrTableCell2 = new XRTableCell();
            m_p2SecondsLabel = new XRTableCell();
            m_p2CountLabel = new XRTableCell();
            m_p2RateLabel = new XRTableCell();
            xrTableRow4 = new XRTableRow();
            m_lblP2 = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(m_p1E1Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_p2E1Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            m_detailBand.Controls.AddRange(new XRControl[] {
            m_p2E1Errors,
            m_p1E1Errors});
            m_detailBand.HeightF = 233.375F;
            // 
            // m_p1E1Errors
            // 
            m_p1E1Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            m_p1E1Errors.Name = "m_p1E1Errors";
            m_p1E1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1E1Errors.Rows.AddRange(new XRTableRow[] {
            xrTableRow2,
            xrTableRow1,
            m_p1FasErrorRow,
            m_p1Crc4ErrorRow,
            m_p1EbitErrorRow});
            m_p1E1Errors.SizeF = new SizeF(619.9999F, 105F);
            m_p1E1Errors.StylePriority.UsePadding = false;
            m_p1E1Errors.StylePriority.UseTextAlignment = false;
            m_p1E1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // m_p1FasErrorRow
            // 
            m_p1FasErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p1FasErrorLabel,
            m_p1FasSecondsError,
            m_p1FasCountError,
            m_p1FasRateError});
            m_p1FasErrorRow.Name = "m_p1FasErrorRow";
            m_p1FasErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1FasErrorRow.StylePriority.UsePadding = false;
            m_p1FasErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p1FasErrorLabel
            // 
            m_p1FasErrorLabel.Name = "m_p1FasErrorLabel";
            m_p1FasErrorLabel.StylePriority.UseTextAlignment = false;
            m_p1FasErrorLabel.Text = "FAS:";
            m_p1FasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1FasErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p1FasSecondsError
            // 
            m_p1FasSecondsError.Name = "m_p1FasSecondsError";
            m_p1FasSecondsError.StylePriority.UseTextAlignment = false;
            m_p1FasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1FasSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1FasCountError
            // 
            m_p1FasCountError.Name = "m_p1FasCountError";
            m_p1FasCountError.StylePriority.UseTextAlignment = false;
            m_p1FasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1FasCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1FasRateError
            // 
            m_p1FasRateError.Name = "m_p1FasRateError";
            m_p1FasRateError.StylePriority.UseTextAlignment = false;
            m_p1FasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1FasRateError.Weight = 1.0545088539770401D;
            // 
            // m_p1Crc4ErrorRow
            // 
            m_p1Crc4ErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p1Crc4ErrorLabel,
            m_p1Crc4SecondsError,
            m_p1Crc4CountError,
            m_p1Crc4RateError});
            m_p1Crc4ErrorRow.Name = "m_p1Crc4ErrorRow";
            m_p1Crc4ErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p1Crc4ErrorLabel
            // 
            m_p1Crc4ErrorLabel.Name = "m_p1Crc4ErrorLabel";
            m_p1Crc4ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1Crc4ErrorLabel.StylePriority.UsePadding = false;
            m_p1Crc4ErrorLabel.StylePriority.UseTextAlignment = false;
            m_p1Crc4ErrorLabel.Text = "CRC-4:";
            m_p1Crc4ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1Crc4ErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p1Crc4SecondsError
            // 
            m_p1Crc4SecondsError.Name = "m_p1Crc4SecondsError";
            m_p1Crc4SecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1Crc4SecondsError.StylePriority.UsePadding = false;
            m_p1Crc4SecondsError.StylePriority.UseTextAlignment = false;
            m_p1Crc4SecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1Crc4SecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1Crc4CountError
            // 
            m_p1Crc4CountError.Name = "m_p1Crc4CountError";
            m_p1Crc4CountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1Crc4CountError.StylePriority.UsePadding = false;
            m_p1Crc4CountError.StylePriority.UseTextAlignment = false;
            m_p1Crc4CountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1Crc4CountError.Weight = 1.0545089587711927D;
            // 
            // m_p1Crc4RateError
            // 
            m_p1Crc4RateError.Name = "m_p1Crc4RateError";
            m_p1Crc4RateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1Crc4RateError.StylePriority.UsePadding = false;
            m_p1Crc4RateError.StylePriority.UseTextAlignment = false;
            m_p1Crc4RateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1Crc4RateError.Weight = 1.0545090002663536D;
            // 
            // m_p1EbitErrorRow
            // 
            m_p1EbitErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p1EbitErrorLabel,
            m_p1EbitSecondsError,
            m_p1EbitCountError,
            m_p1EbitRateError});
            m_p1EbitErrorRow.Name = "m_p1EbitErrorRow";
            m_p1EbitErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p1EbitErrorLabel
            // 
            m_p1EbitErrorLabel.Name = "m_p1EbitErrorLabel";
            m_p1EbitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1EbitErrorLabel.StylePriority.UsePadding = false;
            m_p1EbitErrorLabel.StylePriority.UseTextAlignment = false;
            m_p1EbitErrorLabel.Text = "E-Bit:";
            m_p1EbitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1EbitErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p1EbitSecondsError
            // 
            m_p1EbitSecondsError.Name = "m_p1EbitSecondsError";
            m_p1EbitSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1EbitSecondsError.StylePriority.UsePadding = false;
            m_p1EbitSecondsError.StylePriority.UseTextAlignment = false;
            m_p1EbitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1EbitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1EbitCountError
            // 
            m_p1EbitCountError.Name = "m_p1EbitCountError";
            m_p1EbitCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1EbitCountError.StylePriority.UsePadding = false;
            m_p1EbitCountError.StylePriority.UseTextAlignment = false;
            m_p1EbitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1EbitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1EbitRateError
            // 
            m_p1EbitRateError.Name = "m_p1EbitRateError";
            m_p1EbitRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p1EbitRateError.StylePriority.UsePadding = false;
            m_p1EbitRateError.StylePriority.UseTextAlignment = false;
            m_p1EbitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p1EbitRateError.Weight = 1.05450892387894D;
            // 
            // m_p2E1Errors
            // 
            m_p2E1Errors.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 128.375F);
            m_p2E1Errors.Name = "m_p2E1Errors";
            m_p2E1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2E1Errors.Rows.AddRange(new XRTableRow[] {
            xrTableRow4,
            xrTableRow3,
            m_p2FasErrorRow,
            m_p2Crc4ErrorRow,
            m_p2EbitErrorRow});
            m_p2E1Errors.SizeF = new SizeF(619.9999F, 105F);
            m_p2E1Errors.StylePriority.UsePadding = false;
            m_p2E1Errors.StylePriority.UseTextAlignment = false;
            m_p2E1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // m_p2FasErrorRow
            // 
            m_p2FasErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p2FasErrorLabel,
            m_p2FasSecondsError,
            m_p2FasCountError,
            m_p2FasRateError});
            m_p2FasErrorRow.Name = "m_p2FasErrorRow";
            m_p2FasErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2FasErrorRow.StylePriority.UsePadding = false;
            m_p2FasErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p2FasErrorLabel
            // 
            m_p2FasErrorLabel.Name = "m_p2FasErrorLabel";
            m_p2FasErrorLabel.StylePriority.UseTextAlignment = false;
            m_p2FasErrorLabel.Text = "FAS:";
            m_p2FasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2FasErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p2FasSecondsError
            // 
            m_p2FasSecondsError.Name = "m_p2FasSecondsError";
            m_p2FasSecondsError.StylePriority.UseTextAlignment = false;
            m_p2FasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2FasSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2FasCountError
            // 
            m_p2FasCountError.Name = "m_p2FasCountError";
            m_p2FasCountError.StylePriority.UseTextAlignment = false;
            m_p2FasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2FasCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2FasRateError
            // 
            m_p2FasRateError.Name = "m_p2FasRateError";
            m_p2FasRateError.StylePriority.UseTextAlignment = false;
            m_p2FasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2FasRateError.Weight = 1.0545088539770401D;
            // 
            // m_p2Crc4ErrorRow
            // 
            m_p2Crc4ErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p2Crc4ErrorLabel,
            m_p2Crc4SecondsError,
            m_p2Crc4CountError,
            m_p2Crc4RateError});
            m_p2Crc4ErrorRow.Name = "m_p2Crc4ErrorRow";
            m_p2Crc4ErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p2Crc4ErrorLabel
            // 
            m_p2Crc4ErrorLabel.Name = "m_p2Crc4ErrorLabel";
            m_p2Crc4ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2Crc4ErrorLabel.StylePriority.UsePadding = false;
            m_p2Crc4ErrorLabel.StylePriority.UseTextAlignment = false;
            m_p2Crc4ErrorLabel.Text = "CRC-4:";
            m_p2Crc4ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2Crc4ErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p2Crc4SecondsError
            // 
            m_p2Crc4SecondsError.Name = "m_p2Crc4SecondsError";
            m_p2Crc4SecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2Crc4SecondsError.StylePriority.UsePadding = false;
            m_p2Crc4SecondsError.StylePriority.UseTextAlignment = false;
            m_p2Crc4SecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2Crc4SecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2Crc4CountError
            // 
            m_p2Crc4CountError.Name = "m_p2Crc4CountError";
            m_p2Crc4CountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2Crc4CountError.StylePriority.UsePadding = false;
            m_p2Crc4CountError.StylePriority.UseTextAlignment = false;
            m_p2Crc4CountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2Crc4CountError.Weight = 1.0545089587711927D;
            // 
            // m_p2Crc4RateError
            // 
            m_p2Crc4RateError.Name = "m_p2Crc4RateError";
            m_p2Crc4RateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2Crc4RateError.StylePriority.UsePadding = false;
            m_p2Crc4RateError.StylePriority.UseTextAlignment = false;
            m_p2Crc4RateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2Crc4RateError.Weight = 1.0545090002663536D;
            // 
            // m_p2EbitErrorRow
            // 
            m_p2EbitErrorRow.Cells.AddRange(new XRTableCell[] {
            m_p2EbitErrorLabel,
            m_p2EbitSecondsError,
            m_p2EbitCountError,
            m_p2EbitRateError});
            m_p2EbitErrorRow.Name = "m_p2EbitErrorRow";
            m_p2EbitErrorRow.Weight = 0.77538470639562826D;
            // 
            // m_p2EbitErrorLabel
            // 
            m_p2EbitErrorLabel.Name = "m_p2EbitErrorLabel";
            m_p2EbitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2EbitErrorLabel.StylePriority.UsePadding = false;
            m_p2EbitErrorLabel.StylePriority.UseTextAlignment = false;
            m_p2EbitErrorLabel.Text = "E-Bit:";
            m_p2EbitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2EbitErrorLabel.Weight = 0.92269532406279216D;
            // 
            // m_p2EbitSecondsError
            // 
            m_p2EbitSecondsError.Name = "m_p2EbitSecondsError";
            m_p2EbitSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2EbitSecondsError.StylePriority.UsePadding = false;
            m_p2EbitSecondsError.StylePriority.UseTextAlignment = false;
            m_p2EbitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2EbitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2EbitCountError
            // 
            m_p2EbitCountError.Name = "m_p2EbitCountError";
            m_p2EbitCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2EbitCountError.StylePriority.UsePadding = false;
            m_p2EbitCountError.StylePriority.UseTextAlignment = false;
            m_p2EbitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2EbitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2EbitRateError
            // 
            m_p2EbitRateError.Name = "m_p2EbitRateError";
            m_p2EbitRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_p2EbitRateError.StylePriority.UsePadding = false;
            m_p2EbitRateError.StylePriority.UseTextAlignment = false;
            m_p2EbitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_p2EbitRateError.Weight = 1.05450892387894D;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
            xrTableCell1,
            m_p1SecondsLabel,
            m_p1CountLabel,
            m_p1RateLabel});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 0.77538470639562826D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Weight = 0.92269532406279216D;
            // 
            // m_p1SecondsLabel
            // 
            m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            m_p1SecondsLabel.Text = "Seconds";
            m_p1SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_p1CountLabel
            // 
            m_p1CountLabel.Name = "m_p1CountLabel";
            m_p1CountLabel.Text = "Count";
            m_p1CountLabel.Weight = 1.0545089587711927D;
            // 
            // m_p1RateLabel
            // 
            m_p1RateLabel.Name = "m_p1RateLabel";
            m_p1RateLabel.Text = "Rate";
            m_p1RateLabel.Weight = 1.05450892387894D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] {
            m_lblP1});
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 0.77538470639562826D;
            // 
            // m_lblP1
            // 
            m_lblP1.Name = "m_lblP1";
            m_lblP1.Text = "P1";
            m_lblP1.Weight = 4.08622211059616D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new XRTableCell[] {
            xrTableCell2,
            m_p2SecondsLabel,
            m_p2CountLabel,
            m_p2RateLabel});
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.77538470639562826D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Weight = 0.92269532406279216D;
            // 
            // m_p2SecondsLabel
            // 
            m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            m_p2SecondsLabel.Text = "Seconds";
            m_p2SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_p2CountLabel
            // 
            m_p2CountLabel.Name = "m_p2CountLabel";
            m_p2CountLabel.Text = "Count";
            m_p2CountLabel.Weight = 1.0545089587711927D;
            // 
            // m_p2RateLabel
            // 
            m_p2RateLabel.Name = "m_p2RateLabel";
            m_p2RateLabel.Text = "Rate";
            m_p2RateLabel.Weight = 1.0545089933566824D;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new XRTableCell[] {
            m_lblP2});
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 0.77538470639562826D;
            // 
            // m_lblP2
            // 
            m_lblP2.Name = "m_lblP2";
            m_lblP2.Text = "P2";
            m_lblP2.Weight = 4.08622211059616D;
            // 
            // DsnPdhDualRxE1ErrorsReportSection
            // 
            Bands.AddRange(new Band[] {
            m_detailBand});
            Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(m_p1E1Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_p2E1Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
