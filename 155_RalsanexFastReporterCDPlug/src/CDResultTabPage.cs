/*
 * Shows chromatic-dispersion measurement results as a read-only grid tab and shades dispersion
 * cells by their pass/fail verdict. UpdateTabPage hands the result table collection to
 * InitTabPage. InitTabPage rebuilds the grid columns from the table's columns, styles the grid,
 * and fills it either through CdPmdFileProcessing or by binding the table's default view. It then
 * attaches a wavelength context menu and switches the grid to owner drawing. From then on,
 * painting runs through GrdCDResultData_OwnerDrawCell, which looks up the first selected
 * measurement's dispersion threshold, picks a verdict per cell and delegates to one of four
 * fill-and-text routines. The grid, the current result table and the menu items sit in static
 * fields, so the static helpers and every instance share the grid built by the most recent
 * constructor call.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.CDPlug
{
  internal sealed class CDResultTabPage : TabPage, ITabPage
  {
    /// <summary>
    /// Static: created in InitializeComponent and used by every static method; BuildContextMenu and
    /// SetProcessedDataSource return without effect while it is null.
    /// </summary>
    private static ExtendedGrid grdCDResultData;
    private readonly IContainer components;
    /// <summary>
    /// The table last shown; set by InitTabPage and SetProcessedDataSource and read by
    /// GetSignificantDigit.
    /// </summary>
    private static ResultDataTable resultDataTable;
    private ContextMenuStrip cdStepContextMenuStrip;
    private static ToolStripMenuItem toolStripMenuItemAcquisition;
    private static ToolStripMenuItem toolStripMenuItem1Nm;
    private static ToolStripMenuItem toolStripMenuItem50GHz;
    private static ToolStripMenuItem toolStripMenuItem200GHz;
    private static ToolStripMenuItem toolStripMenuItem100GHz;

    /// <summary>
    /// Starts true and is cleared only after the list overload of UpdateTabPage receives at least
    /// one measurement.
    /// </summary>
    public bool IsUpdateRequired { get; set; } = true;

    public CDResultTabPage()
    {
      this.InitializeComponent();
      // The DPI settings are read after InitializeComponent has added the grid to the page.
      new DpiSettings().GetControlSettings((Control) this);
    }

    /// <summary>
    /// Rebuilds the grid from scratch on each update, clearing the data source and all columns
    /// first so no columns from a previous table remain. The collection must hold an entry keyed
    /// "ResultDataTable", and GetSelectedMeasurements must return at least one measurement, since
    /// index 0 is read without a check.
    /// </summary>
    private static void InitTabPage(ResultDataTableCollection measurementResultData)
    {
      CDResultTabPage.grdCDResultData.DataSource = (object) null;
      CDResultTabPage.grdCDResultData.Cols.Count = 0;
      CDResultTabPage.resultDataTable = (ResultDataTable) measurementResultData["ResultDataTable"];
      List<IMeasurement> selectedMeasurements = CdPmdFileProcessing.GetSelectedMeasurements();
      ThresholdItemCollection dispersionThresholdInfo = new ThresholdItemCollection();
      // The dispersion threshold is added only when the measurement has thresholds; an empty
      // collection later yields Verdict.Unknown for every cell.
      if (selectedMeasurements[0].MeasurementThresholds.Count > 0)
        dispersionThresholdInfo.Add(selectedMeasurements[0].MeasurementThresholds[Resource.DispersionThresholdName]);
      // ApplyStyle runs after the columns exist, so its AutoSizeRows call works on the new
      // captions.
      CDResultTabPage.InitializeCDResultTable(CDResultTabPage.resultDataTable);
      CDResultTabPage.ApplyStyle();
      // Measurements read through a CDMeasure reader are filled by CdPmdFileProcessing using the
      // configured table wavelength and the threshold gathered above; any other reader has the
      // table's default view bound directly.
      if (selectedMeasurements[0].MeasurementReaderObject is CDMeasure)
        CdPmdFileProcessing.BuildCDResultTable((CDMeasure) selectedMeasurements[0].MeasurementReaderObject, CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength, dispersionThresholdInfo);
      else
        CDResultTabPage.SetProcessedDataSource(measurementResultData);
      CDResultTabPage.BuildContextMenu();
      CDResultTabPage.grdCDResultData.AutoResize = false;
      // Widths are assigned again once the data is in place, with AutoResize off, so each column
      // ends at the width GetColumnWidth picks for its name.
      for (int index = 0; index < CDResultTabPage.grdCDResultData.Cols.Count; ++index)
        CDResultTabPage.grdCDResultData.Cols[index].Width = CDResultTabPage.GetColumnWidth(CDResultTabPage.grdCDResultData.Cols[index].Name);
      // Owner drawing is switched on last; from here on every cell paint goes through
      // GrdCDResultData_OwnerDrawCell.
      CDResultTabPage.grdCDResultData.DrawMode = DrawModeEnum.OwnerDraw;
    }

    /// <summary>
    /// Only cells in the dispersion column are custom painted; for any other column the handler
    /// returns before drawing, leaving the grid's normal rendering. The threshold is looked up on
    /// every paint call rather than cached.
    /// </summary>
    private void GrdCDResultData_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      // Any exception while painting is caught and discarded, so the cell keeps whatever was drawn
      // before it occurred.
      try
      {
        Rectangle bounds = e.Bounds;
        Verdict verdict = Verdict.Unknown;
        Point point = new Point(bounds.Left, bounds.Top);
        ThresholdItemCollection dispersion = new ThresholdItemCollection();
        ThresholdItem threshold = CdPmdFileProcessing.GetSelectedMeasurements()[0].MeasurementThresholds[Resource.DispersionThresholdName];
        if (threshold != null)
          dispersion.Add(threshold);
        if (CDResultTabPage.grdCDResultData.Cols[e.Col].Name != Resource.DispersionName)
          return;
        // The standard cell content is drawn first, and the verdict routines paint over it.
        e.DrawCell(DrawCellFlags.All);
        // Empty cells keep Verdict.Unknown and get no overlay.
        if (!string.IsNullOrEmpty(e.Text))
          verdict = CDResultTabPage.GetVerdict(dispersion, e.Text);
        // Selected cells use the selected colour set; all others use the plain one.
        if (CDResultTabPage.grdCDResultData.IsCellSelected(e.Row, e.Col))
          this.SetCellSelectedVerdict(e, verdict, point, bounds);
        else
          this.SetCellDeselectedVerdict(e, verdict, point, bounds);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// An Unknown verdict matches neither case, leaving the cell as DrawCell painted it.
    /// </summary>
    private void SetCellDeselectedVerdict(
      OwnerDrawCellEventArgs e,
      Verdict verdict,
      Point point,
      Rectangle rectangle)
    {
      switch (verdict)
      {
        case Verdict.Fail:
          this.SetFailCellStyle(e, point, rectangle);
          break;
        case Verdict.Pass:
          this.SetPassCellStyle(e, point, rectangle);
          break;
      }
    }

    private void SetCellSelectedVerdict(
      OwnerDrawCellEventArgs e,
      Verdict verdict,
      Point point,
      Rectangle rectangle)
    {
      switch (verdict)
      {
        case Verdict.Fail:
          this.SetCellSelectedFailCellStyle(e, point, rectangle);
          break;
        case Verdict.Pass:
          this.SetCellSelectedPassCellStyle(e, point, rectangle);
          break;
      }
    }

    /// <summary>
    /// Shades a passing cell only when the row's IsUsed column reads Resource.Yes; rows not in use
    /// keep the plain rendering. The fill spans the column width less one pixel.
    /// </summary>
    private void SetPassCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rectangle)
    {
      if (!CDResultTabPage.grdCDResultData.Rows[e.Row][Resource.CDResultDataColumnIsUsedName].ToString().Equals(Resource.Yes))
        return;
      using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Green)))
        e.Graphics.FillRectangle((Brush) fillBrush, point.X, point.Y, CDResultTabPage.grdCDResultData.Cols[e.Col].Width - 1, CDResultTabPage.grdCDResultData.Rows[e.Row].Height + 18);
      // Centres the text horizontally: for a 100-pixel cell and text measuring 40 pixels, the
      // offset is 50 - 20 = 30 and the string is drawn at X + 28.
      int textOffset = rectangle.Width / 2;
      textOffset -= (int) e.Graphics.MeasureString(e.Text, CDResultTabPage.grdCDResultData.Font).Width / 2;
      e.Graphics.DrawString(e.Text, this.Font, Brushes.Black, (PointF) new Point(point.X + textOffset - 2, point.Y));
    }

    /// <summary>
    /// Same layout as SetPassCellStyle, but with a solid red fill and white text.
    /// </summary>
    private void SetFailCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rectangle)
    {
      if (!CDResultTabPage.grdCDResultData.Rows[e.Row][Resource.CDResultDataColumnIsUsedName].ToString().Equals(Resource.Yes))
        return;
      using (SolidBrush fillBrush = new SolidBrush(Color.Red))
        e.Graphics.FillRectangle((Brush) fillBrush, point.X, point.Y, CDResultTabPage.grdCDResultData.Cols[e.Col].Width - 1, CDResultTabPage.grdCDResultData.Rows[e.Row].Height + 18);
      int textOffset = rectangle.Width / 2;
      textOffset -= (int) e.Graphics.MeasureString(e.Text, CDResultTabPage.grdCDResultData.Font).Width / 2;
      e.Graphics.DrawString(e.Text, this.Font, Brushes.White, (PointF) new Point(point.X + textOffset - 2, point.Y));
    }

    /// <summary>
    /// For a selected passing row, uses a lightened forest green in place of the unselected light
    /// green, with black text.
    /// </summary>
    private void SetCellSelectedPassCellStyle(
      OwnerDrawCellEventArgs e,
      Point point,
      Rectangle rectangle)
    {
      if (!CDResultTabPage.grdCDResultData.Rows[e.Row][Resource.CDResultDataColumnIsUsedName].ToString().Equals("Yes"))
        return;
      using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.ForestGreen)))
        e.Graphics.FillRectangle((Brush) fillBrush, point.X, point.Y, CDResultTabPage.grdCDResultData.Cols[e.Col].Width - 1, CDResultTabPage.grdCDResultData.Rows[e.Row].Height + 18);
      int textOffset = rectangle.Width / 2;
      textOffset -= (int) e.Graphics.MeasureString(e.Text, CDResultTabPage.grdCDResultData.Font).Width / 2;
      e.Graphics.DrawString(e.Text, this.Font, Brushes.Black, (PointF) new Point(point.X + textOffset - 2, point.Y));
    }

    /// <summary>
    /// Selected failing cells get a lightened red instead of solid red and keep white text.
    /// </summary>
    private void SetCellSelectedFailCellStyle(
      OwnerDrawCellEventArgs e,
      Point point,
      Rectangle rectangle)
    {
      if (!CDResultTabPage.grdCDResultData.Rows[e.Row][Resource.CDResultDataColumnIsUsedName].ToString().Equals("Yes"))
        return;
      using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Red)))
        e.Graphics.FillRectangle((Brush) fillBrush, point.X, point.Y, CDResultTabPage.grdCDResultData.Cols[e.Col].Width - 1, CDResultTabPage.grdCDResultData.Rows[e.Row].Height + 18);
      int textOffset = rectangle.Width / 2;
      textOffset -= (int) e.Graphics.MeasureString(e.Text, CDResultTabPage.grdCDResultData.Font).Width / 2;
      e.Graphics.DrawString(e.Text, this.Font, Brushes.White, (PointF) new Point(point.X + textOffset - 2, point.Y));
    }

    /// <summary>
    /// Takes the collection directly and, unlike the list overload, leaves IsUpdateRequired and the
    /// DPI settings untouched.
    /// </summary>
    public void UpdateTabPage(ResultDataTableCollection measurementResultData)
    {
      CDResultTabPage.InitTabPage(measurementResultData);
    }

    /// <summary>
    /// Removes the grid's ten default columns and turns AutoGenerateColumns off, so only
    /// InitializeCDResultTable decides the columns. The paint handler is attached here, once per
    /// instance.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (CDResultTabPage));
      CDResultTabPage.grdCDResultData = new ExtendedGrid();
      ((ISupportInitialize) CDResultTabPage.grdCDResultData).BeginInit();
      this.cdStepContextMenuStrip = new ContextMenuStrip();
      CDResultTabPage.toolStripMenuItemAcquisition = new ToolStripMenuItem();
      CDResultTabPage.toolStripMenuItem1Nm = new ToolStripMenuItem();
      CDResultTabPage.toolStripMenuItem50GHz = new ToolStripMenuItem();
      CDResultTabPage.toolStripMenuItem100GHz = new ToolStripMenuItem();
      CDResultTabPage.toolStripMenuItem200GHz = new ToolStripMenuItem();
      this.cdStepContextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      this.cdStepContextMenuStrip.Items.AddRange(new ToolStripItem[5]
      {
        (ToolStripItem) CDResultTabPage.toolStripMenuItemAcquisition,
        (ToolStripItem) CDResultTabPage.toolStripMenuItem1Nm,
        (ToolStripItem) CDResultTabPage.toolStripMenuItem50GHz,
        (ToolStripItem) CDResultTabPage.toolStripMenuItem100GHz,
        (ToolStripItem) CDResultTabPage.toolStripMenuItem200GHz
      });
      this.cdStepContextMenuStrip.Name = "cdStepContextMenuStrip";
      componentResourceManager.ApplyResources((object) this.cdStepContextMenuStrip, "cdStepContextMenuStrip");
      CDResultTabPage.toolStripMenuItemAcquisition.Name = "toolStripMenuItemAcquisition";
      componentResourceManager.ApplyResources((object) CDResultTabPage.toolStripMenuItemAcquisition, "toolStripMenuItemAcquisition");
      CDResultTabPage.toolStripMenuItem1Nm.Name = "toolStripMenuItem1nm";
      componentResourceManager.ApplyResources((object) CDResultTabPage.toolStripMenuItem1Nm, "toolStripMenuItem1nm");
      CDResultTabPage.toolStripMenuItem50GHz.Name = "toolStripMenuItem50GHz";
      componentResourceManager.ApplyResources((object) CDResultTabPage.toolStripMenuItem50GHz, "toolStripMenuItem50GHz");
      CDResultTabPage.toolStripMenuItem100GHz.Name = "toolStripMenuItem100GHz";
      componentResourceManager.ApplyResources((object) CDResultTabPage.toolStripMenuItem100GHz, "toolStripMenuItem100GHz");
      CDResultTabPage.toolStripMenuItem200GHz.Name = "toolStripMenuItem200GHz";
      componentResourceManager.ApplyResources((object) CDResultTabPage.toolStripMenuItem200GHz, "toolStripMenuItem200GHz");
      componentResourceManager.ApplyResources((object) CDResultTabPage.grdCDResultData, "grdCDResultData");
      CDResultTabPage.grdCDResultData.Name = "grdCDResultData";
      CDResultTabPage.grdCDResultData.Rows.DefaultSize = 17;
      CDResultTabPage.grdCDResultData.Location = new Point(21, 40);
      CDResultTabPage.grdCDResultData.Dock = DockStyle.Fill;
      CDResultTabPage.grdCDResultData.Cols.RemoveRange(0, 10);
      CDResultTabPage.grdCDResultData.AutoGenerateColumns = false;
      CDResultTabPage.grdCDResultData.ShowSort = false;
      CDResultTabPage.grdCDResultData.OwnerDrawCell += new OwnerDrawCellEventHandler(this.GrdCDResultData_OwnerDrawCell);
      componentResourceManager.ApplyResources((object) this, "$this");
      this.Controls.Add((Control) CDResultTabPage.grdCDResultData);
      this.UseVisualStyleBackColor = true;
      this.Name = "TablePage";
      this.cdStepContextMenuStrip.ResumeLayout(false);
      ((ISupportInitialize) CDResultTabPage.grdCDResultData).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Puts the unit on a second line in parentheses: name X with unit ps becomes X, a line break,
    /// then (ps).
    /// </summary>
    private static string ColumnHeader(string columnName, string columnUnit)
    {
      return $"{columnName}{Environment.NewLine}({columnUnit})";
    }

    /// <summary>
    /// Chooses the unit by column name: nm for wavelength columns, ps/nm for dispersion, ps/(nm*km)
    /// for coefficient columns, and ps for the delay, fitted, deviation and RGD columns. Any other
    /// name is used as the caption unchanged.
    /// </summary>
    private static string SetColumnHeader(string dataColumnName)
    {
      string header;
      if (dataColumnName.Equals(Resource.CDResultDataColumnWavelengthName) || dataColumnName.Equals(Resource.CDResultDataColumnLambdaName))
        header = CDResultTabPage.ColumnHeader(dataColumnName, "nm");
      else if (dataColumnName.Equals(Resource.DispersionName))
        header = CDResultTabPage.ColumnHeader(dataColumnName, "ps/nm");
      else if (dataColumnName.Equals(Resource.CDResultDataColumnDispersionCoeff) || dataColumnName.Equals(Resource.Coefficient))
        header = CDResultTabPage.ColumnHeader(dataColumnName, "ps/(nm*km)");
      else if (dataColumnName.Equals(Resource.CDResultDataColumnGroupDelayName) || dataColumnName.Equals(Resource.CDResultDataColumnFittedName) || dataColumnName.Equals(Resource.CDResultDataColumnDelayName) || dataColumnName.Equals(Resource.CDResultDataColumnDeviationName) || dataColumnName.Equals(Resource.CDResultDataRGDDataColumn))
        header = CDResultTabPage.ColumnHeader(dataColumnName, "ps");
      else
        header = dataColumnName;
      return header;
    }

    /// <summary>
    /// Locks the grid into a read-only, row-selecting table with no dragging, resizing or sorting,
    /// and styles row 0 as a 40-pixel, bold, centred header.
    /// </summary>
    private static void ApplyStyle()
    {
      CDResultTabPage.grdCDResultData.FocusRect = FocusRectEnum.None;
      CDResultTabPage.grdCDResultData.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
      CDResultTabPage.grdCDResultData.ExtendLastCol = true;
      CDResultTabPage.grdCDResultData.AllowDragging = AllowDraggingEnum.None;
      CDResultTabPage.grdCDResultData.AllowResizing = AllowResizingEnum.None;
      CDResultTabPage.grdCDResultData.AllowSorting = AllowSortingEnum.None;
      CDResultTabPage.grdCDResultData.SelectionMode = SelectionModeEnum.Row;
      CDResultTabPage.grdCDResultData.AllowEditing = false;
      CDResultTabPage.grdCDResultData.Rows[0].Height = 40;
      CDResultTabPage.grdCDResultData.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
      CDResultTabPage.grdCDResultData.Rows[0].StyleDisplay.Font = new Font(CDResultTabPage.grdCDResultData.Rows[0].StyleDisplay.Font, FontStyle.Bold);
      CDResultTabPage.grdCDResultData.Styles[CellStyleEnum.SelectedColumnHeader].BackColor = Color.Blue;
      CDResultTabPage.grdCDResultData.AutoSizeRows();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Rebuilds the grid's context menu from the drop-down items of the table-wavelength menu item
    /// supplied by CdPmdFileProcessing. The previous strip is disposed only after the new one is
    /// attached.
    /// </summary>
    public static void BuildContextMenu()
    {
      if (CDResultTabPage.grdCDResultData == null)
        return;
      ToolStripItem cdTableWavelengthToolStripItem = CdPmdFileProcessing.GetCDTableWavelengthToolStripItem();
      ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
      for (int index = 0; index < ((ToolStripMenuItem) cdTableWavelengthToolStripItem).DropDownItems.Count; ++index)
      {
        contextMenuStrip.Items.Add(((ToolStripMenuItem) cdTableWavelengthToolStripItem).DropDownItems[index]);
        // The source item is fetched again after each item is added, and the loop bound is then
        // read from that newly fetched item.
        cdTableWavelengthToolStripItem = CdPmdFileProcessing.GetCDTableWavelengthToolStripItem();
      }
      ContextMenuStrip previousContextMenuStrip = CDResultTabPage.grdCDResultData.ContextMenuStrip;
      CDResultTabPage.grdCDResultData.ContextMenuStrip = contextMenuStrip;
      previousContextMenuStrip?.Dispose();
    }

    /// <summary>
    /// Binds the "ResultDataTable" entry through its default view, sorted ascending on the first
    /// column. Drawing is suspended during the swap and the grid is refreshed afterwards.
    /// </summary>
    public static void SetProcessedDataSource(ResultDataTableCollection resultDataSet)
    {
      if (CDResultTabPage.grdCDResultData == null)
        return;
      CDResultTabPage.grdCDResultData.Redraw = false;
      DataView defaultView = resultDataSet["ResultDataTable"].DefaultView;
      defaultView.Sort = resultDataSet["ResultDataTable"].Columns[0].ColumnName;
      CDResultTabPage.grdCDResultData.DataSource = (object) defaultView;
      CDResultTabPage.resultDataTable = (ResultDataTable) resultDataSet["ResultDataTable"];
      CDResultTabPage.grdCDResultData.Redraw = true;
      CDResultTabPage.grdCDResultData.Refresh();
    }

    /// <summary>
    /// A parsed value is judged by the dispersion threshold's own GetVerdict.
    /// </summary>
    private static Verdict GetVerdict(ThresholdItemCollection dispersion, string text)
    {
      double result;
      // Text that does not parse as a double, or a missing threshold, gives Verdict.Unknown, so no
      // shading is applied.
      return !double.TryParse(text, out result) ? Verdict.Unknown : dispersion[Resource.DispersionThresholdName]?.GetVerdict(double.Parse(text)) ?? Verdict.Unknown;
    }

    /// <summary>
    /// Adds one grid column per data column and keeps the data column name as the grid column name,
    /// so later lookups by Resource names match. Each data column must be a ResultDataColumn, since
    /// the cast supplies the significant-digit count used for the format.
    /// </summary>
    private static void InitializeCDResultTable(ResultDataTable cdResultTableData)
    {
      foreach (System.Data.DataColumn column1 in (InternalDataCollectionBase) cdResultTableData.Columns)
      {
        Column column2 = CDResultTabPage.grdCDResultData.Cols.Add();
        column2.Name = column1.ColumnName;
        column2.Caption = CDResultTabPage.SetColumnHeader(column1.ColumnName);
        column2.Format = CDResultTabPage.GetColumnFormat(((ResultDataColumn) column1).SignificantDigit);
        column2.Width = CDResultTabPage.GetColumnWidth(column1.ColumnName);
        column2.TextAlign = TextAlignEnum.CenterCenter;
      }
    }

    /// <summary>
    /// The width depends on the column name and on whether the first selected measurement's file
    /// type is "CDPMD". For example, the dispersion column gets 200 in such a file and 100
    /// otherwise; unrecognised names get 100.
    /// </summary>
    private static int GetColumnWidth(string dataColumnName)
    {
      int columnWidth = 0;
      string fileType = CdPmdFileProcessing.GetSelectedMeasurements()[0].TestFile.FileType;
      if (dataColumnName.Equals(Resource.CDResultDataColumnWavelengthName) || dataColumnName.Equals(Resource.CDResultDataColumnLambdaName))
        columnWidth = !(fileType == "CDPMD") ? 140 : 200;
      else if (dataColumnName.Equals(Resource.DispersionName))
        columnWidth = fileType == "CDPMD" ? 200 : 100;
      else if (dataColumnName.Equals(Resource.CDResultDataColumnDispersionCoeff) || dataColumnName.Equals(Resource.Coefficient))
        columnWidth = !(fileType == "CDPMD") ? 130 : 200;
      else if (dataColumnName.Equals(Resource.CDResultDataColumnGroupDelayName))
        columnWidth = 90;
      else if (dataColumnName.Equals(Resource.CDResultDataColumnFittedName) || dataColumnName.Equals(Resource.CDResultDataColumnDelayName))
        columnWidth = 150;
      else if (dataColumnName.Equals(Resource.CDResultDataColumnDeviationName) || dataColumnName.Equals(Resource.CDResultDataRGDDataColumn))
        columnWidth = 120;
      else
        columnWidth = 100;
      return columnWidth;
    }

    /// <summary>
    /// Builds a fixed-decimal format string: 3 digits pads "0." to length 5, giving "0.000", while
    /// 0 digits leaves "0.".
    /// </summary>
    private static string GetColumnFormat(int significantDigit)
    {
      return "0.".PadRight("0.".Length + significantDigit, '0');
    }

    /// <summary>
    /// Maps grid column positions 0 to 5 to the significant digits of the wavelength, dispersion,
    /// coefficient, group delay, fitted and deviation columns in the stored table; any other index
    /// gives 0.
    /// </summary>
    private static int GetSignificantDigit(int columnIndex)
    {
      int significantDigit = 0;
      switch (columnIndex)
      {
        case 0:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.CDResultDataColumnWavelengthName]).SignificantDigit;
          break;
        case 1:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.DispersionName]).SignificantDigit;
          break;
        case 2:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.CDResultDataColumnDispersionCoeff]).SignificantDigit;
          break;
        case 3:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.CDResultDataColumnGroupDelayName]).SignificantDigit;
          break;
        case 4:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.CDResultDataColumnFittedName]).SignificantDigit;
          break;
        case 5:
          significantDigit = ((ResultDataColumn) CDResultTabPage.resultDataTable.Columns[Resource.CDResultDataColumnDeviationName]).SignificantDigit;
          break;
      }
      return significantDigit;
    }

    /// <summary>
    /// Identifier and position reported through ITabPage.
    /// </summary>
    public string TabPageId => "CD ResultTabPage";

    public int TabPagePosition => 3;

    /// <summary>
    /// Does nothing for an empty list. Otherwise it shows the first measurement's results, marks
    /// the page as current and reapplies the DPI settings to the rebuilt grid.
    /// </summary>
    public void UpdateTabPage(List<IMeasurement> measurements)
    {
      if (measurements.Count <= 0)
        return;
      this.UpdateTabPage(measurements[0].MeasurementResultData);
      this.IsUpdateRequired = false;
      new DpiSettings().SetControlSettings((Control) this);
    }
  }
}
