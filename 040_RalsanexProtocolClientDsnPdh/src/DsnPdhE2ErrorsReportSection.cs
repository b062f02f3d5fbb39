/*
 * Builds a two-row report table for the E2 FAS error: a header row with Seconds, Count and Rate
 * captions above a FAS row made of a label cell and three value cells. The constructor creates the
 * controls and then sets localized texts. The wrap override exposes the table and the FAS row as
 * view items through IDsnPdhE2ErrorsReportView, which the E2 errors presenter reads as FasError,
 * and the unwrap override clears them.
 */
using System.ComponentModel;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
   {
   public class DsnPdhE2ErrorsReportSection : ApplicationReportSection, IDsnPdhE2ErrorsReportView
      {
      #region "Container Constructor"

      public DsnPdhE2ErrorsReportSection()
         : base()
         {
         // Must run before LoadStrings, whose assignments need the header and label cells to
         // exist.
         InitializeComponent();

         LoadStrings();
         }

     
      #endregion // "Form Section Constructor"

      #region "OnWrapControlsInViewItems / OnUnwrapControlsFromViewItems"

      protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
         {
         E2Errors        = factory.CreateXRTableAlarmListViewViewItem(m_e2Errors);

         // The FAS row is wrapped whole, so its label and all three value cells belong to one view
         // item. The E2 errors presenter enables seconds, count and rate for it, matching the
         // order of the value cells under the header.
         FasError     = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_fasErrorRow);


         }

      protected sealed override void OnUnwrapControlsFromViewItems()
         {
         E2Errors        = null;

         FasError     = null;
  
         }

      #endregion // "OnWrapControlsInViewItems / OnUnwrapControlsFromViewItems"

      #region "LoadStrings"

      /// <summary>
      /// Column captions come from resources in the same left-to-right order as the value cells
      /// they head; the first header cell is left without text.
      /// </summary>
      void LoadStrings()
         {
         m_secondsLabel  .Text  = LanguageResources.Seconds;
         m_countLabel    .Text  = LanguageResources.Count;
         m_rateLabel     .Text  = LanguageResources.Rate;

         m_fasErrorLabel .Text  = string.Format(OneObjectLabelStringFormat, LanguageResources.ErrorFas    );
         }

      #endregion // "LoadStrings"

      #region "View Implementation"

      public IAlarmErrorAppendageViewItem FasError      { get; private set; }

      public IAlarmListViewViewItem       E2Errors      { get; private set; }

      #endregion // "View Implementation"

      #region "Component Designer Generated Code"

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            components.Dispose();

         base.Dispose(disposing);
         }

      #region "Windows Form Designer generated code"

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
         {
            this.m_e2Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_fasErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_fasErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_e2Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_e2Errors});
            this.m_detailBand.HeightF = 52F;
            // 
            // m_e2Errors
            // 
            this.m_e2Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_e2Errors.Name = "m_e2Errors";
            this.m_e2Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e2Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_fasErrorRow});
            this.m_e2Errors.SizeF = new System.Drawing.SizeF(619.9999F, 42F);
            this.m_e2Errors.StylePriority.UsePadding = false;
            this.m_e2Errors.StylePriority.UseTextAlignment = false;
            this.m_e2Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            // 
            // m_fasErrorRow
            // 
            this.m_fasErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_fasErrorLabel,
            this.m_fasSecondsError,
            this.m_fasCountError,
            this.m_fasRateError});
            this.m_fasErrorRow.Name = "m_fasErrorRow";
            this.m_fasErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_fasErrorRow.StylePriority.UsePadding = false;
            this.m_fasErrorRow.Weight = 0.7753847063956283;
            // 
            // m_fasErrorLabel
            // 
            this.m_fasErrorLabel.Name = "m_fasErrorLabel";
            this.m_fasErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_fasErrorLabel.Text = "FAS:";
            this.m_fasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_fasErrorLabel.Weight = 0.9226953240627922;
            // 
            // m_fasSecondsError
            // 
            this.m_fasSecondsError.Name = "m_fasSecondsError";
            this.m_fasSecondsError.StylePriority.UseTextAlignment = false;
            this.m_fasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_fasSecondsError.Weight = 1.0545089707851973;
            // 
            // m_fasCountError
            // 
            this.m_fasCountError.Name = "m_fasCountError";
            this.m_fasCountError.StylePriority.UseTextAlignment = false;
            this.m_fasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_fasCountError.Weight = 1.0545089587711927;
            // 
            // m_fasRateError
            // 
            this.m_fasRateError.Name = "m_fasRateError";
            this.m_fasRateError.StylePriority.UseTextAlignment = false;
            this.m_fasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_fasRateError.Weight = 1.05450885397704;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel,
            this.m_countLabel,
            this.m_rateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.9226953240627922;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds";
            this.m_secondsLabel.Weight = 1.0545089707851973;
            // 
            // m_countLabel
            // 
            this.m_countLabel.Name = "m_countLabel";
            this.m_countLabel.Text = "Count";
            this.m_countLabel.Weight = 1.0545089587711927;
            // 
            // m_rateLabel
            // 
            this.m_rateLabel.Name = "m_rateLabel";
            this.m_rateLabel.Text = "Rate";
            this.m_rateLabel.Weight = 1.05450885397704;
            // 
            // DsnPdhE2ErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_e2Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

         }
      #endregion

      /// <summary>
      /// Layout worked through: the 620-wide table splits by cell weights 0.92270 and three of
      /// about 1.05451, a total of 4.08623. That gives about 140 for the label column and 160 for
      /// each value column, and the header cells repeat these weights so the captions line up. The
      /// two rows share the 42 height equally, 21 each, and the band's 52 height is the table's top
      /// offset of 10 plus 42.
      /// </summary>
      private DevExpress.XtraReports.UI.XRTable m_e2Errors;
      private DevExpress.XtraReports.UI.XRTableRow m_fasErrorRow;
      private DevExpress.XtraReports.UI.XRTableCell m_fasErrorLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_fasSecondsError;
      private DevExpress.XtraReports.UI.XRTableCell m_fasCountError;
      private DevExpress.XtraReports.UI.XRTableCell m_fasRateError;
      /// <summary>
      /// Header row; its first cell is left blank above the FAS label.
      /// </summary>
      private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
      private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
      private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_countLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_rateLabel;


      #endregion // "Component Designer Generated Code"

      }

   }
