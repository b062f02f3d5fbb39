/*
 * Lays out a report section as a four-row table: a header row, then FAS, CRC-4 and E-Bit rows.
 * Each row holds label, seconds, count and rate cells. The section exposes the three error rows
 * and the whole table as view items. These properties stay null until OnWrapControlsInViewItems
 * runs, and they return to null in OnUnwrapControlsFromViewItems.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DsnPdhE1ErrorsReportSection : ApplicationReportSection, IDsnPdhE1ErrorsReportView
	{
		public DsnPdhE1ErrorsReportSection()
		{
			// LoadStrings must come after this call, because it writes into cells that
			// InitializeComponent creates. It replaces their fixed English texts with resource
			// strings.
			InitializeComponent();
			LoadStrings();
		}

		protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
			// Only the table and the three error rows are wrapped; the header row stays a plain
			// control.
			E1Errors = factory.CreateXRTableAlarmListViewViewItem(m_e1Errors);
			FasError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_fasErrorRow);
			Crc4Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_crc4ErrorRow);
			EBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_ebitErrorRow);
		}

		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			E1Errors = null;
			FasError = null;
			Crc4Error = null;
			EBitError = null;
		}

		private void LoadStrings()
		{
			m_secondsLabel.Text = LanguageResources.Seconds;
			m_countLabel.Text = LanguageResources.Count;
			m_rateLabel.Text = LanguageResources.Rate;
			
			m_fasErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ErrorFas);
			m_crc4ErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorCrc4);
			m_ebitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1ErrorEBit);
		}

		#region IDsnPdhE1ErrorsReportView Members

		public IAlarmErrorAppendageViewItem FasError { get; private set; } 
		public IAlarmErrorAppendageViewItem Crc4Error { get; private set; }
		public IAlarmErrorAppendageViewItem EBitError { get; private set; } 
		public IAlarmListViewViewItem E1Errors { get; private set; } 
		
		#endregion
		#region Form Automatic Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// All four rows share one weight, so the 84-unit table height splits evenly at 21 per row.
		/// The band height of 94 is the table's 84 plus its 10-unit top offset. The four cell
		/// weights repeat in every row, so the columns line up.
		/// </summary>
		private void InitializeComponent()
		{
            m_e1Errors = new XRTable();
			m_fasErrorRow = new XRTableRow();
			m_fasErrorLabel = new XRTableCell();
			m_fasSecondsError = new XRTableCell();
			m_fasCountError = new XRTableCell();
			m_fasRateError = new XRTableCell();
			m_crc4ErrorRow = new XRTableRow();
			m_crc4ErrorLabel = new XRTableCell();
			m_crc4SecondsError = new XRTableCell();
			m_crc4CountError = new XRTableCell();
			m_crc4RateError = new XRTableCell();
			m_ebitErrorRow = new XRTableRow();
			m_ebitErrorLabel = new XRTableCell();
			m_ebitSecondsError = new XRTableCell();
			m_ebitCountError = new XRTableCell();
			m_ebitRateError = new XRTableCell();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            m_secondsLabel = new XRTableCell();
            m_countLabel = new XRTableCell();
			m_rateLabel = new XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_e1Errors)).BeginInit();
			m_detailBand.Controls.AddRange(new XRControl[]{ m_e1Errors });
			m_detailBand.HeightF = 94F;
            m_e1Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            m_e1Errors.Name = "m_e1Errors";
            m_e1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_e1Errors.Rows.AddRange(new XRTableRow[] { xrTableRow1, m_fasErrorRow, m_crc4ErrorRow, m_ebitErrorRow });
            m_e1Errors.SizeF = new System.Drawing.SizeF(619.9999F, 84F);
            m_e1Errors.StylePriority.UsePadding = false;
            m_e1Errors.StylePriority.UseTextAlignment = false;
            m_e1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			m_fasErrorRow.Cells.AddRange(new XRTableCell[]{ m_fasErrorLabel, m_fasSecondsError, m_fasCountError, m_fasRateError });
			m_fasErrorRow.Name = "m_fasErrorRow";
            m_fasErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_fasErrorRow.StylePriority.UsePadding = false;
            m_fasErrorRow.Weight = 0.7753847063956283D;
            m_fasErrorLabel.Name = "m_fasErrorLabel";
            m_fasErrorLabel.StylePriority.UseTextAlignment = false;
            m_fasErrorLabel.Text = "FAS:";
            m_fasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_fasErrorLabel.Weight = 0.9226953240627922D;
            m_fasSecondsError.Name = "m_fasSecondsError";
            m_fasSecondsError.StylePriority.UseTextAlignment = false;
            m_fasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_fasSecondsError.Weight = 1.0545089707851973D;
            m_fasCountError.Name = "m_fasCountError";
            m_fasCountError.StylePriority.UseTextAlignment = false;
            m_fasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_fasCountError.Weight = 1.0545089587711927D;
            m_fasRateError.Name = "m_fasRateError";
            m_fasRateError.StylePriority.UseTextAlignment = false;
            m_fasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_fasRateError.Weight = 1.05450885397704D;
			m_crc4ErrorRow.Cells.AddRange(new XRTableCell[]{ m_crc4ErrorLabel, m_crc4SecondsError, m_crc4CountError, m_crc4RateError });
			m_crc4ErrorRow.Name = "m_crc4ErrorRow";
            m_crc4ErrorRow.Weight = 0.7753847063956283D;
            m_crc4ErrorLabel.Name = "m_crc4ErrorLabel";
            m_crc4ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_crc4ErrorLabel.StylePriority.UsePadding = false;
            m_crc4ErrorLabel.StylePriority.UseTextAlignment = false;
            m_crc4ErrorLabel.Text = "CRC-4:";
            m_crc4ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_crc4ErrorLabel.Weight = 0.9226953240627922D;
            m_crc4SecondsError.Name = "m_crc4SecondsError";
            m_crc4SecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_crc4SecondsError.StylePriority.UsePadding = false;
            m_crc4SecondsError.StylePriority.UseTextAlignment = false;
            m_crc4SecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_crc4SecondsError.Weight = 1.0545089707851973D;
            m_crc4CountError.Name = "m_crc4CountError";
            m_crc4CountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_crc4CountError.StylePriority.UsePadding = false;
            m_crc4CountError.StylePriority.UseTextAlignment = false;
            m_crc4CountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_crc4CountError.Weight = 1.0545089587711927D;
            m_crc4RateError.Name = "m_crc4RateError";
            m_crc4RateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_crc4RateError.StylePriority.UsePadding = false;
            m_crc4RateError.StylePriority.UseTextAlignment = false;
            m_crc4RateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_crc4RateError.Weight = 1.05450885397704D;
			m_ebitErrorRow.Cells.AddRange(new XRTableCell[]{ m_ebitErrorLabel, m_ebitSecondsError, m_ebitCountError, m_ebitRateError });
			m_ebitErrorRow.Name = "m_ebitErrorRow";
            m_ebitErrorRow.Weight = 0.7753847063956283D;
            m_ebitErrorLabel.Name = "m_ebitErrorLabel";
            m_ebitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_ebitErrorLabel.StylePriority.UsePadding = false;
            m_ebitErrorLabel.StylePriority.UseTextAlignment = false;
            m_ebitErrorLabel.Text = "E-Bit:";
            m_ebitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_ebitErrorLabel.Weight = 0.9226953240627922D;
            m_ebitSecondsError.Name = "m_ebitSecondsError";
            m_ebitSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_ebitSecondsError.StylePriority.UsePadding = false;
            m_ebitSecondsError.StylePriority.UseTextAlignment = false;
            m_ebitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_ebitSecondsError.Weight = 1.0545089707851973D;
            m_ebitCountError.Name = "m_ebitCountError";
            m_ebitCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_ebitCountError.StylePriority.UsePadding = false;
            m_ebitCountError.StylePriority.UseTextAlignment = false;
            m_ebitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_ebitCountError.Weight = 1.0545089587711927D;
            m_ebitRateError.Name = "m_ebitRateError";
            m_ebitRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            m_ebitRateError.StylePriority.UsePadding = false;
            m_ebitRateError.StylePriority.UseTextAlignment = false;
            m_ebitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            m_ebitRateError.Weight = 1.05450885397704D;
            xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1, m_secondsLabel, m_countLabel, m_rateLabel });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 0.7753847063956283D;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Weight = 0.9226953240627922D;
            m_secondsLabel.Name = "m_secondsLabel";
            m_secondsLabel.Text = "Seconds";
            m_secondsLabel.Weight = 1.0545089707851973D;
            m_countLabel.Name = "m_countLabel";
            m_countLabel.Text = "Count";
            m_countLabel.Weight = 1.0545089587711927D;
            m_rateLabel.Name = "m_rateLabel";
            m_rateLabel.Text = "Rate";
            m_rateLabel.Weight = 1.05450885397704D;
			base.Bands.AddRange(new Band[]{ m_detailBand });
			base.Version = "10.2";


            ((System.ComponentModel.ISupportInitialize)(m_e1Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private XRTable m_e1Errors;

		private XRTableRow m_fasErrorRow;

		private XRTableCell m_fasErrorLabel;

		private XRTableCell m_fasSecondsError;

		private XRTableCell m_fasCountError;

		private XRTableCell m_fasRateError;

		private XRTableRow m_crc4ErrorRow;

		private XRTableCell m_crc4ErrorLabel;

		private XRTableCell m_crc4SecondsError;

		private XRTableCell m_crc4CountError;

		private XRTableCell m_crc4RateError;

		private XRTableRow m_ebitErrorRow;

		private XRTableCell m_ebitErrorLabel;

		private XRTableCell m_ebitSecondsError;

		private XRTableCell m_ebitCountError;

		private XRTableCell m_ebitRateError;

		/// <summary>
		/// Header row. Its first cell, xrTableCell1, has no text and sits above the column of row
		/// labels.
		/// </summary>
		private XRTableRow xrTableRow1;

		private XRTableCell xrTableCell1;

		private XRTableCell m_secondsLabel;

		private XRTableCell m_countLabel;

		private XRTableCell m_rateLabel;

		private IContainer components;
		#endregion
	}
}
