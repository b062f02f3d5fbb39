/*
 * Shows optical power measurement results in a read-only grid tab page, merging the result tables
 * of several measurements into one DataTable bound to the grid. UpdateTabPage drives each refresh:
 * it wires the expand/collapse menu and mouse handlers when OPM power measurements are present,
 * then FillDataInTable copies the rows in, hides child rows, picks the visible columns from the
 * data, sorts the view, styles the captions and sizes the columns. Rows whose MPO_Flag is "F" are
 * child rows grouped under a parent row by MeasurementID. A parent's "Expand" cell holds "+" or
 * "-", and clicks or menu items toggle it through ManageRowVisibility. Owner drawing paints
 * verdicts taken from hidden status columns over the value cells.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.PPMPlug350.Classes;
using Ralsanex.FastReporter.PPMPlug350.OPM;
using Ralsanex.FastReporter.PPMPlug350.PPM1;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.PPMPlug350.Px;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.PPMPlug350
{
  /// <summary>
  /// Tab page plugged in through ITabPage. The host reads TabPageId and TabPagePosition and calls
  /// UpdateTabPage with the measurements to show.
  /// </summary>
  internal class OpmResultTabPageAll : TabPage, ITabPage
  {
    /// <summary>
    /// Grid bound to resultDataTable with AutoGenerateColumns on. Its columns are therefore named
    /// after the table's column names, which is what every Cols["..."] lookup in this class relies
    /// on.
    /// </summary>
    private ExtendedGrid grdOpmResultData;
    /// <summary>
    /// Combined table of every measurement's rows. Some columns carry localized resource names and
    /// others fixed internal names such as "MeasurementID" or "SortOrder".
    /// </summary>
    private ResultDataTable resultDataTable;
    /// <summary>
    /// Visible grid rows counted by the last ManageRowVisibility pass, header included. The value 3
    /// signals that a blank padding row may have been appended and must be removed before the next
    /// recount.
    /// </summary>
    private int visibleRowsCount;
    private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
    /// <summary>
    /// Disposed in Dispose when not null.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Order matters here. InitializeComponent creates the grid and menu items, and
    /// InitializeOpmTable then needs the grid to bind the empty schema to. The menu texts can only
    /// be set once the items exist.
    /// </summary>
    public OpmResultTabPageAll()
    {
      this.InitializeComponent();
      // Gives the grid its own binding context instead of sharing one inherited from a parent
      // control.
      this.grdOpmResultData.BindingContext = new BindingContext();
      this.InitializeOpmTable();
      this.expandAllToolStripMenuItem.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.ExpandAll;
      this.collapseAllToolStripMenuItem.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.CollapseAll;
      // Columns are stretched to the grid's width, so every resize of the grid recomputes the
      // column widths.
      this.grdOpmResultData.SizeChanged += new EventHandler(this.GrdOpmResultData_SizeChanged);
    }

    /// <summary>
    /// Picks the tab caption from the measurements currently selected in the measurement window.
    /// Enumerable.All is true for an empty selection, so with nothing selected the first caption,
    /// Power_Table, is used.
    /// </summary>
    internal void SetTabPageName()
    {
      var selectedMeasurements = ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements;
      // First case: every measurement is of type Power, or is a Ppm1Measurement whose type is
      // "OPM". The checks are evaluated in order, so a mix of these two kinds still gets
      // Power_Table.
      if (selectedMeasurements.All(m => m.MeasurementType.Equals(global::Ralsanex.FastReporter.Common.Properties.Resources.Power)
          || (m is Ppm1Measurement && m.MeasurementType.Equals("OPM"))))
      {
        Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Power_Table;
      }
      else if (selectedMeasurements.All(m => m is OpmPowerMeasurement))
      {
        // Reached only when at least one measurement fails the first test and all of them are
        // OpmPowerMeasurement.
        Text = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.OpmMfTable;
      }
      else
      {
        // Any other mix of measurements falls back to the same caption that InitializeComponent
        // sets.
        Text = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.OPMFTTxTable;
      }
    }

    /// <summary>
    /// Grd opm result data_ size changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void GrdOpmResultData_SizeChanged(object sender, EventArgs e)
    {
      // ResizeColumns reads the grid's current Width, so it has to run after the size has already
      // changed.
      this.ResizeColumns();
    }

    /// <summary>
    /// Initializes the opm table.
    /// </summary>
    private void InitializeOpmTable()
    {
      // The table name "OPMTablePage" is the same key that FillOpmResultTable looks up first in
      // each measurement's MeasurementResultData. Incoming columns are matched against this schema
      // by name.
      this.resultDataTable = new ResultDataTable("OPMTablePage");
      // "Expand" holds the "+"/"-" marker of parent rows. ApplyStyle and ResizeColumns blank its
      // caption, so code that needs it goes by column Name rather than by caption.
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("Expand", typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.Common.Properties.Resources.Technology, typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.Common.Properties.Resources.Direction, typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Wavelength, typeof(string), (ushort)3, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel, typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId, typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      // The Power, MinPowerReading, MaxPowerReading and RelativePower value columns each have an
      // int status column further down. grdOpmResultData_OwnerDrawCell reads that status to pick
      // the verdict drawn in the cell.
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinPowerReading, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Tone, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Modulation, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower, typeof(string), (ushort)2, (string)null, (ThresholdItemCollection)null));
      // The status and bookkeeping columns from here on are always hidden by
      // MenageColumnVisibility. They exist to carry verdicts, grouping and sort keys.
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("PowerStatus", typeof(int), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("MinPowerStatus", typeof(int), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("MaxPowerStatus", typeof(int), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("RelativePowerStatus", typeof(int), (ushort)0, (string)null, (ThresholdItemCollection)null));
      // MPO_Flag "F" marks a child row. A non-empty value other than "F" marks a parent row whose
      // Expand marker UpdateExpandColumn maintains.
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("MPO_Flag", typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("MeasurementID", typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      // SortOrder is filled by FillOpmResultTable with zero-padded indices and is used as the view
      // sort key for OPM power measurements.
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("SortOrder", typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.FiberType, typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      this.resultDataTable.Columns.Add((DataColumn)new ResultDataColumn("UniqueFiberID", typeof(string), (ushort)0, (string)null, (ThresholdItemCollection)null));
      // The grid generates its columns from this empty schema now, so the column lookups work even
      // before the first update.
      this.grdOpmResultData.DataSource = (object)this.resultDataTable;
    }

    /// <summary>
    /// Gets the width of the column according to caption length.
    /// </summary>
    /// <param name="columnCaption">The column caption.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    private int GetColumnWidthAccordingToCaptionLength(string columnCaption, int defaultValue)
    {
      // Width is the rendered caption width in the grid font plus 15 pixels of padding, and never
      // less than defaultValue. Example: a caption 70 px wide gives 85, so a default of 80 yields
      // 85, while a default of 100 yields 100.
      int width = TextRenderer.MeasureText(columnCaption, this.grdOpmResultData.Font).Width + 15;
      if (width <= defaultValue)
        return defaultValue;
      return width;
    }

    /// <summary>
    /// Fills the opm result table.
    /// </summary>
    /// <param name="measurements">measurements</param>
    private void FillOpmResultTable(List<IMeasurement> measurements)
    {

      // Clear removes the previous rows but keeps the schema, so the grid's generated columns stay
      // valid.
      this.resultDataTable.Clear();

      foreach (IMeasurement measurement in measurements)
      {
        // Each measurement stores its table under "OPMTablePage" or, failing that, under the key
        // equal to TabPageId. Measurements with neither are skipped silently.
        DataTable dataTable1 = measurement.MeasurementResultData["OPMTablePage"];
        if (dataTable1 == null)
          dataTable1 = measurement.MeasurementResultData["OPM Result Table Tab Page"];
        if (dataTable1 != null)
        {
          // Rows are copied cell by cell, and only for columns both tables share. Extra source
          // columns are dropped, and target columns missing from the source stay DBNull.
          foreach (DataRow row in (InternalDataCollectionBase)dataTable1.Rows)
          {
            DataRow dataRow1 = this.resultDataTable.NewRow();
            foreach (DataColumn column in (InternalDataCollectionBase)dataTable1.Columns)
            {
              if (this.resultDataTable.Columns.Contains(column.ColumnName))
                dataRow1[column.ColumnName] = row[column.ColumnName];
            }
            this.resultDataTable.Rows.Add(dataRow1);
          }
        }
      }
      // Sort keys are computed only when at least one OPM power measurement is present. For other
      // sets the view is sorted by column values in FillDataInTable instead.
      if (!measurements.Any<IMeasurement>((Func<IMeasurement, bool>)(m => m is OpmPowerMeasurement)))
        return;
      // Collects every non-empty identifier, duplicates included. After sorting, a row's index in
      // this list becomes its sort position. Duplicate identifiers get the index of their first
      // occurrence, so they sort together.
      List<string> list = ((IEnumerable)this.resultDataTable.Rows).Cast<DataRow>().Where<DataRow>((Func<DataRow, bool>)(dr => !string.IsNullOrEmpty(Convert.ToString(dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS])))).Select<DataRow, string>((Func<DataRow, string>)(dr => dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS].ToString())).ToList<string>();
      // With no identifiers at all, SortOrder stays DBNull on every row.
      if (list.Count <= 0)
        return;
      // List<string>.Sort uses the default culture-aware string comparer, so the order matches the
      // grid's text order and not byte order.
      list.Sort();
      // SortOrder is a string column, so the indices are stored as text. They are zero-padded to a
      // common width so that sorting the view on them as text keeps numeric order.
      string sortFormat = "D" + list.Count.ToString().Length;
      // Each row with an identifier gets its own index. Example: identifiers B, A, C give the list
      // A, B, C and "D1", so the row B receives "1".
      foreach (DataRow dataRow in (InternalDataCollectionBase)this.resultDataTable.Rows)
      {
        // Rows without an identifier, typically child rows, inherit the sort position of the row
        // sharing their MeasurementID. This keeps children next to their parent when the view is
        // sorted.
        if (!string.IsNullOrEmpty(Convert.ToString(dataRow[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS])))
          dataRow["SortOrder"] = (object)list.IndexOf(dataRow[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS].ToString()).ToString(sortFormat);
        else if (!string.IsNullOrEmpty(((IEnumerable)this.resultDataTable.Rows).Cast<DataRow>().Where<DataRow>((Func<DataRow, bool>)(dr =>
        {
          // The MeasurementID cells are compared by value.
          if (object.Equals(dr["MeasurementID"], dataRow["MeasurementID"]))
            return dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS] != DBNull.Value;
          // Only the first row whose identifier is not DBNull is taken. If that identifier is an
          // empty string, the IsNullOrEmpty test fails and the row's SortOrder stays unset.
          return false;
        })).Select<DataRow, string>((Func<DataRow, string>)(dr => dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS].ToString())).FirstOrDefault<string>()))
          dataRow["SortOrder"] = (object)list.IndexOf(((IEnumerable)this.resultDataTable.Rows).Cast<DataRow>().Where<DataRow>((Func<DataRow, bool>)(dr =>
          {
            // Same lookup as in the condition above, repeated to fetch the identifier whose index
            // is stored.
            if (object.Equals(dr["MeasurementID"], dataRow["MeasurementID"]))
              return dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS] != DBNull.Value;
            return false;
          })).Select<DataRow, string>((Func<DataRow, string>)(dr => dr[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS].ToString())).FirstOrDefault<string>()).ToString(sortFormat);
      }
    }

    /// <summary>
    /// Fills the data in table.
    /// </summary>
    /// <param name="measurements">measurements</param>
    private void FillDataInTable(List<IMeasurement> measurements)
    {
      // Processes pending window messages before the long rebuild so the UI catches up first.
      Application.DoEvents();

      this.grdOpmResultData.BindingContext = new BindingContext();
      // Painting is suspended while rows, columns and sort change, and re-enabled once the view is
      // final.
      this.grdOpmResultData.Redraw = false;
      // The selection is remembered before the refill so it can be restored if it still points at
      // a valid cell.
      CellRange selection = this.grdOpmResultData.Selection;
      this.FillOpmResultTable(measurements);
      // Binding null and then the table again makes the grid rebuild its rows and columns from the
      // refreshed table. Normal drawing is used during this phase, and OwnerDraw is switched back
      // on at the end.
      this.grdOpmResultData.DataSource = (object)null;
      this.grdOpmResultData.DrawMode = DrawModeEnum.Normal;
      this.grdOpmResultData.DataSource = (object)this.resultDataTable;
      // Every child row starts hidden. This must run before MenageColumnVisibility, which only
      // looks at visible rows, so columns used only by children stay hidden until expanded.
      this.ManageRowVisibility(ExpandCollapseAction.CollapseAll, string.Empty);

      // List.TrueForAll is true for an empty list, so an empty input forces the Power column to be
      // shown.
      this.MenageColumnVisibility(measurements.TrueForAll(m => m is PxOpmMeasurement));


      // View sort rule: OPM power sets sort by SortOrder, all-Ppm1 sets by identifier and then
      // wavelength, and anything else by identifier. When the last grid row is blank, as with the
      // padding row added by ManageRowVisibility, the sort is cleared instead.
      if (measurements.Any<IMeasurement>((Func<IMeasurement, bool>)(m => m is OpmPowerMeasurement)))
        this.resultDataTable.DefaultView.Sort = this.CheckLastRowIsEmpty() ? string.Empty : "SortOrder";
      else if (measurements.All<IMeasurement>((Func<IMeasurement, bool>)(m => m is Ppm1Measurement)))
        this.resultDataTable.DefaultView.Sort = this.CheckLastRowIsEmpty() ? string.Empty : global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS + "," + global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Wavelength;
      else
        this.resultDataTable.DefaultView.Sort = this.CheckLastRowIsEmpty() ? string.Empty : global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS;
      // Restores the old selection if it still lies inside the grid. Otherwise the first data row
      // is selected, since row 0 is the header.
      this.grdOpmResultData.Redraw = true;
      if (this.grdOpmResultData.IsCellValid(selection.r1, selection.c1))
        this.grdOpmResultData.Select(selection);
      else if (this.grdOpmResultData.Rows.Count > 1)
        this.grdOpmResultData.Select(1, 1);
      // ApplyStyle rewrites captions with unit suffixes, and ResizeColumns measures those
      // captions, so styling must come before sizing.
      this.ApplyStyle();
      this.ResizeColumns();
      // Turns owner drawing back on, which makes grdOpmResultData_OwnerDrawCell paint the verdicts
      // again.
      this.grdOpmResultData.DrawMode = DrawModeEnum.OwnerDraw;
    }

    /// <summary>
    /// Checks the last row is empty.
    /// </summary>
    /// <returns></returns>
    private bool CheckLastRowIsEmpty()
    {
      // Returns true only when every visible cell of the grid's last row is null or an empty
      // string. Hidden columns such as MeasurementID are ignored, so a row holding only hidden
      // data still counts as empty.
      int index = this.grdOpmResultData.Rows.Count - 1;
      foreach (C1.Win.C1FlexGrid.Column column in (IEnumerable)this.grdOpmResultData.Cols)
      {
        if (column.Visible && !string.IsNullOrEmpty(Convert.ToString(this.grdOpmResultData.Rows[index][column.Index])))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Manages the row visibility.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <param name="measurementId">The measurement id.</param>
    private void ManageRowVisibility(ExpandCollapseAction action, string measurementId)
    {
      // Undoes the padding row a previous call may have appended, so it is not counted or toggled.
      // It is removed only if the last count was 3 and the last row is still blank.
      if (this.visibleRowsCount == 3 && this.CheckLastRowIsEmpty())
        this.grdOpmResultData.Rows.Remove(this.grdOpmResultData.Rows.Count - 1);
      this.visibleRowsCount = 0;
      // Only rows with MPO_Flag "F" are toggled. Parent rows and the header keep their visibility,
      // but every visible row, header included, is counted.
      foreach (Row row in (IEnumerable)this.grdOpmResultData.Rows)
      {
        if (Convert.ToString(row["MPO_Flag"]) == "F")
        {
          switch (action)
          {
            // Expand and Collapse affect only the children of one parent, matched by MeasurementID
            // text. ExpandAll and CollapseAll ignore measurementId.
            case ExpandCollapseAction.Expand:
              if (row["MeasurementID"].ToString().Equals(measurementId))
                row.Visible = true;
              break;
            case ExpandCollapseAction.Collapse:
              if (row["MeasurementID"].ToString().Equals(measurementId))
                row.Visible = false;
              break;
            case ExpandCollapseAction.ExpandAll:
              row.Visible = true;
              break;
            case ExpandCollapseAction.CollapseAll:
              row.Visible = false;
              break;
          }
        }
        if (row.Visible)
          ++this.visibleRowsCount;
      }
      // Exactly 2 visible rows means the header plus a single data row. In that case an empty row
      // is appended at the end and counted, bringing the count to 3 so the next call knows to
      // remove it.
      if (this.visibleRowsCount != 2)
        return;
      this.grdOpmResultData.Rows.Insert(this.grdOpmResultData.Rows.Count);
      ++this.visibleRowsCount;
    }

    /// <summary>
    /// Applies the style.
    /// </summary>
    private void ApplyStyle()
    {
      // Styling runs after every refill because rebinding regenerates the grid's columns.
      this.grdOpmResultData.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
      // No fixed columns, so the first data column is not frozen as a row header.
      this.grdOpmResultData.Cols.Fixed = 0;
      this.grdOpmResultData.Styles[CellStyleEnum.SelectedColumnHeader].BackColor = Color.Blue;
      foreach (C1.Win.C1FlexGrid.Column column in (IEnumerable)this.grdOpmResultData.Cols)
      {
        // Units are added on a second caption line. OwnerDrawCell compares the Wavelength,
        // RelativePower and ReferencePower captions against these exact decorated strings, so the
        // two places must change together.
        if (column.Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Wavelength))
          column.Caption = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Wavelength + Environment.NewLine + "(nm)";
        else if (column.Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower))
          column.Caption = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower + Environment.NewLine + "(" + global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.dB + ")";
        else if (column.Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower))
          column.Caption = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower + Environment.NewLine + "(" + global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.dBm + ")";
        else if (column.Caption.Equals("Expand"))
          column.Caption = string.Empty;
        // Identifier, ITU channel and technology text is left aligned, and every other column,
        // including numeric values and verdict cells, is centered.
        if (column.Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS) || column.Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel) || column.Caption.Equals(global::Ralsanex.FastReporter.Common.Properties.Resources.Technology))
          column.TextAlign = TextAlignEnum.LeftCenter;
        else
          column.TextAlign = TextAlignEnum.CenterCenter;
      }
      // Header row 0 is made 40 px high so the two-line captions fit.
      this.grdOpmResultData.Rows[0].Height = 40;
      this.grdOpmResultData.Rows[0].Style = FlexGridStyle.GetColumnCaptionStyle(grdOpmResultData);
    }

    /// <summary>
    /// Resizes the columns.
    /// </summary>
    private void ResizeColumns()
    {
      // Counts the visible columns that can receive spare width. The fixed-width Expand column is
      // excluded, and it is matched by Name because its caption is blank.
      int visibleColumnCount = ((IEnumerable)this.grdOpmResultData.Cols).Cast<C1.Win.C1FlexGrid.Column>().Count<C1.Win.C1FlexGrid.Column>((Func<C1.Win.C1FlexGrid.Column, bool>)(c => {
        if (c.Visible)
          return c.Name != "Expand";
        return false;
      }));
      // Space kept free on the right: 21 px when a vertical scrollbar is showing, 4 px otherwise.
      int width = this.grdOpmResultData.HasVerticalScrollbar() ? 21 : 4;
      int spareWidth = this.grdOpmResultData.Width - width;
      foreach (C1.Win.C1FlexGrid.Column column in (IEnumerable)this.grdOpmResultData.Cols)
      {
        if (column.Visible)
        {
          if (column.Name == "Expand")
          {
            // The Expand marker column always takes 25 px, and its caption is blanked again here
            // too.
            column.Width = 25;
            spareWidth -= 25;
            column.Caption = string.Empty;
          }
          else
          {
            // Every other visible column gets the widest of its caption and all its non-null cell
            // texts, plus 20 px. Hidden rows are measured as well, so widths do not jump when rows
            // are expanded.
            int columnWidth = TextRenderer.MeasureText(column.Caption, this.grdOpmResultData.Font).Width + 20;
            foreach (Row row in (IEnumerable)this.grdOpmResultData.Rows)
            {
              if (row[column.Index] != null && row[column.Index] != DBNull.Value)
              {
                int cellWidth = TextRenderer.MeasureText(row[column.Index].ToString(), this.grdOpmResultData.Font).Width + 20;
                if (columnWidth < cellWidth)
                  columnWidth = cellWidth;
              }
            }
            column.Width = columnWidth;
            spareWidth -= columnWidth;
          }
        }
      }
      // When the measured columns already fill or exceed the grid, or no column can stretch, the
      // measured widths are kept as they are.
      if (spareWidth <= 0 || visibleColumnCount == 0)
        return;
      // Spare width is shared evenly, and the leftover pixels all go to the first eligible column.
      // Example: a grid 800 px wide with no scrollbar leaves 796; minus 25 for Expand gives 771;
      // three columns measured 100, 150 and 200 leave 321, so each gains 107 with no remainder.
      int extraWidthPerColumn = spareWidth / visibleColumnCount;
      int remainingWidth = spareWidth % visibleColumnCount;
      foreach (C1.Win.C1FlexGrid.Column column in (IEnumerable)this.grdOpmResultData.Cols)
      {
        if (column.Visible && !(column.Name == "Expand"))
        {
          column.Width += extraWidthPerColumn;
          if (remainingWidth > 0)
          {
            column.Width += remainingWidth;
            remainingWidth = 0;
          }
        }
      }
    }

    /// <summary>
    /// Manages opm table column visibility
    /// </summary>
    private void MenageColumnVisibility(bool showPowerAlways = false)
    {
      // Flag slots: 0 ItuChannel, 1 Expand, 2 Technology, 3 Power, 4 RelativePower, 5
      // ReferencePower, 6 MinPowerReading, 7 MaxPowerReading, 8 Modulation, 9 Tone, 10 Direction.
      var visibilityFlags = new bool[11];
      foreach (Row row in this.grdOpmResultData.Rows)
      {
        // Row 0 is the caption row and is skipped, as are collapsed child rows.
        if (row.Index != 0 && row.Visible)
        {
          // A null cell is mapped to "---" or an empty string, and both count as no value. A
          // DBNull cell turns into an empty string through ToString and is treated the same way.
          string ituChannelText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel].ToString() : "---";
          string powerText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString() : "---";
          string relativePowerText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString() : "---";
          string referencePowerText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower].ToString() : "---";
          string minPowerReadingText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinPowerReading] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinPowerReading].ToString() : "---";
          string maxPowerReadingText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading].ToString() : "---";
          string modulationText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Modulation] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Modulation].ToString() : string.Empty;
          string toneText = row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Tone] != null ? row[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Tone].ToString() : string.Empty;
          string expandText = row["Expand"] != null ? row["Expand"].ToString() : string.Empty;
          string technologyText = row[global::Ralsanex.FastReporter.Common.Properties.Resources.Technology] != null ? row[global::Ralsanex.FastReporter.Common.Properties.Resources.Technology].ToString() : string.Empty;
          string directionText = row[global::Ralsanex.FastReporter.Common.Properties.Resources.Direction] != null ? row[global::Ralsanex.FastReporter.Common.Properties.Resources.Direction].ToString() : string.Empty;
          if (!visibilityFlags[0] && !string.IsNullOrEmpty(ituChannelText) && (ituChannelText != "---"))
            visibilityFlags[0] = true;
          if (!visibilityFlags[3] && !string.IsNullOrEmpty(powerText) && (powerText != "---"))
            visibilityFlags[3] = true;
          if (!visibilityFlags[4] && !string.IsNullOrEmpty(relativePowerText) && (relativePowerText != "---"))
            visibilityFlags[4] = true;
          if (!visibilityFlags[5] && !string.IsNullOrEmpty(referencePowerText) && (referencePowerText != "---"))
            visibilityFlags[5] = true;
          if (!visibilityFlags[6] && !string.IsNullOrEmpty(minPowerReadingText) && (minPowerReadingText != "---"))
            visibilityFlags[6] = true;
          if (!visibilityFlags[7] && !string.IsNullOrEmpty(maxPowerReadingText) && (maxPowerReadingText != "---"))
            visibilityFlags[7] = true;
          if (!visibilityFlags[8] && !string.IsNullOrEmpty(modulationText) && (modulationText != "---"))
            visibilityFlags[8] = true;
          if (!visibilityFlags[9] && !string.IsNullOrEmpty(toneText) && (toneText != "---"))
            visibilityFlags[9] = true;
          if (!visibilityFlags[1] && !string.IsNullOrEmpty(expandText) && (expandText != "---"))
            visibilityFlags[1] = true;
          if (!visibilityFlags[2] && !string.IsNullOrEmpty(technologyText) && (technologyText != "---"))
            visibilityFlags[2] = true;
          if (!visibilityFlags[10] && !string.IsNullOrEmpty(directionText) && (directionText != "---"))
            visibilityFlags[10] = true;
        }
      }
      // Columns not set here, such as IDENTIFIERS and Wavelength, keep their current visibility.
      grdOpmResultData.Cols["Expand"].Visible = visibilityFlags[1];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel].Visible = visibilityFlags[0];
      // Power is shown when some row has a value or when the caller forces it, which happens when
      // every measurement is a PxOpmMeasurement.
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].Visible = visibilityFlags[3] | showPowerAlways;
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].Visible = visibilityFlags[4];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower].Visible = visibilityFlags[5];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinPowerReading].Visible = visibilityFlags[6];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading].Visible = visibilityFlags[7];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Modulation].Visible = visibilityFlags[8];
      // FiberId always starts hidden here. Only ExpandCollapseRow and the Expand all menu item
      // show it, while child rows are open.
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId].Visible = false;
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Tone].Visible = visibilityFlags[9];
      // Status, flag, ID and sort columns carry data for drawing, grouping and sorting only, and
      // are never shown.
      grdOpmResultData.Cols["PowerStatus"].Visible = false;
      grdOpmResultData.Cols["MinPowerStatus"].Visible = false;
      grdOpmResultData.Cols["MaxPowerStatus"].Visible = false;
      grdOpmResultData.Cols["RelativePowerStatus"].Visible = false;
      grdOpmResultData.Cols["MPO_Flag"].Visible = false;
      grdOpmResultData.Cols["MeasurementID"].Visible = false;
      grdOpmResultData.Cols["SortOrder"].Visible = false;
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.FiberType].Visible = false;
      grdOpmResultData.Cols["UniqueFiberID"].Visible = false;
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.Technology].Visible = visibilityFlags[2];
      grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.Direction].Visible = visibilityFlags[10];
    }

    /// <summary>
    /// Grids the OPM result data mouse hover cell.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void grdOpmResultData_MouseHoverCell(object sender, EventArgs e)
    {
      // Cell labels are enabled only while the pointer is over a data cell of the IDENTIFIERS
      // column and are turned off everywhere else.
      HitTestInfo hitTestInfo = grdOpmResultData.HitTest();
      if ((hitTestInfo.Type == HitTestTypeEnum.Cell) && grdOpmResultData.Cols[hitTestInfo.Column].Caption == global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS)
        grdOpmResultData.ShowCellLabels = true;
      else
        grdOpmResultData.ShowCellLabels = false;
    }

    /// <summary>
    /// Grids the OPM result data owner draw cell.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="OwnerDrawCellEventArgs"/> instance containing the event data.</param>
    private void grdOpmResultData_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      // The header row keeps the grid's default drawing.
      if (e.Row <= 0)
        return;
      Rectangle boundRect = e.Bounds;
      Point point = new Point(boundRect.Left, boundRect.Top);
      // The cell's normal background and text are drawn first, and the verdict is painted over
      // them afterwards.
      e.DrawCell(DrawCellFlags.All);
      // These descriptive columns carry no verdict. The Wavelength and ReferencePower captions are
      // matched in the form ApplyStyle gives them, with the unit line added.
      if (grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.IDENTIFIERS)
        || grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Wavelength + Environment.NewLine + "(nm)")
        || grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ItuChannel)
        || grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.Common.Properties.Resources.Technology)
        || grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Modulation)
        || grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower + Environment.NewLine + "(" + global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.dBm + ")")
        )
        return;
      // A verdict is read only for Power, MinPowerReading, MaxPowerReading and RelativePower, from
      // their status column. Any other column, or a DBNull status, stays Undetermined and is still
      // drawn as "Undetermined".
      Verdict verdict = Verdict.Undetermined;
      if (grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power) && (grdOpmResultData.Rows[e.Row]["PowerStatus"] != DBNull.Value))
        verdict = (Verdict)Convert.ToInt32(grdOpmResultData.Rows[e.Row]["PowerStatus"]);
      else if (grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinPowerReading) && (grdOpmResultData.Rows[e.Row]["MinPowerStatus"] != DBNull.Value))
        verdict = (Verdict)Convert.ToInt32(grdOpmResultData.Rows[e.Row]["MinPowerStatus"]);
      else if (grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading) && (grdOpmResultData.Rows[e.Row]["MaxPowerStatus"] != DBNull.Value))
        verdict = (Verdict)Convert.ToInt32(grdOpmResultData.Rows[e.Row]["MaxPowerStatus"]);
      else if (grdOpmResultData.Cols[e.Col].Caption.Equals(global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower + Environment.NewLine + "(" + global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.dB + ")") && (grdOpmResultData.Rows[e.Row]["RelativePowerStatus"] != DBNull.Value))
        verdict = (Verdict)Convert.ToInt32(grdOpmResultData.Rows[e.Row]["RelativePowerStatus"]);
      string strVerdict;
      // Status integers that match none of the four named verdicts become "NA", and for those
      // cells nothing is drawn beyond the default.
      switch (verdict)
      {
        case Verdict.Fail:
          strVerdict = "Fail";
          break;
        case Verdict.Pass:
          strVerdict = "Pass";
          break;
        case Verdict.Warning:
          strVerdict = "Warning";
          break;
        case Verdict.Undetermined:
          strVerdict = "Undetermined";
          break;
        default:
          strVerdict = "NA";
          break;
      }
      // The selection state is passed along so the verdict drawing can tell selected cells apart.
      if (!strVerdict.Equals("NA"))
        OpmPpmOlmFileProcessing.DrawCell(e, ref boundRect, ref point, strVerdict, grdOpmResultData.IsCellSelected(e.Row, e.Col), Font);
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is update required.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is update required; otherwise, <c>false</c>.
    /// </value>
    public bool IsUpdateRequired { get; set; }

    /// <summary>
    /// Gets the tab page id.
    /// </summary>
    /// <value>The tab page id.</value>
    public string TabPageId
    {
      // This ID is also the fallback key FillOpmResultTable uses to find a measurement's result
      // table.
      get { return "OPM Result Table Tab Page"; }
    }

    /// <summary>
    /// Gets the position of the tab page.
    /// </summary>
    /// <value>The tab page position.</value>
    public int TabPagePosition
    {
      get { return 3; }
    }

    /// <summary>
    /// Updates the tab page.
    /// </summary>
    /// <param name="measurements">List of measurements.</param>
    public void UpdateTabPage(List<IMeasurement> measurements)
    {
      // Menu items and click handlers are removed first and re-added only when needed. Removing
      // handlers that are not attached does nothing, and repeated updates never stack duplicate
      // handlers.
      this.ContextMenuStrip.Items.Clear();
      this.grdOpmResultData.MouseClick -= new MouseEventHandler(this.GrdOpmResultData_MouseClick);
      this.grdOpmResultData.MouseDoubleClick -= new MouseEventHandler(this.GrdOpmResultData_MouseDoubleClick);
      // Expand and collapse features are offered only when the list contains OPM power
      // measurements, the kind whose rows carry MPO parent and child flags.
      if (measurements.Any<IMeasurement>((Func<IMeasurement, bool>)(m => m is OpmPowerMeasurement)))
      {
        this.ContextMenuStrip.Items.AddRange(new ToolStripItem[2]
        {
          (ToolStripItem) this.expandAllToolStripMenuItem,
          (ToolStripItem) this.collapseAllToolStripMenuItem
        });
        this.grdOpmResultData.MouseClick += new MouseEventHandler(this.GrdOpmResultData_MouseClick);
        this.grdOpmResultData.MouseDoubleClick += new MouseEventHandler(this.GrdOpmResultData_MouseDoubleClick);
      }
      // When every measurement is of type Power, the given list is shown. Otherwise the rows come
      // from OpmFileProcessing.SelectedOpmMeasurements, even though the menu decision above used
      // the given list.
      this.FillDataInTable(measurements.All<IMeasurement>((Func<IMeasurement, bool>)(m => m.MeasurementType.Equals(global::Ralsanex.FastReporter.Common.Properties.Resources.Power))) ? measurements : OpmFileProcessing.SelectedOpmMeasurements);
      this.IsUpdateRequired = false;
      // Forces an immediate repaint, and DoEvents lets the UI process pending messages after the
      // rebuild.
      this.Update();
      Application.DoEvents();
    }

    /// <summary>
    /// Grds the opm result data_ mouse double click.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void GrdOpmResultData_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      // Only left double-clicks toggle. A row index of -1 means the click was outside any row.
      if (e.Button != MouseButtons.Left)
        return;
      // A double-click anywhere on a row toggles it, unlike a single click, which must land on the
      // Expand column.
      int row = this.grdOpmResultData.HitTest(e.X, e.Y).Row;
      if (row == -1)
        return;
      this.ExpandCollapseRow(row);
    }

    /// <summary>
    /// Grds the opm result data_ mouse click.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void GrdOpmResultData_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      int row = this.grdOpmResultData.HitTest(e.X, e.Y).Row;
      int column = this.grdOpmResultData.HitTest(e.X, e.Y).Column;
      // A single click toggles only when it hits the Expand marker column.
      if (row == -1 || column != this.grdOpmResultData.Cols["Expand"].Index)
        return;
      this.ExpandCollapseRow(row);
    }

    /// <summary>
    /// Expands the collapse row.
    /// </summary>
    /// <param name="rowIndex">Index of the row.</param>
    private void ExpandCollapseRow(int rowIndex)
    {
      // The row's "Expand" cell decides the action: "+" opens its children and becomes "-", and
      // "-" closes them and becomes "+". Any other value, such as on child rows, changes nothing.
      string measurementId = this.grdOpmResultData.Rows[rowIndex]["MeasurementID"].ToString();
      switch (this.grdOpmResultData.Rows[rowIndex]["Expand"].ToString())
      {
        case "+":
          this.ManageRowVisibility(ExpandCollapseAction.Expand, measurementId);
          this.grdOpmResultData.Rows[rowIndex]["Expand"] = (object)"-";
          break;
        case "-":
          this.ManageRowVisibility(ExpandCollapseAction.Collapse, measurementId);
          this.grdOpmResultData.Rows[rowIndex]["Expand"] = (object)"+";
          break;
      }
      // FiberId is visible exactly while at least one parent shows "-", so it appears with the
      // first expanded group and disappears when the last one closes.
      this.grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId].Visible = ((IEnumerable)this.grdOpmResultData.Rows).Cast<Row>().Any<Row>((Func<Row, bool>)(r => r["Expand"].ToString().Equals("-")));
      // Widths are recomputed because column visibility and the padding row may have changed.
      this.ResizeColumns();
    }

    /// <summary>
    /// Sets the marker of every parent row to match a whole-table action. Parents are rows other
    /// than the header whose MPO_Flag is neither empty nor "F". Actions other than ExpandAll and
    /// CollapseAll leave the markers unchanged.
    /// </summary>
    private void UpdateExpandColumn(ExpandCollapseAction action)
    {
      foreach (Row row in this.grdOpmResultData.Rows)
      {
        string mpoFlag = Convert.ToString(row["MPO_Flag"]);
        if (row.Index != 0 && !string.IsNullOrEmpty(mpoFlag) && !mpoFlag.Equals("F"))
        {
          switch (action)
          {
            case ExpandCollapseAction.ExpandAll:
              row["Expand"] = (object)"-";
              continue;
            case ExpandCollapseAction.CollapseAll:
              row["Expand"] = (object)"+";
              continue;
            default:
              continue;
          }
        }
      }
    }

    /// <summary>
    /// Shows every child row, reveals FiberId, resizes, and then sets every parent's marker to "-"
    /// so single clicks toggle correctly afterwards.
    /// </summary>
    private void ExpandAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.ManageRowVisibility(ExpandCollapseAction.ExpandAll, string.Empty);
      this.grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId].Visible = true;
      this.ResizeColumns();
      this.UpdateExpandColumn(ExpandCollapseAction.ExpandAll);
    }

    /// <summary>
    /// Mirror of the expand-all handler: hides every child row and FiberId, and resets every
    /// parent's marker to "+".
    /// </summary>
    private void CollapseAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.ManageRowVisibility(ExpandCollapseAction.CollapseAll, string.Empty);
      this.grdOpmResultData.Cols[global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId].Visible = false;
      this.ResizeColumns();
      this.UpdateExpandColumn(ExpandCollapseAction.CollapseAll);
    }

    /// <summary>
    /// Disposes the component container when there is one, then lets TabPage dispose its child
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the component.
    /// </summary>
    private void InitializeComponent()
    {
            this.grdOpmResultData = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdOpmResultData)).BeginInit();
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(20, 22);
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.ExpandAllToolStripMenuItem_Click);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(20, 22);
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.CollapseAllToolStripMenuItem_Click);
            this.grdOpmResultData.Name = "grdOPMResultData";
            this.grdOpmResultData.Rows.DefaultSize = 17;
            this.grdOpmResultData.Location = new System.Drawing.Point(21, 40);
            this.grdOpmResultData.Dock = DockStyle.Fill;
            this.grdOpmResultData.AutoGenerateColumns = true;
            this.grdOpmResultData.AutoResize = false;
            this.grdOpmResultData.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdOpmResultData.ExtendLastCol = false;
            this.grdOpmResultData.ShowCellLabels = true;
            this.grdOpmResultData.ShowSort = false;
            this.grdOpmResultData.EditOptions = EditFlags.None;
            this.grdOpmResultData.Rows.DefaultSize = 20;
            this.grdOpmResultData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdOpmResultData.AllowSorting = AllowSortingEnum.None;
            this.grdOpmResultData.AllowDragging = AllowDraggingEnum.None;
            this.grdOpmResultData.AllowResizing = AllowResizingEnum.None;
            this.grdOpmResultData.SelectionMode = SelectionModeEnum.Row;
            this.grdOpmResultData.AllowEditing = false;
            this.grdOpmResultData.FocusRect = FocusRectEnum.None;
            this.grdOpmResultData.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.grdOpmResultData_OwnerDrawCell);
            this.grdOpmResultData.MouseHoverCell += new System.EventHandler(this.grdOpmResultData_MouseHoverCell);
            this.Controls.Add(this.grdOpmResultData);
            this.Name = "TablePage";
            this.Text = global::Ralsanex.FastReporter.PPMPlug350.Properties.Resource.OPMFTTxTable;
            this.UseVisualStyleBackColor = true;
            this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            ((System.ComponentModel.ISupportInitialize)(this.grdOpmResultData)).EndInit();
            this.ResumeLayout(false);
            
    }
  }
}
