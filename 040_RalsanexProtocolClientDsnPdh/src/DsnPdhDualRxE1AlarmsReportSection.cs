/*
 * Builds a printable DevExpress report section that lays out E1 alarm tables for two ports, P1 and
 * P2. Each table has eight rows: a port title row, a header row with a "Seconds" caption over the
 * value column, then LOF, AIS, RAI, TS16 AIS, RAI MF and LOMF alarm rows. The constructor builds
 * the layout and then replaces the designer's placeholder texts with localized strings.
 * OnWrapControlsInViewItems hands each table and each alarm row to a factory and exposes the
 * resulting view items through the interface properties. OnUnwrapControlsFromViewItems sets those
 * properties back to null, and they are also null before the first wrap.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public class DsnPdhDualRxE1AlarmsReportSection : ApplicationReportSection, 
                                                   IDsnPdhDualRxE1AlarmsReportView
  {
    #region Constructor
    /// <summary>
    /// InitializeComponent must run before LoadStrings, because LoadStrings writes Text on cells
    /// that only exist after InitializeComponent has created them. Swapping the two calls would
    /// throw a NullReferenceException.
    /// </summary>
    public DsnPdhDualRxE1AlarmsReportSection() 
    { 
      InitializeComponent();
      LoadStrings();
    }
    #endregion Constructor

    #region ApplicationReportSection implementation
    /// <summary>
    /// Each port gets one list-view item for its whole table and one appendage item per alarm row.
    /// The factory receives rows, not the value cells, so it works at row level. The order of
    /// assignments here differs from the table's row order, which is harmless because every
    /// property is set from its own row.
    /// </summary>
    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
    {
      P1E1Alarms = factory.CreateXRTableAlarmListViewViewItem(m_p1E1Alarms);
      P1LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1LofAlarmRow);      
      P1AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1AisAlarmRow);
      P1RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1RaiAlarmRow);
      P1Ts16AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1TsaisAlarmRow);
      P1RaiMfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1RaiMfAlarmRow);
      P1LomfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1LomfAlarmRow);

      P2E1Alarms = factory.CreateXRTableAlarmListViewViewItem(m_p2E1Alarms);
      P2LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2LofAlarmRow);      
      P2AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2AisAlarmRow);
      P2RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2RaiAlarmRow);
      P2Ts16AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2TsaisAlarmRow);
      P2RaiMfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2RaiMfAlarmRow);
      P2LomfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2LomfAlarmRow);      
    }

    /// <summary>
    /// Only the view-item references are dropped here. The designer controls stay in their fields
    /// and are not disposed by this method.
    /// </summary>
    protected sealed override void OnUnwrapControlsFromViewItems()
    {
      P1E1Alarms = null;
      P1LofAlarm = null;
      P1AisAlarm = null;
      P1RaiAlarm = null;
      P1Ts16AisAlarm = null;
      P1RaiMfAlarm = null;
      P1LomfAlarm = null;

      P2E1Alarms = null;
      P2LofAlarm = null;
      P2AisAlarm = null;
      P2RaiAlarm = null;
      P2Ts16AisAlarm = null;
      P2RaiMfAlarm = null;
      P2LomfAlarm = null;
    }    
    #endregion ApplicationReportSection implementation

    #region Local Member Methods
    /// <summary>
    /// Overwrites the literal designer texts ("P1", "Seconds", "LOF:" and the like) at runtime.
    /// Port titles come from the Connectors resource class, and the remaining strings come from
    /// this assembly's LanguageResources. Every alarm caption is passed through
    /// OneObjectLabelStringFormat, so all twelve alarm labels share one format.
    /// </summary>
    private void LoadStrings()
    {
      m_lblP1.Text = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.PortPosition_Port1;
      m_p1SecondsLabel.Text = LanguageResources.Seconds;
      m_p1LofAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmLof);
      m_p1AisAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmAis);
      m_p1RaiAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmRai);
      m_p1LomfAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmLosMf);
      m_p1TsAisAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmTs16Ais);
      m_p1RaiMfAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmRaiMf);

      m_lblP2.Text = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.PortPosition_Port2;
      m_p2SecondsLabel.Text = LanguageResources.Seconds;
      m_p2LofAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmLof);
      m_p2AisAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmAis);
      m_p2RaiAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AlarmRai);
      m_p2LomfAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmLosMf);
      m_p2TsAisAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmTs16Ais);
      m_p2RaiMfAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.E1AlarmRaiMf);
    }
    #endregion Local Member Methods

    #region IDsnPdhDualRxE1AlarmsReportView Members
    /// <summary>
    /// The private setters mean that only the wrap and unwrap overrides assign these properties.
    /// Any read outside that window returns null.
    /// </summary>
    public IAlarmErrorAppendageViewItem P1LofAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P1AisAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P1RaiAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P1LomfAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P1Ts16AisAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P1RaiMfAlarm { get; private set; }
    public IAlarmListViewViewItem P1E1Alarms { get; private set; }

    public IAlarmErrorAppendageViewItem P2LofAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P2AisAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P2RaiAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P2LomfAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P2Ts16AisAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem P2RaiMfAlarm { get; private set; }
    public IAlarmListViewViewItem P2E1Alarms { get; private set; }
    #endregion IDsnPdhDualRxE1AlarmsReportView Members
    
    #region Member Objects
    #region Dispose Member
    /// <summary>
    /// The container is disposed only on an explicit dispose with a non-null container.
    /// base.Dispose runs in every case.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion Dispose Member

    #region Designer generated code
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Both tables sit in the inherited m_detailBand at an x position of about 10, and each is 320
    /// by 168. P1 starts at y 10 and ends at y 178. P2 starts at y 189.4166, so its bottom is
    /// 189.4166 + 168 = 357.4166, which is the band height. Every row has a weight of 0.7, so the
    /// 168 height is split evenly over the 8 rows, giving 21 each. The two-cell rows use weights
    /// 1.48006 and 1.67740, which sum to 3.15746, the weight of the single title cell, so the title
    /// spans the full width. The label column gets 320 × 1.48006 / 3.15746 ≈ 150, and the value
    /// column gets the remaining 170. BeginInit and EndInit bracket the setup so the tables settle
    /// only after every property is set.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_p1E1Alarms = new DevExpress.XtraReports.UI.XRTable();
        this.m_p1LofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1LofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1LofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1AisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1AisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1AisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1RaiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1RaiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1RaiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1TsaisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1TsAisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1TsAisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1RaiMfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1RaiMfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1RaiMffAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1LomfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p1LomfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p1LomfAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2E1Alarms = new DevExpress.XtraReports.UI.XRTable();
        this.m_p2LofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2LofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2LofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2AisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2AisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2AisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2RaiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2RaiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2RaiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2TsaisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2TsAisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2TsAisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2RaiMfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2RaiMfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2RaiMffAlarm = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2LomfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.m_p2LomfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
        this.m_p2LomfAlarm = new DevExpress.XtraReports.UI.XRTableCell();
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
        ((System.ComponentModel.ISupportInitialize)(this.m_p1E1Alarms)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_p2E1Alarms)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        // 
        // m_detailBand
        // 
        this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2E1Alarms,
            this.m_p1E1Alarms});
        this.m_detailBand.HeightF = 357.4166F;
        // 
        // m_p1E1Alarms
        // 
        this.m_p1E1Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
        this.m_p1E1Alarms.Name = "m_p1E1Alarms";
        this.m_p1E1Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1E1Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1LofAlarmRow,
            this.m_p1AisAlarmRow,
            this.m_p1RaiAlarmRow,
            this.m_p1TsaisAlarmRow,
            this.m_p1RaiMfAlarmRow,
            this.m_p1LomfAlarmRow});
        this.m_p1E1Alarms.SizeF = new System.Drawing.SizeF(320F, 168F);
        this.m_p1E1Alarms.StylePriority.UsePadding = false;
        this.m_p1E1Alarms.StylePriority.UseTextAlignment = false;
        this.m_p1E1Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // m_p1LofAlarmRow
        // 
        this.m_p1LofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LofAlarmLabel,
            this.m_p1LofAlarm});
        this.m_p1LofAlarmRow.Name = "m_p1LofAlarmRow";
        this.m_p1LofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1LofAlarmRow.StylePriority.UsePadding = false;
        this.m_p1LofAlarmRow.Weight = 0.7;
        // 
        // m_p1LofAlarmLabel
        // 
        this.m_p1LofAlarmLabel.Name = "m_p1LofAlarmLabel";
        this.m_p1LofAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p1LofAlarmLabel.Text = "LOF:";
        this.m_p1LofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1LofAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1LofAlarm
        // 
        this.m_p1LofAlarm.Name = "m_p1LofAlarm";
        this.m_p1LofAlarm.StylePriority.UseTextAlignment = false;
        this.m_p1LofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1LofAlarm.Weight = 1.6774018713145535;
        // 
        // m_p1AisAlarmRow
        // 
        this.m_p1AisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1AisAlarmLabel,
            this.m_p1AisAlarm});
        this.m_p1AisAlarmRow.Name = "m_p1AisAlarmRow";
        this.m_p1AisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1AisAlarmRow.StylePriority.UsePadding = false;
        this.m_p1AisAlarmRow.Weight = 0.7000000000000001;
        // 
        // m_p1AisAlarmLabel
        // 
        this.m_p1AisAlarmLabel.Name = "m_p1AisAlarmLabel";
        this.m_p1AisAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p1AisAlarmLabel.Text = "AIS:";
        this.m_p1AisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1AisAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1AisAlarm
        // 
        this.m_p1AisAlarm.Name = "m_p1AisAlarm";
        this.m_p1AisAlarm.StylePriority.UseTextAlignment = false;
        this.m_p1AisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1AisAlarm.Weight = 1.6774018713145535;
        // 
        // m_p1RaiAlarmRow
        // 
        this.m_p1RaiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1RaiAlarmLabel,
            this.m_p1RaiAlarm});
        this.m_p1RaiAlarmRow.Name = "m_p1RaiAlarmRow";
        this.m_p1RaiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1RaiAlarmRow.StylePriority.UsePadding = false;
        this.m_p1RaiAlarmRow.Weight = 0.7000000000000001;
        // 
        // m_p1RaiAlarmLabel
        // 
        this.m_p1RaiAlarmLabel.Name = "m_p1RaiAlarmLabel";
        this.m_p1RaiAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p1RaiAlarmLabel.Text = "RAI:";
        this.m_p1RaiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1RaiAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1RaiAlarm
        // 
        this.m_p1RaiAlarm.Name = "m_p1RaiAlarm";
        this.m_p1RaiAlarm.StylePriority.UseTextAlignment = false;
        this.m_p1RaiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1RaiAlarm.Weight = 1.6774018713145535;
        // 
        // m_p1TsaisAlarmRow
        // 
        this.m_p1TsaisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1TsAisAlarmLabel,
            this.m_p1TsAisAlarm});
        this.m_p1TsaisAlarmRow.Name = "m_p1TsaisAlarmRow";
        this.m_p1TsaisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1TsaisAlarmRow.StylePriority.UsePadding = false;
        this.m_p1TsaisAlarmRow.Weight = 0.7;
        // 
        // m_p1TsAisAlarmLabel
        // 
        this.m_p1TsAisAlarmLabel.Name = "m_p1TsAisAlarmLabel";
        this.m_p1TsAisAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p1TsAisAlarmLabel.Text = "TS16 AIS:";
        this.m_p1TsAisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1TsAisAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1TsAisAlarm
        // 
        this.m_p1TsAisAlarm.Name = "m_p1TsAisAlarm";
        this.m_p1TsAisAlarm.StylePriority.UseTextAlignment = false;
        this.m_p1TsAisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p1TsAisAlarm.Weight = 1.6774018713145535;
        // 
        // m_p1RaiMfAlarmRow
        // 
        this.m_p1RaiMfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1RaiMfAlarmLabel,
            this.m_p1RaiMffAlarm});
        this.m_p1RaiMfAlarmRow.Name = "m_p1RaiMfAlarmRow";
        this.m_p1RaiMfAlarmRow.Weight = 0.7;
        // 
        // m_p1RaiMfAlarmLabel
        // 
        this.m_p1RaiMfAlarmLabel.Name = "m_p1RaiMfAlarmLabel";
        this.m_p1RaiMfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1RaiMfAlarmLabel.StylePriority.UsePadding = false;
        this.m_p1RaiMfAlarmLabel.Text = "RAI MF:";
        this.m_p1RaiMfAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1RaiMffAlarm
        // 
        this.m_p1RaiMffAlarm.Name = "m_p1RaiMffAlarm";
        this.m_p1RaiMffAlarm.Weight = 1.6774018713145535;
        // 
        // m_p1LomfAlarmRow
        // 
        this.m_p1LomfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LomfAlarmLabel,
            this.m_p1LomfAlarm});
        this.m_p1LomfAlarmRow.Name = "m_p1LomfAlarmRow";
        this.m_p1LomfAlarmRow.Weight = 0.7;
        // 
        // m_p1LomfAlarmLabel
        // 
        this.m_p1LomfAlarmLabel.Name = "m_p1LomfAlarmLabel";
        this.m_p1LomfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p1LomfAlarmLabel.StylePriority.UsePadding = false;
        this.m_p1LomfAlarmLabel.Text = "LOMF:";
        this.m_p1LomfAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p1LomfAlarm
        // 
        this.m_p1LomfAlarm.Name = "m_p1LomfAlarm";
        this.m_p1LomfAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2E1Alarms
        // 
        this.m_p2E1Alarms.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 189.4166F);
        this.m_p2E1Alarms.Name = "m_p2E1Alarms";
        this.m_p2E1Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2E1Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2LofAlarmRow,
            this.m_p2AisAlarmRow,
            this.m_p2RaiAlarmRow,
            this.m_p2TsaisAlarmRow,
            this.m_p2RaiMfAlarmRow,
            this.m_p2LomfAlarmRow});
        this.m_p2E1Alarms.SizeF = new System.Drawing.SizeF(320F, 168F);
        this.m_p2E1Alarms.StylePriority.UsePadding = false;
        this.m_p2E1Alarms.StylePriority.UseTextAlignment = false;
        this.m_p2E1Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // m_p2LofAlarmRow
        // 
        this.m_p2LofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2LofAlarmLabel,
            this.m_p2LofAlarm});
        this.m_p2LofAlarmRow.Name = "m_p2LofAlarmRow";
        this.m_p2LofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2LofAlarmRow.StylePriority.UsePadding = false;
        this.m_p2LofAlarmRow.Weight = 0.7;
        // 
        // m_p2LofAlarmLabel
        // 
        this.m_p2LofAlarmLabel.Name = "m_p2LofAlarmLabel";
        this.m_p2LofAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p2LofAlarmLabel.Text = "LOF:";
        this.m_p2LofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2LofAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2LofAlarm
        // 
        this.m_p2LofAlarm.Name = "m_p2LofAlarm";
        this.m_p2LofAlarm.StylePriority.UseTextAlignment = false;
        this.m_p2LofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2LofAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2AisAlarmRow
        // 
        this.m_p2AisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2AisAlarmLabel,
            this.m_p2AisAlarm});
        this.m_p2AisAlarmRow.Name = "m_p2AisAlarmRow";
        this.m_p2AisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2AisAlarmRow.StylePriority.UsePadding = false;
        this.m_p2AisAlarmRow.Weight = 0.7000000000000001;
        // 
        // m_p2AisAlarmLabel
        // 
        this.m_p2AisAlarmLabel.Name = "m_p2AisAlarmLabel";
        this.m_p2AisAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p2AisAlarmLabel.Text = "AIS:";
        this.m_p2AisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2AisAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2AisAlarm
        // 
        this.m_p2AisAlarm.Name = "m_p2AisAlarm";
        this.m_p2AisAlarm.StylePriority.UseTextAlignment = false;
        this.m_p2AisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2AisAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2RaiAlarmRow
        // 
        this.m_p2RaiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2RaiAlarmLabel,
            this.m_p2RaiAlarm});
        this.m_p2RaiAlarmRow.Name = "m_p2RaiAlarmRow";
        this.m_p2RaiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2RaiAlarmRow.StylePriority.UsePadding = false;
        this.m_p2RaiAlarmRow.Weight = 0.7000000000000001;
        // 
        // m_p2RaiAlarmLabel
        // 
        this.m_p2RaiAlarmLabel.Name = "m_p2RaiAlarmLabel";
        this.m_p2RaiAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p2RaiAlarmLabel.Text = "RAI:";
        this.m_p2RaiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2RaiAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2RaiAlarm
        // 
        this.m_p2RaiAlarm.Name = "m_p2RaiAlarm";
        this.m_p2RaiAlarm.StylePriority.UseTextAlignment = false;
        this.m_p2RaiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2RaiAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2TsaisAlarmRow
        // 
        this.m_p2TsaisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2TsAisAlarmLabel,
            this.m_p2TsAisAlarm});
        this.m_p2TsaisAlarmRow.Name = "m_p2TsaisAlarmRow";
        this.m_p2TsaisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2TsaisAlarmRow.StylePriority.UsePadding = false;
        this.m_p2TsaisAlarmRow.Weight = 0.7;
        // 
        // m_p2TsAisAlarmLabel
        // 
        this.m_p2TsAisAlarmLabel.Name = "m_p2TsAisAlarmLabel";
        this.m_p2TsAisAlarmLabel.StylePriority.UseTextAlignment = false;
        this.m_p2TsAisAlarmLabel.Text = "TS16 AIS:";
        this.m_p2TsAisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2TsAisAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2TsAisAlarm
        // 
        this.m_p2TsAisAlarm.Name = "m_p2TsAisAlarm";
        this.m_p2TsAisAlarm.StylePriority.UseTextAlignment = false;
        this.m_p2TsAisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.m_p2TsAisAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2RaiMfAlarmRow
        // 
        this.m_p2RaiMfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2RaiMfAlarmLabel,
            this.m_p2RaiMffAlarm});
        this.m_p2RaiMfAlarmRow.Name = "m_p2RaiMfAlarmRow";
        this.m_p2RaiMfAlarmRow.Weight = 0.7;
        // 
        // m_p2RaiMfAlarmLabel
        // 
        this.m_p2RaiMfAlarmLabel.Name = "m_p2RaiMfAlarmLabel";
        this.m_p2RaiMfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2RaiMfAlarmLabel.StylePriority.UsePadding = false;
        this.m_p2RaiMfAlarmLabel.Text = "RAI MF:";
        this.m_p2RaiMfAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2RaiMffAlarm
        // 
        this.m_p2RaiMffAlarm.Name = "m_p2RaiMffAlarm";
        this.m_p2RaiMffAlarm.Weight = 1.6774018713145535;
        // 
        // m_p2LomfAlarmRow
        // 
        this.m_p2LomfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2LomfAlarmLabel,
            this.m_p2LomfAlarm});
        this.m_p2LomfAlarmRow.Name = "m_p2LomfAlarmRow";
        this.m_p2LomfAlarmRow.Weight = 0.7;
        // 
        // m_p2LomfAlarmLabel
        // 
        this.m_p2LomfAlarmLabel.Name = "m_p2LomfAlarmLabel";
        this.m_p2LomfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.m_p2LomfAlarmLabel.StylePriority.UsePadding = false;
        this.m_p2LomfAlarmLabel.Text = "LOMF:";
        this.m_p2LomfAlarmLabel.Weight = 1.480060521923677;
        // 
        // m_p2LomfAlarm
        // 
        this.m_p2LomfAlarm.Name = "m_p2LomfAlarm";
        this.m_p2LomfAlarm.Weight = 1.6774018713145535;
        // 
        // xrTableRow1
        // 
        this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel});
        this.xrTableRow1.Name = "xrTableRow1";
        this.xrTableRow1.Weight = 0.7;
        // 
        // xrTableCell1
        // 
        this.xrTableCell1.Name = "xrTableCell1";
        this.xrTableCell1.Weight = 1.480060521923677;
        // 
        // m_p1SecondsLabel
        // 
        this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
        this.m_p1SecondsLabel.Text = "Seconds";
        this.m_p1SecondsLabel.Weight = 1.6774018713145535;
        // 
        // xrTableRow2
        // 
        this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
        this.xrTableRow2.Name = "xrTableRow2";
        this.xrTableRow2.Weight = 0.7;
        // 
        // m_lblP1
        // 
        this.m_lblP1.Name = "m_lblP1";
        this.m_lblP1.Text = "P1";
        this.m_lblP1.Weight = 3.1574623932382306;
        // 
        // xrTableRow3
        // 
        this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel});
        this.xrTableRow3.Name = "xrTableRow3";
        this.xrTableRow3.Weight = 0.7;
        // 
        // xrTableCell2
        // 
        this.xrTableCell2.Name = "xrTableCell2";
        this.xrTableCell2.Weight = 1.480060521923677;
        // 
        // m_p2SecondsLabel
        // 
        this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
        this.m_p2SecondsLabel.Text = "Seconds";
        this.m_p2SecondsLabel.Weight = 1.6774018713145535;
        // 
        // xrTableRow4
        // 
        this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
        this.xrTableRow4.Name = "xrTableRow4";
        this.xrTableRow4.Weight = 0.7;
        // 
        // m_lblP2
        // 
        this.m_lblP2.Name = "m_lblP2";
        this.m_lblP2.Text = "P2";
        this.m_lblP2.Weight = 3.1574623932382306;
        // 
        // DsnPdhDualRxE1AlarmsReportSection
        // 
        this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
        this.Version = "10.2";
        ((System.ComponentModel.ISupportInitialize)(this.m_p1E1Alarms)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_p2E1Alarms)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }
    #endregion Designer generated code    
    /// <summary>
    /// Value cells such as m_p1LofAlarm and m_p1RaiMffAlarm are referenced only inside
    /// InitializeComponent. They reach the view items indirectly, through the rows passed to the
    /// factory.
    /// </summary>
    private DevExpress.XtraReports.UI.XRTable m_p1E1Alarms;
    private DevExpress.XtraReports.UI.XRTableRow m_p1LofAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1LofAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1LofAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p1AisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1AisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1AisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p1RaiAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1RaiAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1RaiAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p1TsaisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1TsAisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1TsAisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p1RaiMfAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1RaiMfAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1RaiMffAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p1LomfAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p1LomfAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p1LomfAlarm;
    private DevExpress.XtraReports.UI.XRTable m_p2E1Alarms;
    private DevExpress.XtraReports.UI.XRTableRow m_p2LofAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2LofAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2LofAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p2AisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2AisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2AisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p2RaiAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2RaiAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2RaiAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p2TsaisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2TsAisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2TsAisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p2RaiMfAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2RaiMfAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2RaiMffAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_p2LomfAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_p2LomfAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_p2LomfAlarm;
    /// <summary>
    /// xrTableRow1 and xrTableRow3 are header rows. Their empty first cell fills the label column,
    /// so the "Seconds" caption lines up over the values. xrTableRow2 and xrTableRow4 hold the port
    /// titles in a single full-width cell.
    /// </summary>
    private XRTableRow xrTableRow1;
    private XRTableCell xrTableCell1;
    private XRTableCell m_p1SecondsLabel;
    private XRTableRow xrTableRow2;
    private XRTableCell m_lblP1;
    private XRTableRow xrTableRow3;
    private XRTableCell xrTableCell2;
    private XRTableCell m_p2SecondsLabel;
    private XRTableRow xrTableRow4;
    private XRTableCell m_lblP2;
    #endregion Member Objects
  }
}
