/*
 * Lays out a report section with a four-row, two-column table: receive frequency, offset, maximum
 * positive offset and maximum negative offset, each shown as a label cell beside a value cell. The
 * constructor builds the table and then replaces the designer label texts with localized resource
 * strings. OnWrapControlsInViewItems wraps every cell in a view item and publishes it through the
 * IFrequencyResultsReportView properties. OnUnwrapControlsFromViewItems clears those properties
 * again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class FrequencyResultsReportSection : ApplicationReportSection, IFrequencyResultsReportView
	{
		private IContainer components;
		private XRTable m_frequencyResults;
		private XRTableCell m_frequecyLabel;
		private XRTableCell m_frequency;
		private XRTableCell m_offsetLabel;
		private XRTableCell m_offset;
		private XRTableCell m_maxPositiveOffsetLabel;
		private XRTableCell m_maxPositiveoffset;
		private XRTableCell m_maxNegativeOffsetLabel;
		private XRTableCell m_maxNegativeOffset;
		private XRTableRow m_rxRow;
		private XRTableRow m_offsetRow;
		private XRTableRow m_maxPositiveOffsetRow;
		private XRTableRow m_maxNegativeOffsetRow;
		
		public FrequencyResultsReportSection()
		{
			InitializeComponent();
			// LoadStrings must follow InitializeComponent, because the cells it writes to are only
			// created there and would still be null before it.
			LoadStrings();
		}

		protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
        	// The frequency row gets text view items, while both cells of each offset row, label
        	// included, get alarm view items. This lets an offset label be styled by alarm state
        	// along with its value.
        	RxFreqValue       = factory.CreateXRLabelTextViewItem(m_frequency);
        	RxFreqLabel       = factory.CreateXRLabelTextViewItem(m_frequecyLabel);
        	OffsetValue       = factory.CreateXRLabelAlarmViewItem(m_offset);
        	OffsetLabel       = factory.CreateXRLabelAlarmViewItem(m_offsetLabel);
        	MaxNegOffsetValue = factory.CreateXRLabelAlarmViewItem(m_maxNegativeOffset);
        	MaxNegOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_maxNegativeOffsetLabel);
        	MaxPosOffsetValue = factory.CreateXRLabelAlarmViewItem(m_maxPositiveoffset);
        	MaxPosOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_maxPositiveOffsetLabel);		
		}
		
		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			// Until the controls are wrapped again, every view property reads null, so callers
			// must not use them between unwrap and the next wrap.
			RxFreqValue       = null;
			RxFreqLabel       = null;
        	OffsetValue       = null;
        	OffsetLabel       = null;
        	MaxNegOffsetValue = null;
        	MaxNegOffsetLabel = null;
        	MaxPosOffsetValue = null;
        	MaxPosOffsetLabel = null;
		}

		private void LoadStrings()
		{
			m_frequecyLabel.Text = LanguageResources.RxMhz;
			m_offsetLabel.Text = LanguageResources.OffsetPpm;
			m_maxPositiveOffsetLabel.Text = LanguageResources.MaxPosOffsetPpm;
			m_maxNegativeOffsetLabel.Text = LanguageResources.MaxNegOffsetPpm;
		}

		#region IFrequencyResultsReportView Members

		public ITextViewItem RxFreqValue
		{
			get;
			private set;
		}

		public ITextViewItem RxFreqLabel
		{
			get;
			private set;
		}

		public IAlarmViewItem OffsetValue
		{
			get;
			private set;
		}

		public IAlarmViewItem OffsetLabel
		{
			get;
			private set;
		}

		public IAlarmViewItem MaxNegOffsetValue
		{
			get;
			private set;
		}

		public IAlarmViewItem MaxNegOffsetLabel
		{
			get;
			private set;
		}

		public IAlarmViewItem MaxPosOffsetValue
		{
			get;
			private set;
		}

		public IAlarmViewItem MaxPosOffsetLabel
		{
			get;
			private set;
		}

		#endregion
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The table sits at (10,10) inside an 88-unit detail band and is 447 by 78 units. All rows
		/// have weight 1, so they split the height equally. Each label cell has weight about 0.844
		/// and each value cell about 1.432, so labels take about 0.844 / 2.276 ≈ 37% of the width.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_frequencyResults = new DevExpress.XtraReports.UI.XRTable();
			this.m_rxRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_frequecyLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_frequency = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_offsetRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_offsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_offset = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_maxPositiveOffsetRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_maxPositiveOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_maxPositiveoffset = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_maxNegativeOffsetRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_maxNegativeOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_maxNegativeOffset = new DevExpress.XtraReports.UI.XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this.m_frequencyResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// m_detailBand
			// 
			this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.m_frequencyResults});
			this.m_detailBand.HeightF = 88.16672F;
			// 
			// m_frequencyResults
			// 
			this.m_frequencyResults.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
			this.m_frequencyResults.Name = "m_frequencyResults";
			this.m_frequencyResults.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_frequencyResults.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.m_rxRow,
			this.m_offsetRow,
			this.m_maxPositiveOffsetRow,
			this.m_maxNegativeOffsetRow});
			this.m_frequencyResults.SizeF = new System.Drawing.SizeF(447.0833F, 78.16671F);
			this.m_frequencyResults.StylePriority.UsePadding = false;
			this.m_frequencyResults.StylePriority.UseTextAlignment = false;
			this.m_frequencyResults.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// m_rxRow
			// 
			this.m_rxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_frequecyLabel,
			this.m_frequency});
			this.m_rxRow.Name = "m_rxRow";
			this.m_rxRow.Weight = 1D;
			// 
			// m_frequecyLabel
			// 
			this.m_frequecyLabel.Name = "m_frequecyLabel";
			this.m_frequecyLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_frequecyLabel.StylePriority.UsePadding = false;
			this.m_frequecyLabel.StylePriority.UseTextAlignment = false;
			this.m_frequecyLabel.Text = "RX (MHz or GHz)";
			this.m_frequecyLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_frequecyLabel.Weight = 0.8439888978480483D;
			// 
			// m_frequency
			// 
			this.m_frequency.Name = "m_frequency";
			this.m_frequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_frequency.StylePriority.UsePadding = false;
			this.m_frequency.StylePriority.UseTextAlignment = false;
			this.m_frequency.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_frequency.Weight = 1.4315669046211141D;
			// 
			// m_offsetRow
			// 
			this.m_offsetRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_offsetLabel,
			this.m_offset});
			this.m_offsetRow.Name = "m_offsetRow";
			this.m_offsetRow.Weight = 1D;
			// 
			// m_offsetLabel
			// 
			this.m_offsetLabel.Name = "m_offsetLabel";
			this.m_offsetLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_offsetLabel.StylePriority.UsePadding = false;
			this.m_offsetLabel.StylePriority.UseTextAlignment = false;
			this.m_offsetLabel.Text = "Offset (ppm)";
			this.m_offsetLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_offsetLabel.Weight = 0.8439888201841657D;
			// 
			// m_offset
			// 
			this.m_offset.Name = "m_offset";
			this.m_offset.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_offset.StylePriority.UsePadding = false;
			this.m_offset.StylePriority.UseTextAlignment = false;
			this.m_offset.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_offset.Weight = 1.4315669822849968D;
			// 
			// m_maxPositiveOffsetRow
			// 
			this.m_maxPositiveOffsetRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_maxPositiveOffsetLabel,
			this.m_maxPositiveoffset});
			this.m_maxPositiveOffsetRow.Name = "m_maxPositiveOffsetRow";
			this.m_maxPositiveOffsetRow.Weight = 1D;
			// 
			// m_maxPositiveOffsetLabel
			// 
			this.m_maxPositiveOffsetLabel.Name = "m_maxPositiveOffsetLabel";
			this.m_maxPositiveOffsetLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_maxPositiveOffsetLabel.StylePriority.UsePadding = false;
			this.m_maxPositiveOffsetLabel.StylePriority.UseTextAlignment = false;
			this.m_maxPositiveOffsetLabel.Text = "Max (+) Offset (ppm)";
			this.m_maxPositiveOffsetLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_maxPositiveOffsetLabel.Weight = 0.8439888201841657D;
			// 
			// m_maxPositiveoffset
			// 
			this.m_maxPositiveoffset.Name = "m_maxPositiveoffset";
			this.m_maxPositiveoffset.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_maxPositiveoffset.StylePriority.UsePadding = false;
			this.m_maxPositiveoffset.StylePriority.UseTextAlignment = false;
			this.m_maxPositiveoffset.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_maxPositiveoffset.Weight = 1.4315669822849968D;
			// 
			// m_maxNegativeOffsetRow
			// 
			this.m_maxNegativeOffsetRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_maxNegativeOffsetLabel,
			this.m_maxNegativeOffset});
			this.m_maxNegativeOffsetRow.Name = "m_maxNegativeOffsetRow";
			this.m_maxNegativeOffsetRow.Weight = 1D;
			// 
			// m_maxNegativeOffsetLabel
			// 
			this.m_maxNegativeOffsetLabel.Name = "m_maxNegativeOffsetLabel";
			this.m_maxNegativeOffsetLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_maxNegativeOffsetLabel.StylePriority.UsePadding = false;
			this.m_maxNegativeOffsetLabel.StylePriority.UseTextAlignment = false;
			this.m_maxNegativeOffsetLabel.Text = "Max (-) Offset (ppm)";
			this.m_maxNegativeOffsetLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_maxNegativeOffsetLabel.Weight = 0.8439888201841657D;
			// 
			// m_maxNegativeOffset
			// 
			this.m_maxNegativeOffset.Name = "m_maxNegativeOffset";
			this.m_maxNegativeOffset.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_maxNegativeOffset.StylePriority.UsePadding = false;
			this.m_maxNegativeOffset.StylePriority.UseTextAlignment = false;
			this.m_maxNegativeOffset.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_maxNegativeOffset.Weight = 1.4315669822849968D;
			// 
			// FrequencyResultsReportSection
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.m_detailBand});
			this.Version = "10.2";
			((System.ComponentModel.ISupportInitialize)(this.m_frequencyResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
