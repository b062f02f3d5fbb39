/*
 * Lays out a DevExpress report section with two identical error tables, one for port 1 and one for
 * port 2. Each table has a port title row, a column header row for seconds, count and rate, and
 * four error rows for CP-bit, F-bit, P-bit and FEBE. The constructor builds the layout and then
 * replaces the designer placeholder text with localized strings. The wrap override hands each
 * table and each error row to a factory and exposes the returned view items through the interface
 * properties; the unwrap override clears them again. This class never writes text into the
 * seconds, count and rate cells of the error rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.Core.AssemblyResources;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The interface properties are backed only by view items created in OnWrapControlsInViewItems,
    /// so they read null before wrapping and after unwrapping.
    /// </summary>
    public class DsnPdhDualRxDs3ErrorsReportSection : ApplicationReportSection, IDsnPdhDualRxDs3ErrorsReportView, IApplicationViewContent
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private XRTable m_p1Ds3Errors;
        private XRTableRow m_p1CpBitErrorRow;
        private XRTableCell m_p1CpBitErrorLabel;
        private XRTableCell m_p1CpBitSecondsError;
        private XRTableCell m_p1CpBitCountError;
        private XRTableCell m_p1CpBitRateError;
        private XRTableRow m_p1FBitErrorRow;
        private XRTableCell m_p1FBitErrorLabel;
        private XRTableCell m_p1FBitSecondsError;
        private XRTableCell m_p1FBitCountError;
        private XRTableCell m_p1FBitRateError;
        private XRTableRow m_p1PBitErrorRow;
        private XRTableCell m_p1PBitErrorLabel;
        private XRTableCell m_p1PBitSecondsError;
        private XRTableCell m_p1PBitCountError;
        private XRTableCell m_p1PBitRateError;
        private XRTableRow m_p1FeBeErrorRow;
        private XRTableCell m_p1FeBeErrorLabel;
        private XRTableCell m_p1FeBeSecondsError;
        private XRTableCell m_p1FeBeCountError;
        private XRTableCell m_p1FeBeRateError;
        private XRTable m_p2Ds3Errors;
        private XRTableRow m_p2CpBitErrorRow;
        private XRTableCell m_p2CpBitErrorLabel;
        private XRTableCell m_p2CpBitSecondsError;
        private XRTableCell m_p2CpBitCountError;
        private XRTableCell m_p2CpBitRateError;
        private XRTableRow m_p2FBitErrorRow;
        private XRTableCell m_p2FBitErrorLabel;
        private XRTableCell m_p2FBitSecondsError;
        private XRTableCell m_p2FBitCountError;
        private XRTableCell m_p2FBitRateError;
        private XRTableRow m_p2PBitErrorRow;
        private XRTableCell m_p2PBitErrorLabel;
        private XRTableCell m_p2PBitSecondsError;
        private XRTableCell m_p2PBitCountError;
        private XRTableCell m_p2PBitRateError;
        private XRTableRow m_p2FeBeErrorRow;
        private XRTableCell m_p2FeBeErrorLabel;
        private XRTableCell m_p2FeBeSecondsError;
        private XRTableCell m_p2FeBeCountError;
        private XRTableCell m_p2FeBeRateError;
        /// <summary>
        /// The four xrTableRow fields are the header rows. Rows 2 and 4 hold the port titles, and
        /// rows 1 and 3 hold the column headings. xrTableCell1 and xrTableCell2 are empty cells
        /// that sit above the label column.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p1SecondsLabel;
        /// <summary>
        /// Count and Rate are port 1's header cells even though their names carry no port prefix;
        /// port 2's counterparts are m_p2CountLabel and m_p2RateLabel.
        /// </summary>
        private XRTableCell Count;
        private XRTableCell Rate;
        private XRTableRow xrTableRow2;
        private XRTableCell m_lblP1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p2SecondsLabel;
        private XRTableCell m_p2CountLabel;
        private XRTableCell m_p2RateLabel;
        private XRTableRow xrTableRow4;
        private XRTableCell m_lblP2;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because LoadStrings sets Text on cells it creates;
        /// reversing the calls would dereference null fields.
        /// </summary>
        public DsnPdhDualRxDs3ErrorsReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        #endregion

        #region Methods

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Only the two tables and the eight error rows are wrapped; the title and header rows
            // stay plain controls. Port 2's assignments mirror port 1's, row for row.
            P1DS3Errors = factory.CreateXRTableAlarmListViewViewItem(this.m_p1Ds3Errors);
            P1CpBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1CpBitErrorRow);
            P1FBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1FBitErrorRow);
            P1PBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1PBitErrorRow);
            P1FebeError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p1FeBeErrorRow);
            P2DS3Errors = factory.CreateXRTableAlarmListViewViewItem(this.m_p2Ds3Errors);
            P2CpBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2CpBitErrorRow);
            P2FBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2FBitErrorRow);
            P2PBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2PBitErrorRow);
            P2FebeError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(this.m_p2FeBeErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Nulling drops the references to the factory's view items, so a caller holding the
            // interface must not use these properties until the section is wrapped again.
            P1DS3Errors = null;
            P1CpBitError = null;
            P1FBitError = null;
            P1PBitError = null;
            P1FebeError = null;
            P2DS3Errors = null;
            P2CpBitError = null;
            P2FBitError = null;
            P2PBitError = null;
            P2FebeError = null;
        }

        /// <summary>
        /// Overwrites every designer placeholder text, so designer strings such as "CP-Bit:" or
        /// "P1" never reach a printed report. The port titles come from the Connectors resources,
        /// while the column headings and row labels come from this assembly's resources.
        /// </summary>
        private void LoadStrings()
        {
            m_lblP1.Text = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Seconds;
            Count.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Count;
            Rate.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Rate;
            // Each row label goes through the base class's single-argument label format. Both
            // ports use the same resource keys, so the two tables show identical row labels.
            m_p1CpBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorCpBit);
            m_p1FBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorFBit);
            m_p1PBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorPBit);
            m_p1FeBeErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorFebe);

            m_lblP2.Text = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Seconds;
            m_p2CountLabel.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Count;
            m_p2RateLabel.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Rate;
            m_p2CpBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorCpBit);
            m_p2FBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorFBit);
            m_p2PBitErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorPBit);
            m_p2FeBeErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds3ErrorFebe);

        }

        /// <summary>
        /// Releases the optional component container only on explicit disposal, then always defers
        /// to the base so the report's own resources are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IDsnPdhDualRxDs3ErrorsReportView commands and properties

        /// <summary>
        /// Each property has a private setter, so only the wrap and unwrap overrides assign it.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1CpBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P1FBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P1PBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P1FebeError
        {
            get;
            private set;
        }

        public IAlarmListViewViewItem P1DS3Errors
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P2CpBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P2FBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P2PBitError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem P2FebeError
        {
            get;
            private set;
        }

        public IAlarmListViewViewItem P2DS3Errors
        {
            get;
            private set;
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Table 1 sits at (10, 10) and table 2 at y 149.9167. Both tables are 620 by 126, so table
        /// 2 ends at 149.9167 + 126 = 275.9167, which is exactly the detail band height. Each table
        /// holds six rows of equal weight, so each row is 126 / 6 = 21 units tall. The four column
        /// weights sum to about 4.0862 (0.9227 + 3 × 1.0545), and the single title cell has that
        /// same weight, so it spans the full table width. Any column width change therefore needs
        /// the matching change in the title cell and in both tables.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_p1Ds3Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_p1CpBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1CpBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1CpBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1CpBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1CpBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1FBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1PBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FeBeErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1FeBeErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FeBeSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FeBeCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FeBeRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Ds3Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_p2CpBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2CpBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CpBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CpBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CpBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2FBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2PBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FeBeErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2FeBeErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FeBeSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FeBeCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FeBeRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.Count = new DevExpress.XtraReports.UI.XRTableCell();
            this.Rate = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2RateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds3Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds3Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2Ds3Errors,
            this.m_p1Ds3Errors});
            this.m_detailBand.HeightF = 275.9167F;
            // 
            // m_p1Ds3Errors
            // 
            this.m_p1Ds3Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1Ds3Errors.Name = "m_p1Ds3Errors";
            this.m_p1Ds3Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Ds3Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1CpBitErrorRow,
            this.m_p1FBitErrorRow,
            this.m_p1PBitErrorRow,
            this.m_p1FeBeErrorRow});
            this.m_p1Ds3Errors.SizeF = new System.Drawing.SizeF(619.9999F, 126F);
            this.m_p1Ds3Errors.StylePriority.UsePadding = false;
            this.m_p1Ds3Errors.StylePriority.UseTextAlignment = false;
            this.m_p1Ds3Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p1CpBitErrorRow
            // 
            this.m_p1CpBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1CpBitErrorLabel,
            this.m_p1CpBitSecondsError,
            this.m_p1CpBitCountError,
            this.m_p1CpBitRateError});
            this.m_p1CpBitErrorRow.Name = "m_p1CpBitErrorRow";
            this.m_p1CpBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1CpBitErrorRow.StylePriority.UsePadding = false;
            this.m_p1CpBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p1CpBitErrorLabel
            // 
            this.m_p1CpBitErrorLabel.Name = "m_p1CpBitErrorLabel";
            this.m_p1CpBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1CpBitErrorLabel.Text = "CP-Bit:";
            this.m_p1CpBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1CpBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p1CpBitSecondsError
            // 
            this.m_p1CpBitSecondsError.Name = "m_p1CpBitSecondsError";
            this.m_p1CpBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p1CpBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1CpBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1CpBitCountError
            // 
            this.m_p1CpBitCountError.Name = "m_p1CpBitCountError";
            this.m_p1CpBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p1CpBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1CpBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1CpBitRateError
            // 
            this.m_p1CpBitRateError.Name = "m_p1CpBitRateError";
            this.m_p1CpBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p1CpBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1CpBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p1FBitErrorRow
            // 
            this.m_p1FBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1FBitErrorLabel,
            this.m_p1FBitSecondsError,
            this.m_p1FBitCountError,
            this.m_p1FBitRateError});
            this.m_p1FBitErrorRow.Name = "m_p1FBitErrorRow";
            this.m_p1FBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p1FBitErrorLabel
            // 
            this.m_p1FBitErrorLabel.Name = "m_p1FBitErrorLabel";
            this.m_p1FBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1FBitErrorLabel.StylePriority.UsePadding = false;
            this.m_p1FBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1FBitErrorLabel.Text = "F-Bit:";
            this.m_p1FBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p1FBitSecondsError
            // 
            this.m_p1FBitSecondsError.Name = "m_p1FBitSecondsError";
            this.m_p1FBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p1FBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1FBitCountError
            // 
            this.m_p1FBitCountError.Name = "m_p1FBitCountError";
            this.m_p1FBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p1FBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1FBitRateError
            // 
            this.m_p1FBitRateError.Name = "m_p1FBitRateError";
            this.m_p1FBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p1FBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p1PBitErrorRow
            // 
            this.m_p1PBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1PBitErrorLabel,
            this.m_p1PBitSecondsError,
            this.m_p1PBitCountError,
            this.m_p1PBitRateError});
            this.m_p1PBitErrorRow.Name = "m_p1PBitErrorRow";
            this.m_p1PBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p1PBitErrorLabel
            // 
            this.m_p1PBitErrorLabel.Name = "m_p1PBitErrorLabel";
            this.m_p1PBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PBitErrorLabel.StylePriority.UsePadding = false;
            this.m_p1PBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1PBitErrorLabel.Text = "P-Bit:";
            this.m_p1PBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1PBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p1PBitSecondsError
            // 
            this.m_p1PBitSecondsError.Name = "m_p1PBitSecondsError";
            this.m_p1PBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p1PBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1PBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1PBitCountError
            // 
            this.m_p1PBitCountError.Name = "m_p1PBitCountError";
            this.m_p1PBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p1PBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1PBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1PBitRateError
            // 
            this.m_p1PBitRateError.Name = "m_p1PBitRateError";
            this.m_p1PBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p1PBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1PBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p1FeBeErrorRow
            // 
            this.m_p1FeBeErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1FeBeErrorLabel,
            this.m_p1FeBeSecondsError,
            this.m_p1FeBeCountError,
            this.m_p1FeBeRateError});
            this.m_p1FeBeErrorRow.Name = "m_p1FeBeErrorRow";
            this.m_p1FeBeErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p1FeBeErrorLabel
            // 
            this.m_p1FeBeErrorLabel.Name = "m_p1FeBeErrorLabel";
            this.m_p1FeBeErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1FeBeErrorLabel.StylePriority.UsePadding = false;
            this.m_p1FeBeErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1FeBeErrorLabel.Text = "FEBE:";
            this.m_p1FeBeErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FeBeErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p1FeBeSecondsError
            // 
            this.m_p1FeBeSecondsError.Name = "m_p1FeBeSecondsError";
            this.m_p1FeBeSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p1FeBeSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FeBeSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1FeBeCountError
            // 
            this.m_p1FeBeCountError.Name = "m_p1FeBeCountError";
            this.m_p1FeBeCountError.StylePriority.UseTextAlignment = false;
            this.m_p1FeBeCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FeBeCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1FeBeRateError
            // 
            this.m_p1FeBeRateError.Name = "m_p1FeBeRateError";
            this.m_p1FeBeRateError.StylePriority.UseTextAlignment = false;
            this.m_p1FeBeRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FeBeRateError.Weight = 1.05450885397704D;
            // 
            // m_p2Ds3Errors
            // 
            this.m_p2Ds3Errors.LocationFloat = new DevExpress.Utils.PointFloat(10.00002F, 149.9167F);
            this.m_p2Ds3Errors.Name = "m_p2Ds3Errors";
            this.m_p2Ds3Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2Ds3Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2CpBitErrorRow,
            this.m_p2FBitErrorRow,
            this.m_p2PBitErrorRow,
            this.m_p2FeBeErrorRow});
            this.m_p2Ds3Errors.SizeF = new System.Drawing.SizeF(619.9999F, 126F);
            this.m_p2Ds3Errors.StylePriority.UsePadding = false;
            this.m_p2Ds3Errors.StylePriority.UseTextAlignment = false;
            this.m_p2Ds3Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p2CpBitErrorRow
            // 
            this.m_p2CpBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2CpBitErrorLabel,
            this.m_p2CpBitSecondsError,
            this.m_p2CpBitCountError,
            this.m_p2CpBitRateError});
            this.m_p2CpBitErrorRow.Name = "m_p2CpBitErrorRow";
            this.m_p2CpBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2CpBitErrorRow.StylePriority.UsePadding = false;
            this.m_p2CpBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p2CpBitErrorLabel
            // 
            this.m_p2CpBitErrorLabel.Name = "m_p2CpBitErrorLabel";
            this.m_p2CpBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2CpBitErrorLabel.Text = "CP-Bit:";
            this.m_p2CpBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2CpBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p2CpBitSecondsError
            // 
            this.m_p2CpBitSecondsError.Name = "m_p2CpBitSecondsError";
            this.m_p2CpBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p2CpBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2CpBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2CpBitCountError
            // 
            this.m_p2CpBitCountError.Name = "m_p2CpBitCountError";
            this.m_p2CpBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p2CpBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2CpBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2CpBitRateError
            // 
            this.m_p2CpBitRateError.Name = "m_p2CpBitRateError";
            this.m_p2CpBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p2CpBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2CpBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p2FBitErrorRow
            // 
            this.m_p2FBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2FBitErrorLabel,
            this.m_p2FBitSecondsError,
            this.m_p2FBitCountError,
            this.m_p2FBitRateError});
            this.m_p2FBitErrorRow.Name = "m_p2FBitErrorRow";
            this.m_p2FBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p2FBitErrorLabel
            // 
            this.m_p2FBitErrorLabel.Name = "m_p2FBitErrorLabel";
            this.m_p2FBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2FBitErrorLabel.StylePriority.UsePadding = false;
            this.m_p2FBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2FBitErrorLabel.Text = "F-Bit:";
            this.m_p2FBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p2FBitSecondsError
            // 
            this.m_p2FBitSecondsError.Name = "m_p2FBitSecondsError";
            this.m_p2FBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p2FBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2FBitCountError
            // 
            this.m_p2FBitCountError.Name = "m_p2FBitCountError";
            this.m_p2FBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p2FBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2FBitRateError
            // 
            this.m_p2FBitRateError.Name = "m_p2FBitRateError";
            this.m_p2FBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p2FBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p2PBitErrorRow
            // 
            this.m_p2PBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2PBitErrorLabel,
            this.m_p2PBitSecondsError,
            this.m_p2PBitCountError,
            this.m_p2PBitRateError});
            this.m_p2PBitErrorRow.Name = "m_p2PBitErrorRow";
            this.m_p2PBitErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p2PBitErrorLabel
            // 
            this.m_p2PBitErrorLabel.Name = "m_p2PBitErrorLabel";
            this.m_p2PBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PBitErrorLabel.StylePriority.UsePadding = false;
            this.m_p2PBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2PBitErrorLabel.Text = "P-Bit:";
            this.m_p2PBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2PBitErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p2PBitSecondsError
            // 
            this.m_p2PBitSecondsError.Name = "m_p2PBitSecondsError";
            this.m_p2PBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p2PBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2PBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2PBitCountError
            // 
            this.m_p2PBitCountError.Name = "m_p2PBitCountError";
            this.m_p2PBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p2PBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2PBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2PBitRateError
            // 
            this.m_p2PBitRateError.Name = "m_p2PBitRateError";
            this.m_p2PBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p2PBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2PBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p2FeBeErrorRow
            // 
            this.m_p2FeBeErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2FeBeErrorLabel,
            this.m_p2FeBeSecondsError,
            this.m_p2FeBeCountError,
            this.m_p2FeBeRateError});
            this.m_p2FeBeErrorRow.Name = "m_p2FeBeErrorRow";
            this.m_p2FeBeErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_p2FeBeErrorLabel
            // 
            this.m_p2FeBeErrorLabel.Name = "m_p2FeBeErrorLabel";
            this.m_p2FeBeErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2FeBeErrorLabel.StylePriority.UsePadding = false;
            this.m_p2FeBeErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2FeBeErrorLabel.Text = "FEBE:";
            this.m_p2FeBeErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FeBeErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_p2FeBeSecondsError
            // 
            this.m_p2FeBeSecondsError.Name = "m_p2FeBeSecondsError";
            this.m_p2FeBeSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p2FeBeSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FeBeSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2FeBeCountError
            // 
            this.m_p2FeBeCountError.Name = "m_p2FeBeCountError";
            this.m_p2FeBeCountError.StylePriority.UseTextAlignment = false;
            this.m_p2FeBeCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FeBeCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2FeBeRateError
            // 
            this.m_p2FeBeRateError.Name = "m_p2FeBeRateError";
            this.m_p2FeBeRateError.StylePriority.UseTextAlignment = false;
            this.m_p2FeBeRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FeBeRateError.Weight = 1.05450885397704D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel,
            this.Count,
            this.Rate});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.9226953240627922D;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Text = "Seconds";
            this.m_p1SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // Count
            // 
            this.Count.Name = "Count";
            this.Count.Text = "Count";
            this.Count.Weight = 1.0545089587711927D;
            // 
            // Rate
            // 
            this.Rate.Name = "Rate";
            this.Rate.Text = "Rate";
            this.Rate.Weight = 1.05450885397704D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.7753847063956283D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "P1";
            this.m_lblP1.Weight = 4.086222107596223D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel,
            this.m_p2CountLabel,
            this.m_p2RateLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.7753847063956283D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 0.9226953240627922D;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Seconds";
            this.m_p2SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_p2CountLabel
            // 
            this.m_p2CountLabel.Name = "m_p2CountLabel";
            this.m_p2CountLabel.Text = "Count";
            this.m_p2CountLabel.Weight = 1.0545089587711927D;
            // 
            // m_p2RateLabel
            // 
            this.m_p2RateLabel.Name = "m_p2RateLabel";
            this.m_p2RateLabel.Text = "Rate";
            this.m_p2RateLabel.Weight = 1.05450885397704D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.7753847063956283D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2";
            this.m_lblP2.Weight = 4.086222107596223D;
            // 
            // DsnPdhDualRxDs3ErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds3Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds3Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
