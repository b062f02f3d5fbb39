/*
 * Builds a printable DevExpress report section with two identical error tables, one per port. Each
 * table has a port caption row, a header row for seconds, count and rate, and two error rows
 * labelled BPV and EXZ. The constructor creates the controls and then swaps the designer
 * placeholder texts for localized strings. One override wraps each table and each error row in a
 * view item from a supplied factory and exposes them through the public properties. The other
 * override sets those properties back to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class InterfaceDualRxErrorsReportSection : ApplicationReportSection, IInterfaceDualRxErrorsReportView
	{
		public InterfaceDualRxErrorsReportSection()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must run after InitializeComponent, because the cells it writes to are created
			// there. It overwrites placeholders such as "[P1]" and "[Seconds]".
			LoadStrings();
		}
		protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
			// Each whole table becomes an alarm list item, while each error row becomes an
			// appendage item of that list. The port 2 items mirror the port 1 items.
			P1InterfaceErrors = factory.CreateXRTableAlarmListViewViewItem(m_p1InterfaceErrors);
			P1BpvOrCvError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1BpvOrCvErrorRow);
			P1ExzError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1ExzErrorRow);

			P2InterfaceErrors = factory.CreateXRTableAlarmListViewViewItem(m_p2InterfaceErrors);
			P2BpvOrCvError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2BpvOrCvErrorRow);
			P2ExzError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2ExzErrorRow);
		}

		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			// After unwrapping, every view property reads null until the wrap override runs again.
			P1InterfaceErrors = null;
			P1BpvOrCvError = null;
			P1ExzError = null;

			P2InterfaceErrors = null;
			P2BpvOrCvError = null;
			P2ExzError = null;
		}

		private void LoadStrings()
		{
			m_p1Cell.Text = LanguageResources.PortPosition_Port1;
			m_p1SecondsCell.Text = LanguageResources.Seconds;
			m_p1CountCell.Text = LanguageResources.Count;
			m_p1RateCell.Text = LanguageResources.Rate;
			// This replaces the designer text "BPV:/CV:" with the localized Bpv string, using the
			// same one-argument format as the EXZ label.
			m_p1BpvOrCvErrorLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Bpv);
			m_p1ExzErrorLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Exz);

			m_p2Cell.Text = LanguageResources.PortPosition_Port2;
			m_p2SecondsCell.Text = LanguageResources.Seconds;
			m_p2CountCell.Text = LanguageResources.Count;
			m_p2RateCell.Text = LanguageResources.Rate;
			m_p2BpvOrCvErrorLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Bpv);
			m_p2ExzErrorLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.Exz);
		}

		/// <summary>
		/// These properties are set only by the wrap override, so they are null before wrapping and
		/// again after unwrapping.
		/// </summary>
		public IAlarmErrorAppendageViewItem P1BpvOrCvError { get; private set; }
		public IAlarmErrorAppendageViewItem P1ExzError { get; private set; }
		public IAlarmListViewViewItem P1InterfaceErrors { get; private set; }

		public IAlarmErrorAppendageViewItem P2BpvOrCvError { get; private set; }
		public IAlarmErrorAppendageViewItem P2ExzError { get; private set; }
		public IAlarmListViewViewItem P2InterfaceErrors { get; private set; }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this guard is what skips
			// disposing it.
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
			this.m_p1InterfaceErrors = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p1Cell = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1SecondsCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1CountCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1RateCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1BpvOrCvErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p1BpvOrCvErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1CvSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1CvCountError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1CvRateError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1ExzErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p1ExzErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1ExzSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1ExzCountError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p1ExzRateError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2InterfaceErrors = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p2Cell = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2SecondsCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2CountCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2RateCell = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2BpvOrCvErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p2BpvOrCvErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2CvSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2CvCountError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2CvRateError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2ExzErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_p2ExzErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2ExzSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2ExzCountError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_p2ExzRateError = new DevExpress.XtraReports.UI.XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this.m_p1InterfaceErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_p2InterfaceErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// m_detailBand
			// 
			this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2InterfaceErrors,
            this.m_p1InterfaceErrors});
			this.m_detailBand.HeightF = 199F;
			// 
			// m_p1InterfaceErrors
			// 
			this.m_p1InterfaceErrors.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
			this.m_p1InterfaceErrors.Name = "m_p1InterfaceErrors";
			this.m_p1InterfaceErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1InterfaceErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p1BpvOrCvErrorRow,
            this.m_p1ExzErrorRow});
			this.m_p1InterfaceErrors.SizeF = new System.Drawing.SizeF(565F, 84F);
			this.m_p1InterfaceErrors.StylePriority.UsePadding = false;
			// 
			// xrTableRow4
			// 
			this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1Cell});
			this.xrTableRow4.Name = "xrTableRow4";
			this.xrTableRow4.Weight = 0.7753847063956283D;
			// 
			// m_p1Cell
			// 
			this.m_p1Cell.Name = "m_p1Cell";
			this.m_p1Cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1Cell.StylePriority.UsePadding = false;
			this.m_p1Cell.StylePriority.UseTextAlignment = false;
			this.m_p1Cell.Text = "[P1]";
			this.m_p1Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1Cell.Weight = 4.086222107596223D;
			// 
			// xrTableRow3
			// 
			this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p1SecondsCell,
            this.m_p1CountCell,
            this.m_p1RateCell});
			this.xrTableRow3.Name = "xrTableRow3";
			this.xrTableRow3.Weight = 0.77538470639562846D;
			// 
			// xrTableCell2
			// 
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.Weight = 0.92269532406279217D;
			// 
			// m_p1SecondsCell
			// 
			this.m_p1SecondsCell.Name = "m_p1SecondsCell";
			this.m_p1SecondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1SecondsCell.StylePriority.UsePadding = false;
			this.m_p1SecondsCell.StylePriority.UseTextAlignment = false;
			this.m_p1SecondsCell.Text = "[Seconds]";
			this.m_p1SecondsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1SecondsCell.Weight = 1.0545089707851973D;
			// 
			// m_p1CountCell
			// 
			this.m_p1CountCell.Name = "m_p1CountCell";
			this.m_p1CountCell.StylePriority.UseTextAlignment = false;
			this.m_p1CountCell.Text = "[Count]";
			this.m_p1CountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1CountCell.Weight = 1.0545089587711927D;
			// 
			// m_p1RateCell
			// 
			this.m_p1RateCell.Name = "m_p1RateCell";
			this.m_p1RateCell.StylePriority.UseTextAlignment = false;
			this.m_p1RateCell.Text = "[Rate]";
			this.m_p1RateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1RateCell.Weight = 1.0545088539770401D;
			// 
			// m_p1BpvOrCvErrorRow
			// 
			this.m_p1BpvOrCvErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1BpvOrCvErrorLabel,
            this.m_p1CvSecondsError,
            this.m_p1CvCountError,
            this.m_p1CvRateError});
			this.m_p1BpvOrCvErrorRow.Name = "m_p1BpvOrCvErrorRow";
			this.m_p1BpvOrCvErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1BpvOrCvErrorRow.StylePriority.UsePadding = false;
			this.m_p1BpvOrCvErrorRow.Weight = 0.7753847063956283D;
			// 
			// m_p1BpvOrCvErrorLabel
			// 
			this.m_p1BpvOrCvErrorLabel.Name = "m_p1BpvOrCvErrorLabel";
			this.m_p1BpvOrCvErrorLabel.StylePriority.UseTextAlignment = false;
			this.m_p1BpvOrCvErrorLabel.Text = "BPV:/CV:";
			this.m_p1BpvOrCvErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1BpvOrCvErrorLabel.Weight = 0.9226953240627922D;
			// 
			// m_p1CvSecondsError
			// 
			this.m_p1CvSecondsError.Name = "m_p1CvSecondsError";
			this.m_p1CvSecondsError.StylePriority.UseTextAlignment = false;
			this.m_p1CvSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1CvSecondsError.Weight = 1.0545089707851973D;
			// 
			// m_p1CvCountError
			// 
			this.m_p1CvCountError.Name = "m_p1CvCountError";
			this.m_p1CvCountError.StylePriority.UseTextAlignment = false;
			this.m_p1CvCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1CvCountError.Weight = 1.0545089587711927D;
			// 
			// m_p1CvRateError
			// 
			this.m_p1CvRateError.Name = "m_p1CvRateError";
			this.m_p1CvRateError.StylePriority.UseTextAlignment = false;
			this.m_p1CvRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1CvRateError.Weight = 1.0545088539770401D;
			// 
			// m_p1ExzErrorRow
			// 
			this.m_p1ExzErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1ExzErrorLabel,
            this.m_p1ExzSecondsError,
            this.m_p1ExzCountError,
            this.m_p1ExzRateError});
			this.m_p1ExzErrorRow.Name = "m_p1ExzErrorRow";
			this.m_p1ExzErrorRow.Weight = 0.7753847063956283D;
			// 
			// m_p1ExzErrorLabel
			// 
			this.m_p1ExzErrorLabel.Name = "m_p1ExzErrorLabel";
			this.m_p1ExzErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1ExzErrorLabel.StylePriority.UsePadding = false;
			this.m_p1ExzErrorLabel.StylePriority.UseTextAlignment = false;
			this.m_p1ExzErrorLabel.Text = "EXZ:";
			this.m_p1ExzErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1ExzErrorLabel.Weight = 0.9226953240627922D;
			// 
			// m_p1ExzSecondsError
			// 
			this.m_p1ExzSecondsError.Name = "m_p1ExzSecondsError";
			this.m_p1ExzSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1ExzSecondsError.StylePriority.UsePadding = false;
			this.m_p1ExzSecondsError.StylePriority.UseTextAlignment = false;
			this.m_p1ExzSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1ExzSecondsError.Weight = 1.0545089707851973D;
			// 
			// m_p1ExzCountError
			// 
			this.m_p1ExzCountError.Name = "m_p1ExzCountError";
			this.m_p1ExzCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1ExzCountError.StylePriority.UsePadding = false;
			this.m_p1ExzCountError.StylePriority.UseTextAlignment = false;
			this.m_p1ExzCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1ExzCountError.Weight = 1.0545089587711927D;
			// 
			// m_p1ExzRateError
			// 
			this.m_p1ExzRateError.Name = "m_p1ExzRateError";
			this.m_p1ExzRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p1ExzRateError.StylePriority.UsePadding = false;
			this.m_p1ExzRateError.StylePriority.UseTextAlignment = false;
			this.m_p1ExzRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p1ExzRateError.Weight = 1.0545088539770401D;
			// 
			// m_p2InterfaceErrors
			// 
			this.m_p2InterfaceErrors.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 115F);
			this.m_p2InterfaceErrors.Name = "m_p2InterfaceErrors";
			this.m_p2InterfaceErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2InterfaceErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p2BpvOrCvErrorRow,
            this.m_p2ExzErrorRow});
			this.m_p2InterfaceErrors.SizeF = new System.Drawing.SizeF(565F, 84F);
			this.m_p2InterfaceErrors.StylePriority.UsePadding = false;
			// 
			// xrTableRow2
			// 
			this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2Cell});
			this.xrTableRow2.Name = "xrTableRow2";
			this.xrTableRow2.Weight = 0.7753847063956283D;
			// 
			// m_p2Cell
			// 
			this.m_p2Cell.Name = "m_p2Cell";
			this.m_p2Cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2Cell.StylePriority.UsePadding = false;
			this.m_p2Cell.StylePriority.UseTextAlignment = false;
			this.m_p2Cell.Text = "[P2]";
			this.m_p2Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2Cell.Weight = 4.086222107596223D;
			// 
			// xrTableRow1
			// 
			this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p2SecondsCell,
            this.m_p2CountCell,
            this.m_p2RateCell});
			this.xrTableRow1.Name = "xrTableRow1";
			this.xrTableRow1.Weight = 0.77538470639562846D;
			// 
			// xrTableCell1
			// 
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.Weight = 0.92269532406279217D;
			// 
			// m_p2SecondsCell
			// 
			this.m_p2SecondsCell.Name = "m_p2SecondsCell";
			this.m_p2SecondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2SecondsCell.StylePriority.UsePadding = false;
			this.m_p2SecondsCell.StylePriority.UseTextAlignment = false;
			this.m_p2SecondsCell.Text = "[Seconds]";
			this.m_p2SecondsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2SecondsCell.Weight = 1.0545089707851973D;
			// 
			// m_p2CountCell
			// 
			this.m_p2CountCell.Name = "m_p2CountCell";
			this.m_p2CountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2CountCell.StylePriority.UsePadding = false;
			this.m_p2CountCell.StylePriority.UseTextAlignment = false;
			this.m_p2CountCell.Text = "[Count]";
			this.m_p2CountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2CountCell.Weight = 1.0545089587711927D;
			// 
			// m_p2RateCell
			// 
			this.m_p2RateCell.Name = "m_p2RateCell";
			this.m_p2RateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2RateCell.StylePriority.UsePadding = false;
			this.m_p2RateCell.StylePriority.UseTextAlignment = false;
			this.m_p2RateCell.Text = "[Rate]";
			this.m_p2RateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2RateCell.Weight = 1.0545088539770401D;
			// 
			// m_p2BpvOrCvErrorRow
			// 
			this.m_p2BpvOrCvErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2BpvOrCvErrorLabel,
            this.m_p2CvSecondsError,
            this.m_p2CvCountError,
            this.m_p2CvRateError});
			this.m_p2BpvOrCvErrorRow.Name = "m_p2BpvOrCvErrorRow";
			this.m_p2BpvOrCvErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2BpvOrCvErrorRow.StylePriority.UsePadding = false;
			this.m_p2BpvOrCvErrorRow.Weight = 0.7753847063956283D;
			// 
			// m_p2BpvOrCvErrorLabel
			// 
			this.m_p2BpvOrCvErrorLabel.Name = "m_p2BpvOrCvErrorLabel";
			this.m_p2BpvOrCvErrorLabel.StylePriority.UseTextAlignment = false;
			this.m_p2BpvOrCvErrorLabel.Text = "BPV:/CV:";
			this.m_p2BpvOrCvErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2BpvOrCvErrorLabel.Weight = 0.9226953240627922D;
			// 
			// m_p2CvSecondsError
			// 
			this.m_p2CvSecondsError.Name = "m_p2CvSecondsError";
			this.m_p2CvSecondsError.StylePriority.UseTextAlignment = false;
			this.m_p2CvSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2CvSecondsError.Weight = 1.0545089707851973D;
			// 
			// m_p2CvCountError
			// 
			this.m_p2CvCountError.Name = "m_p2CvCountError";
			this.m_p2CvCountError.StylePriority.UseTextAlignment = false;
			this.m_p2CvCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2CvCountError.Weight = 1.0545089587711927D;
			// 
			// m_p2CvRateError
			// 
			this.m_p2CvRateError.Name = "m_p2CvRateError";
			this.m_p2CvRateError.StylePriority.UseTextAlignment = false;
			this.m_p2CvRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2CvRateError.Weight = 1.0545088539770401D;
			// 
			// m_p2ExzErrorRow
			// 
			this.m_p2ExzErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2ExzErrorLabel,
            this.m_p2ExzSecondsError,
            this.m_p2ExzCountError,
            this.m_p2ExzRateError});
			this.m_p2ExzErrorRow.Name = "m_p2ExzErrorRow";
			this.m_p2ExzErrorRow.Weight = 0.7753847063956283D;
			// 
			// m_p2ExzErrorLabel
			// 
			this.m_p2ExzErrorLabel.Name = "m_p2ExzErrorLabel";
			this.m_p2ExzErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2ExzErrorLabel.StylePriority.UsePadding = false;
			this.m_p2ExzErrorLabel.StylePriority.UseTextAlignment = false;
			this.m_p2ExzErrorLabel.Text = "EXZ:";
			this.m_p2ExzErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2ExzErrorLabel.Weight = 0.9226953240627922D;
			// 
			// m_p2ExzSecondsError
			// 
			this.m_p2ExzSecondsError.Name = "m_p2ExzSecondsError";
			this.m_p2ExzSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2ExzSecondsError.StylePriority.UsePadding = false;
			this.m_p2ExzSecondsError.StylePriority.UseTextAlignment = false;
			this.m_p2ExzSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2ExzSecondsError.Weight = 1.0545089707851973D;
			// 
			// m_p2ExzCountError
			// 
			this.m_p2ExzCountError.Name = "m_p2ExzCountError";
			this.m_p2ExzCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2ExzCountError.StylePriority.UsePadding = false;
			this.m_p2ExzCountError.StylePriority.UseTextAlignment = false;
			this.m_p2ExzCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2ExzCountError.Weight = 1.0545089587711927D;
			// 
			// m_p2ExzRateError
			// 
			this.m_p2ExzRateError.Name = "m_p2ExzRateError";
			this.m_p2ExzRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_p2ExzRateError.StylePriority.UsePadding = false;
			this.m_p2ExzRateError.StylePriority.UseTextAlignment = false;
			this.m_p2ExzRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.m_p2ExzRateError.Weight = 1.0545088539770401D;
			// 
			// InterfaceDualRxErrorsReportSection
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
			this.Version = "10.2";
			((System.ComponentModel.ISupportInitialize)(this.m_p1InterfaceErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_p2InterfaceErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private XRTable m_p2InterfaceErrors;
		private XRTableRow m_p2BpvOrCvErrorRow;
		private XRTableCell m_p2BpvOrCvErrorLabel;
		private XRTableCell m_p2CvSecondsError;
		private XRTableCell m_p2CvCountError;
		private XRTableCell m_p2CvRateError;
		private XRTableRow m_p2ExzErrorRow;
		private XRTableCell m_p2ExzErrorLabel;
		private XRTableCell m_p2ExzSecondsError;
		private XRTableCell m_p2ExzCountError;
		private XRTableCell m_p2ExzRateError;
		/// <summary>
		/// The port 1 table sits at y 10 and is 84 high. The port 2 table sits at y 115, so its
		/// bottom edge, 115 + 84 = 199, equals the detail band height.
		/// </summary>
		private XRTable m_p1InterfaceErrors;
		private XRTableRow m_p1BpvOrCvErrorRow;
		private XRTableCell m_p1BpvOrCvErrorLabel;
		private XRTableCell m_p1CvSecondsError;
		private XRTableCell m_p1CvCountError;
		private XRTableCell m_p1CvRateError;
		private XRTableRow m_p1ExzErrorRow;
		private XRTableCell m_p1ExzErrorLabel;
		private XRTableCell m_p1ExzSecondsError;
		private XRTableCell m_p1ExzCountError;
		private XRTableCell m_p1ExzRateError;
		/// <summary>
		/// In each header row, the first cell is an untitled blank. Its weight of about 0.92
		/// matches the label column, so the Seconds, Count and Rate headers line up above the error
		/// values.
		/// </summary>
		private XRTableRow xrTableRow2;
		private XRTableCell m_p2Cell;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell1;
		private XRTableCell m_p2SecondsCell;
		private XRTableCell m_p2CountCell;
		private XRTableCell m_p2RateCell;
		private XRTableRow xrTableRow4;
		private XRTableCell m_p1Cell;
		private XRTableRow xrTableRow3;
		private XRTableCell xrTableCell2;
		private XRTableCell m_p1SecondsCell;
		private XRTableCell m_p1CountCell;
		private XRTableCell m_p1RateCell;
	}
}
