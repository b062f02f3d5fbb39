/*
 * Builds a report section that lays out a four-row table: a header row whose second cell reads
 * Seconds, then one row each for the AIS, RAI and LOF alarms, each made of a label cell and a
 * value cell. The constructor creates the controls and then localizes their texts. The wrap
 * override exposes the table and the three alarm rows as view items through the view interface,
 * and the unwrap override releases them.
 */
using System.ComponentModel;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
   {
   public class DsnPdhE2AlarmsReportSection : ApplicationReportSection, IDsnPdhE2AlarmsReportView
      {
      #region "Container Constructor"

      /// <summary>
      /// Control creation must run before LoadStrings, because LoadStrings writes to cells that
      /// InitializeComponent allocates; in the other order the first assignment would dereference a
      /// null field.
      /// </summary>
      public DsnPdhE2AlarmsReportSection() : base()
         {
         InitializeComponent();
         LoadStrings();
         }

      #endregion // "Form Section Constructor"

      #region "OnWrapControlsInViewItems / OnUnwrapControlsFromViewItems"

      protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
         {
         // Each alarm is wrapped from its whole row, label and value cell together, rather than
         // from a single cell, while the table as a whole becomes the list view item.
         E2Alarms      = factory.CreateXRTableAlarmListViewViewItem      (m_e2Alarms);

         AisAlarm      = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
         RaiAlarm      = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_raiAlarmRow);
         LofAlarm      = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lofAlarmRow);
         }

      protected sealed override void OnUnwrapControlsFromViewItems()
         {
         // Nulling the properties drops the view items, so the interface hands out no wrappers
         // around these controls once they are unwrapped.
         E2Alarms      = null;
                       
         AisAlarm      = null;
         RaiAlarm      = null;
         LofAlarm      = null;
         }

      #endregion // "OnWrapControlsInViewItems / OnUnwrapControlsFromViewItems"

      #region "LoadStrings"

      void LoadStrings()
         {
         // The AIS, RAI and LOF label cells replace their designer texts "AIS:", "RAI:" and "LOF:";
         // only the header and the label cells are set here.
         m_secondsLabel  .Text  = LanguageResources.Seconds;

         // Each alarm's label cell gets its formatted alarm name as text.
         m_lofAlarmLabel .Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmLof);
         m_aisAlarmLabel .Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
         m_raiAlarmLabel .Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
         }

      #endregion // "LoadStrings"

      #region "View Implementation"

      /// <summary>
      /// Each alarm property holds the view item built around that alarm's row; it is null before
      /// wrapping and after unwrapping.
      /// </summary>
      public IAlarmErrorAppendageViewItem AisAlarm      { get; private set; }
      public IAlarmErrorAppendageViewItem RaiAlarm      { get; private set; }
      public IAlarmErrorAppendageViewItem LofAlarm      { get; private set; }

      public IAlarmListViewViewItem       E2Alarms      { get; private set; }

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
            this.m_e2Alarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_raiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_e2Alarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            //             
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_e2Alarms});
            this.m_detailBand.HeightF = 94F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.StylePriority.UseFont = false;
            // 
            // m_e2Alarms
            // 
            this.m_e2Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_e2Alarms.Name = "m_e2Alarms";
            this.m_e2Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e2Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_raiAlarmRow,
            this.m_lofAlarmRow});
            this.m_e2Alarms.SizeF = new System.Drawing.SizeF(320F, 84F);
            this.m_e2Alarms.StylePriority.UsePadding = false;
            this.m_e2Alarms.StylePriority.UseTextAlignment = false;
            this.m_e2Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            // 
            // m_aisAlarmRow
            // 
            this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
            this.m_aisAlarmRow.Name = "m_aisAlarmRow";
            this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_aisAlarmRow.StylePriority.UsePadding = false;
            this.m_aisAlarmRow.Weight = 0.7;
            // 
            // m_aisAlarmLabel
            // 
            this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
            this.m_aisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_aisAlarmLabel.Text = "AIS:";
            this.m_aisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_aisAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_aisAlarm
            // 
            this.m_aisAlarm.Name = "m_aisAlarm";
            this.m_aisAlarm.StylePriority.UseTextAlignment = false;
            this.m_aisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_aisAlarm.Weight = 1.6774018713145535;
            // 
            // m_raiAlarmRow
            // 
            this.m_raiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_raiAlarmLabel,
            this.m_raiAlarm});
            this.m_raiAlarmRow.Name = "m_raiAlarmRow";
            this.m_raiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_raiAlarmRow.StylePriority.UsePadding = false;
            this.m_raiAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_raiAlarmLabel
            // 
            this.m_raiAlarmLabel.Name = "m_raiAlarmLabel";
            this.m_raiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_raiAlarmLabel.Text = "RAI:";
            this.m_raiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_raiAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_raiAlarm
            // 
            this.m_raiAlarm.Name = "m_raiAlarm";
            this.m_raiAlarm.StylePriority.UseTextAlignment = false;
            this.m_raiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_raiAlarm.Weight = 1.6774018713145535;
            // 
            // m_lofAlarmRow
            // 
            this.m_lofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lofAlarmLabel,
            this.m_lofAlarm});
            this.m_lofAlarmRow.Name = "m_lofAlarmRow";
            this.m_lofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lofAlarmRow.StylePriority.UsePadding = false;
            this.m_lofAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_lofAlarmLabel
            // 
            this.m_lofAlarmLabel.Name = "m_lofAlarmLabel";
            this.m_lofAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_lofAlarmLabel.Text = "LOF:";
            this.m_lofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_lofAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_lofAlarm
            // 
            this.m_lofAlarm.Name = "m_lofAlarm";
            this.m_lofAlarm.StylePriority.UseTextAlignment = false;
            this.m_lofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.m_lofAlarm.Weight = 1.6774018713145535;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.480060521923677;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds";
            this.m_secondsLabel.Weight = 1.6774018713145535;
            // 
            // DsnPdhE2AlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_e2Alarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

         }
      #endregion

      /// <summary>
      /// Layout worked through: the table is 320 wide and its cells split that width by weight,
      /// 1.48006 to 1.67740, giving about 150 for the label column and 170 for the value column.
      /// The empty header cell uses the label weight, so Seconds sits over the values. The four
      /// rows have equal weight 0.7 within the 84 height, about 21 each, and the band's 94 height
      /// is the table's top offset of 10 plus 84.
      /// </summary>
      private DevExpress.XtraReports.UI.XRTable m_e2Alarms;
      private DevExpress.XtraReports.UI.XRTableRow m_aisAlarmRow;
      private DevExpress.XtraReports.UI.XRTableCell m_aisAlarmLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_aisAlarm;
      private DevExpress.XtraReports.UI.XRTableRow m_raiAlarmRow;
      private DevExpress.XtraReports.UI.XRTableCell m_raiAlarmLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_raiAlarm;
      private DevExpress.XtraReports.UI.XRTableRow m_lofAlarmRow;
      private DevExpress.XtraReports.UI.XRTableCell m_lofAlarmLabel;
      private DevExpress.XtraReports.UI.XRTableCell m_lofAlarm;
      /// <summary>
      /// Header row; its first cell stays empty and only its second cell gets localized text.
      /// </summary>
      private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
      private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
      private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
      #endregion // "Component Designer Generated Code"
      }
   }
