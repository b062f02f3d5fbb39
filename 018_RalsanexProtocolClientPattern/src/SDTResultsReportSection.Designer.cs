using System.Drawing;
using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
  public partial class SDTResultsReportSection
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designed Code
    
    private void InitializeComponent()
    {
      m_sdtResultsTable = new XRTable();
      m_sdtVerdictRow = new XRTableRow();
      m_sdtverdictLabel = new XRTableCell();
      m_sdtVerdict = new XRTableCell();
      m_longestRow = new XRTableRow();
      m_longestSdtLabel = new XRTableCell();
      m_longestSDT = new XRTableCell();
      m_shortestRow = new XRTableRow();
      m_shortestSdtLabel = new XRTableCell();
      m_shortestSDT = new XRTableCell();
      m_lastRow = new XRTableRow();
      m_lastSdtLabel = new XRTableCell();
      m_lastSDT = new XRTableCell();
      m_averageRow = new XRTableRow();
      m_averageSdtLabel = new XRTableCell();
      m_averageSDT = new XRTableCell();
      m_totalRow = new XRTableRow();
      m_totalSdtLabel = new XRTableCell();
      m_totalSDT = new XRTableCell();
      m_sdtCountRow = new XRTableRow();
      m_sdCountLabel = new XRTableCell();
      m_serviceDisruptionCount = new XRTableCell();
      m_sdtDisabledRow = new XRTableRow();
      m_sdtDisabledCell = new XRTableCell();
      
      ((System.ComponentModel.ISupportInitialize)(m_sdtResultsTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

      // 
      // m_detailBand
      // 
      m_detailBand.Controls.AddRange(new XRControl[] { m_sdtResultsTable });
      
      m_detailBand.HeightF = 168.3334F;
      // 
      // m_sdtResultsTable
      // 
      m_sdtResultsTable.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
      m_sdtResultsTable.Name = "m_sdtResultsTable";
      m_sdtResultsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_sdtResultsTable.Rows.AddRange(new XRTableRow[] { 
                                                         m_sdtVerdictRow,
                                                         m_longestRow,
                                                         m_shortestRow,
                                                         m_lastRow,
                                                         m_averageRow,
                                                         m_totalRow,
                                                         m_sdtCountRow,
                                                         m_sdtDisabledRow});
      
      m_sdtResultsTable.SizeF = new SizeF(430.0417F, 158.3334F);
      m_sdtResultsTable.StylePriority.UsePadding = false;
      m_sdtResultsTable.StylePriority.UseTextAlignment = false;
      m_sdtResultsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // m_sdtVerdictRow
      // 
      m_sdtVerdictRow.Cells.AddRange(new XRTableCell[] { m_sdtverdictLabel, m_sdtVerdict });
      m_sdtVerdictRow.Name = "m_sdtVerdictRow";
      m_sdtVerdictRow.Weight = 1D;
      // 
      // m_sdtverdictLabel
      // 
      m_sdtverdictLabel.Name = "m_sdtverdictLabel";
      m_sdtverdictLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_sdtverdictLabel.StylePriority.UsePadding = false;
      m_sdtverdictLabel.Text = "SDT Pass/Fail Verdict:";
      m_sdtverdictLabel.Weight = 1.0752415359973059D;
      // 
      // m_sdtVerdict
      // 
      m_sdtVerdict.Name = "m_sdtVerdict";
      m_sdtVerdict.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_sdtVerdict.StylePriority.UsePadding = false;
      m_sdtVerdict.Weight = 1.4948375483174844D;
      // 
      // m_longestRow
      // 
      m_longestRow.Cells.AddRange(new XRTableCell[] { m_longestSdtLabel, m_longestSDT });
      m_longestRow.Name = "m_longestRow";
      m_longestRow.Weight = 1D;
      // 
      // m_longestSdtLabel
      // 
      m_longestSdtLabel.Name = "m_longestSdtLabel";
      m_longestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_longestSdtLabel.StylePriority.UsePadding = false;
      m_longestSdtLabel.Text = "Longest SDT (ms):";
      m_longestSdtLabel.Weight = 1.0752415421282024D;
      // 
      // m_longestSDT
      // 
      m_longestSDT.Name = "m_longestSDT";
      m_longestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_longestSDT.StylePriority.UsePadding = false;
      m_longestSDT.Weight = 1.4948373956546885D;
      // 
      // m_shortestRow
      // 
      m_shortestRow.Cells.AddRange(new XRTableCell[] { m_shortestSdtLabel, m_shortestSDT });
      m_shortestRow.Name = "m_shortestRow";
      m_shortestRow.Weight = 1D;
      // 
      // m_shortestSdtLabel
      // 
      m_shortestSdtLabel.Name = "m_shortestSdtLabel";
      m_shortestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_shortestSdtLabel.StylePriority.UsePadding = false;
      m_shortestSdtLabel.Text = "Shortest SDT (ms):";
      m_shortestSdtLabel.Weight = 1.0752415421282024D;
      // 
      // m_shortestSDT
      // 
      m_shortestSDT.Name = "m_shortestSDT";
      m_shortestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_shortestSDT.StylePriority.UsePadding = false;
      m_shortestSDT.Weight = 1.4948373956546885D;
      // 
      // m_lastRow
      // 
      m_lastRow.Cells.AddRange(new XRTableCell[] { m_lastSdtLabel, m_lastSDT });
      m_lastRow.Name = "m_lastRow";
      m_lastRow.Weight = 1D;
      // 
      // m_lastSdtLabel
      // 
      m_lastSdtLabel.Name = "m_lastSdtLabel";
      m_lastSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_lastSdtLabel.StylePriority.UsePadding = false;
      m_lastSdtLabel.Text = "Last SDT (ms):";
      m_lastSdtLabel.Weight = 1.0752415421282024D;
      // 
      // m_lastSDT
      // 
      m_lastSDT.Name = "m_lastSDT";
      m_lastSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_lastSDT.StylePriority.UsePadding = false;
      m_lastSDT.Weight = 1.4948373956546885D;
      // 
      // m_averageRow
      // 
      m_averageRow.Cells.AddRange(new XRTableCell[] { m_averageSdtLabel, m_averageSDT });
      m_averageRow.Name = "m_averageRow";
      m_averageRow.Weight = 1D;
      // 
      // m_averageSdtLabel
      // 
      m_averageSdtLabel.Name = "m_averageSdtLabel";
      m_averageSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_averageSdtLabel.StylePriority.UsePadding = false;
      m_averageSdtLabel.Text = "Average SDT (ms):";
      m_averageSdtLabel.Weight = 1.075241724511881D;
      // 
      // m_averageSDT
      // 
      m_averageSDT.Name = "m_averageSDT";
      m_averageSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_averageSDT.StylePriority.UsePadding = false;
      m_averageSDT.Weight = 1.49483721327101D;
      // 
      // m_totalRow
      // 
      m_totalRow.Cells.AddRange(new XRTableCell[] { m_totalSdtLabel, m_totalSDT });
      m_totalRow.Name = "m_totalRow";
      m_totalRow.Weight = 1D;
      // 
      // m_totalSdtLabel
      // 
      m_totalSdtLabel.Name = "m_totalSdtLabel";
      m_totalSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_totalSdtLabel.StylePriority.UsePadding = false;
      m_totalSdtLabel.Text = "Total SDT (s):";
      m_totalSdtLabel.Weight = 1.075241724511881D;
      // 
      // m_totalSDT
      // 
      m_totalSDT.Name = "m_totalSDT";
      m_totalSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_totalSDT.StylePriority.UsePadding = false;
      m_totalSDT.Weight = 1.49483721327101D;
      // 
      // m_sdtCountRow
      // 
      m_sdtCountRow.Cells.AddRange(new XRTableCell[] { m_sdCountLabel, m_serviceDisruptionCount });
      m_sdtCountRow.Name = "m_sdtCountRow";
      m_sdtCountRow.Weight = 1D;
      // 
      // m_sdCountLabel
      // 
      m_sdCountLabel.Name = "m_sdCountLabel";
      m_sdCountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_sdCountLabel.StylePriority.UsePadding = false;
      m_sdCountLabel.Text = "Service Disruption Count:";
      m_sdCountLabel.Weight = 1.075241724511881D;
      // 
      // m_serviceDisruptionCount
      // 
      m_serviceDisruptionCount.Name = "m_serviceDisruptionCount";
      m_serviceDisruptionCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      m_serviceDisruptionCount.StylePriority.UsePadding = false;
      m_serviceDisruptionCount.Weight = 1.49483721327101D;
      //
      // m_sdtDisabledRow
      //
      m_sdtDisabledRow.Cells.AddRange(new XRTableCell[] { m_sdtDisabledCell });
      m_sdtDisabledRow.Name = "m_sdtDisabledRow";
      m_sdtDisabledRow.Weight = 1D;
      //
      // m_sdtDisabledCell
      //
      m_sdtDisabledCell.Name = "m_sdtDisabledCell";
      m_sdtDisabledCell.Text = "Service Disruption Monitoring Disabled";
      m_sdtDisabledCell.Weight = 2.5700789377828911D;
      //
      //SDTResultsReportSection
      //
      Bands.AddRange(new Band[] { m_detailBand });

      Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(m_sdtResultsTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
    #endregion

    #region Private Members
    private System.ComponentModel.IContainer components = null;
    private XRTable m_sdtResultsTable;
    private XRTableRow m_sdtVerdictRow;
    private XRTableCell m_sdtverdictLabel;
    private XRTableCell m_sdtVerdict;
    private XRTableRow m_longestRow;
    private XRTableCell m_longestSdtLabel;
    private XRTableCell m_longestSDT;
    private XRTableRow m_shortestRow;
    private XRTableCell m_shortestSdtLabel;
    private XRTableCell m_shortestSDT;
    private XRTableRow m_lastRow;
    private XRTableCell m_lastSdtLabel;
    private XRTableCell m_lastSDT;
    private XRTableRow m_averageRow;
    private XRTableCell m_averageSdtLabel;
    private XRTableCell m_averageSDT;
    private XRTableRow m_totalRow;
    private XRTableCell m_totalSdtLabel;
    private XRTableCell m_totalSDT;
    private XRTableRow m_sdtCountRow;
    private XRTableCell m_sdCountLabel;
    private XRTableCell m_serviceDisruptionCount;
    private XRTableRow m_sdtDisabledRow;
    private XRTableCell m_sdtDisabledCell;
    #endregion
  }
}
