/*
 * Handles the measurements grid's mouse, keyboard, sort, column-menu and closing events for this
 * part of MeasurementsWindow, and owner-draws its cells. Mouse down sets the selectedChanged flag
 * and picks the drag mode and context menu. Mouse up and key up then call
 * MeasurementSelectionChanged, with RetainActiveTab set to true around the call. Owner drawing
 * colours Status cells by their text, paints any column that has a companion "<name>_Verdict"
 * column through PaintForVerdictValues and DrawString, and centres an image in Diagnostics cells
 * that hold true. Column menu toggles update colConfigForSelectedFilter and, when no project path
 * is set, save it to application settings.
 */
#region

using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.AbstractClasses;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.CustomWindowAccessibleObject;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIController;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.UIConroller.Utils;
using Ralsanex.FastReporter.Services;
using Microsoft.ApplicationInsights;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.Utils;
using MeasurementCollection = Ralsanex.FastReporter.ContractLayer.MeasurementCollection;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

#endregion

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// This class is the Measurement Window.
    /// It contains all Methods and events connected to the Measurement Window.
    /// </summary>
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices
    {
        /// <summary>
        /// Runs only when filterType equals the Certification resource. Each column whose name
        /// contains "Standard" becomes an image column that maps the cell texts "Fail" and "Pass"
        /// to images, shows only the image, and is sized to its caption. BeforeSort calls it again
        /// after every sort it performs.
        /// </summary>
        private void drawPassFailMapOnStandardColumns()
        {
            if (filterType == Ralsanex.FastReporter.Common.Properties.Resources.Certification)
            {
                ListDictionary imageMap = new ListDictionary();
                imageMap.Add("Fail", global::Ralsanex.FastReporter.HostApplication.Properties.Resources.Fail);
                imageMap.Add("Pass", global::Ralsanex.FastReporter.HostApplication.Properties.Resources.Success);

                foreach (Column col in grdMeasurements.Cols)
                {
                    if (col.Name.Contains("Standard"))
                    {
                        col.DataType = typeof(Image);
                        (col).Style.ImageMap = imageMap;
                        col.Style.Display = DisplayEnum.ImageOnly;
                        // The width comes from the grid's own Graphics and font, and the using
                        // block disposes it. Example: a caption measuring 60.4 pixels becomes
                        // (int)60.4 + 15 = 75.
                        using (Graphics g = grdMeasurements.CreateGraphics())
                        {
                            col.Width = (int)g.MeasureString(col.Caption, grdMeasurements.Font).Width + 15;
                        }
                    }
                }
            }
        }
        private void grdMeasurements_MouseDown(object sender, MouseEventArgs e)
        {
            // The hit test is taken before any selection change below, so the header check uses
            // the row under the pointer.
            HitTestInfo hitinfo = grdMeasurements.HitTest(e.X, e.Y);
            // MouseRow > 0 leaves out the header row. MouseUp reads this flag to decide whether to
            // raise a selection change.
            if (e.Button == MouseButtons.Left && grdMeasurements.MouseRow > 0)
                selectedChanged = true;

            //MRT-2747
            if (e.Button == MouseButtons.Left)
            {
                // A press on the header row allows columns to be dragged into a new order, and a
                // press anywhere else allows rows to be dragged. Only the left button changes the
                // drag mode.
                if (hitinfo.Row == 0)
                {
                    grdMeasurements.AllowDragging = AllowDraggingEnum.Columns;
                }
                else
                {
                    grdMeasurements.AllowDragging = AllowDraggingEnum.Rows;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                //MRT-1584, While selecting mutiple measurements and right click on a row which is not selected, should not move the selected cell
                if (grdMeasurements.MouseCol >= grdMeasurements.Cols.Fixed &&
                    grdMeasurements.MouseRow >= grdMeasurements.Rows.Fixed)
                {
                    if (!grdMeasurements.Rows[grdMeasurements.MouseRow].Selected)
                    {
                        grdMeasurements.Row = grdMeasurements.MouseRow;
                        grdMeasurements.RowSel = -1;
                        grdMeasurements.Rows[grdMeasurements.MouseRow].Selected = true;
                        grdMeasurements.Col = grdMeasurements.MouseCol;
                    }
                }

                if (hitinfo.Row == 0)  //for header 
                {
                    // The Opening handler is removed from the old menu before the swap and added
                    // to the new one after it. This keeps ContextMenuStrip_Opening subscribed once
                    // to whichever menu is current, and repeated right-clicks would otherwise
                    // stack duplicate handlers.
                    if (grdMeasurements.ContextMenuStrip != null)
                    {
                        grdMeasurements.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                    }
                    // The header menu depends on the filter combo: the all-types menu when
                    // AllTypes is selected, otherwise the header menu.
                    grdMeasurements.ContextMenuStrip = cmbFilter.SelectedItem.Equals(Resources.AllTypes) ? allTypeContextMenu : headerContextMenu;

                    grdMeasurements.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                }
                else   //for cell
                {
                    if (grdMeasurements.ContextMenuStrip != null)
                    {
                        grdMeasurements.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                    }
                    grdMeasurements.ContextMenuStrip = DockWindowContextMenu;
                    grdMeasurements.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                }
            }

            // This check runs after the possible reselection above, so a row that was just
            // selected by the right-click also counts as a change.
            if (e.Button == MouseButtons.Right && grdMeasurements.RowSel > 0)
                selectedChanged = true;
        }
        /// <summary>
        /// Resets every column configuration of the current filter to its default order, width and
        /// visibility. The "FTTx" entry keeps its current Selected flag. RestoreColumnSettings then
        /// applies the configurations, and the FileName entry's resulting visibility goes to
        /// SetFileNameStatus. If no FileName entry exists, false is passed.
        /// </summary>
        private void restoreDefault_Click(object sender, EventArgs e)
        {
            Boolean isFileNameColumnSelected = false;
            foreach (ColumnConfiguration colProperty in colConfigForSelectedFilter)
            {
                colProperty.Order = colProperty.DefaultOrder;
                if (colProperty.Name != "FTTx")
                {
                    colProperty.Selected = colProperty.DefaultSelected;
                }
                colProperty.Width = colProperty.DefaultWidth;
                if (colProperty.Name.Equals("FileName"))
                {
                    isFileNameColumnSelected = colProperty.Selected;
                }
            }

            RestoreColumnSettings();
            SetFileNameStatus(isFileNameColumnSelected);
        }
        private void toolstripItem_CheckedChanged(object sender, EventArgs e)
        {
            ApplicationSetting appSetting = fastReporterHaServices.GetService<ApplicationSetting>();
            // The stored dictionary is loaded first so that the write-back below replaces only the
            // current filter's entry and keeps the others.
            tempContextMenuDictionary = appSetting.MeasurementWindowContextMenuDictionary;
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                // The menu item's Name is used as the grid column name and as the configuration
                // key.
                string colName = menuItem.Name;
               
                if (grdMeasurements.Cols.Contains(colName))
                {
                    grdMeasurements.Cols[colName].Visible = menuItem.Checked;
                }

                ColumnConfiguration colProperty = colConfigForSelectedFilter.Find
                    (config => config.Name == colName);

                if (colProperty == null)
                {
                    // If no exact match is found, the first configuration whose name is a
                    // substring of the item name is used, so an item named "X(1310)" matches a
                    // configuration named "X".
                    colProperty = colConfigForSelectedFilter.Find
                        (config => colName.Contains(config.Name));
                }

                // A multi-column configuration stands for several grid columns. Each name returned
                // by GetMatchedColumns is shown or hidden with the item.
                if (colProperty.IsMultiColumn)
                {
                    List<string> matchedColumns = GetMatchedColumns(colProperty);
                    if (matchedColumns.Count > 0)
                    {
                        foreach (var colInfo in matchedColumns)
                        {
                            grdMeasurements.Cols[colInfo].Visible = menuItem.Checked;
                        }
                    }
                }
                colProperty.Selected = menuItem.Checked;
            }

            if (menuItem != null && menuItem.Name.Equals("FileName"))
            {
                this.SetFileNameStatus(menuItem.Checked);
            }

            // Any column toggle marks the project as modified, whether or not a project path
            // exists.
            ProjectHandler.IsProjectModified = true;

            //Added for Custom Configuration 
            if (string.IsNullOrEmpty(ProjectHandler.ProjectPath))
            {
                // Without a project path, the column choice is saved in the application settings
                // under the key returned by GetFilterTypeforProjectConfig. The stored value is the
                // colConfigForSelectedFilter list object itself, and Settings.Default.Save writes
                // it out.
                string filterTypeProjectConfig = filterType;

                filterTypeProjectConfig = this.GetFilterTypeforProjectConfig(filterTypeProjectConfig);

                if (!tempContextMenuDictionary.ContainsKey(filterTypeProjectConfig))
                {
                    tempContextMenuDictionary.Add(filterTypeProjectConfig, colConfigForSelectedFilter);
                }
                else
                {
                    tempContextMenuDictionary[filterTypeProjectConfig] = colConfigForSelectedFilter;
                }

                appSetting.MeasurementWindowContextMenuDictionary = tempContextMenuDictionary;
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Sorting is taken over from the grid. The clicked column and its order are recorded in
        /// sortedColumn, the grid's own sort is cancelled through Handled and Cancel, and
        /// PerformSortOperation does the sort.
        /// </summary>
        private void grdMeasurements_BeforeSort(object sender, SortColEventArgs e)
        {
            if (grdMeasurements.Cols != null)
            {
                sortedColumn = grdMeasurements.Cols[e.Col];
                sortedColumn.Sort = e.Order;

            }

            e.Handled = true;
            e.Cancel = true;
            this.SourceModified = true;
            PerformSortOperation();

            // The pass/fail image map is applied again to the Standard columns after the sort
            // operation.
            drawPassFailMapOnStandardColumns();
        }

        private void grdMeasurements_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {               
                // Set by MouseDown for a left press on a data row or a right press with RowSel >
                // 0. RetainActiveTab is true only while MeasurementSelectionChanged runs.
                if (selectedChanged)
                {
                    fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = true;
                    MeasurementSelectionChanged(true);
                    fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = false;

                    if (e.Button == MouseButtons.Right)
                    {
                        // After a right-click selection change, the cell context menu is restored,
                        // replacing any header menu set in MouseDown.
                        grdMeasurements.ContextMenuStrip = DockWindowContextMenu;
                    }
                }
            }
            // Diagnostics open only on a left click with exactly one selected row whose selected
            // column is Diagnostics. The hit point is checked again below, so a click outside a
            // Diagnostics cell does nothing.
            if (e.Button == MouseButtons.Left && (grdMeasurements.Rows.Selected).Count == 1 &&
                            grdMeasurements.Cols.Contains("Diagnostics") &&
                            grdMeasurements.ColSel > -1 &&
                             grdMeasurements.Cols[grdMeasurements.ColSel].Name == "Diagnostics")
            {
                HitTestInfo hitTest = grdMeasurements.HitTest(e.X, e.Y);
                // Stores the click position in screen coordinates in the diagnosticpoint field.
                diagnosticpoint = grdMeasurements.PointToScreen(new Point(hitTest.X, hitTest.Y));

                if (hitTest.Type == HitTestTypeEnum.Cell && grdMeasurements.Cols[hitTest.Column].Name == "Diagnostics")
                {
                    bool value;
                    // TryParse leaves value false for any text other than "True" or "False", so a
                    // non-boolean cell never opens diagnostics.
                    bool.TryParse(grdMeasurements[grdMeasurements.RowSel, grdMeasurements.ColSel]
                        .ToString(), out value);
                    if (value)
                    {
                        // Lets pending window messages run before the diagnostics view opens. The
                        // measurement object is read from the same row's MeasurementColumn cell.
                        Application.DoEvents();
                        IMeasurement measurement = grdMeasurements[grdMeasurements.RowSel, grdMeasurements.Cols["MeasurementColumn"].Index]
                            as IMeasurement;
                        if (measurement != null)
                        {
                            measurement.ShowDiagnostics();
                        }
                    }
                }
            }
            // Gives keyboard focus back to the grid while the window is shown.
            if (this.Visible)
                this.grdMeasurements.Focus();
        }
        private void grdMeasurements_KeyUp(object sender, KeyEventArgs e)
        {
            // Only keys that move the current row raise a selection change: Return, Up, Down,
            // PageUp, PageDown, and Home or End when Shift or Control is held.
            bool isReturnOrArrowKey;
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Up:
                case Keys.Down:
                    isReturnOrArrowKey = true;
                    break;
                default:
                    isReturnOrArrowKey = false;
                    break;
            }
            bool isShiftDown;
            switch (e.KeyCode)
            {
                // isShiftDown is set by PageDown or PageUp whether or not Shift is pressed.
                case Keys.PageDown:
                    isShiftDown = true;
                    break;
                case Keys.PageUp:
                    isShiftDown = true;
                    break;
                default:
                    isShiftDown = false;
                    break;
            }
            bool isNavigateKey;
            // Example: End alone leaves isNavigateKey false, so with no other match the method
            // returns without notifying. Ctrl+End sets it true, so the selection change is raised.
            if (e.Shift || e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        isNavigateKey = true;
                        break;
                    case Keys.End:
                        isNavigateKey = true;
                        break;
                    default:
                        isNavigateKey = false;
                        break;
                }
            }
            else
                isNavigateKey = false;
            if (!isReturnOrArrowKey && !isShiftDown && !isNavigateKey)
                return;
            fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = true;
            MeasurementSelectionChanged(true);
            if (this.Visible)
                this.grdMeasurements.Focus();
            fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = false;
        }

        private void MeasurementsWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form is only hidden, so the same instance can be shown
            // again. The main form's measurements checkbox is cleared and the View menu is
            // refreshed to match.
            this.Hide();
            fastReporterHaServices.GetService<MainForm>().chkBoxMeasurements.Checked = false;
            fastReporterHaServices.GetService<ViewController>().UpdateViewMenuItems();
            e.Cancel = true;
        }

        private void grdMeasurements_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The header row is drawn by the grid without changes.
            if (e.Row == 0) return; //no action needed on header row...

            Rectangle r = e.Bounds;

            //Get start point where text should start from
            var start = new Point(r.Left, r.Top);
            // y starts at the cell's top edge. PaintForVerdictValues receives it by reference, and
            // DrawString moves it down by subCellHeight for each string drawn.
            var y = start.Y;



            // Status cells are found by caption, not by column name. Their style is replaced by
            // text: Pass uses a highlighted variant when the cell already has the grid's highlight
            // style, and Unknown also replaces the shown text with the style's UserData.
            if ((grdMeasurements.Cols[e.Col].Caption == Ralsanex.FastReporter.Common.Properties.Resources.Status))
            {
                if (e.Text == Ralsanex.FastReporter.Common.Properties.Resources.StatusPass)
                {
                    if (e.Style != null && e.Style.Name == grdMeasurements.Styles.Highlight.Name)
                    {
                        e.Style = GridStyles.StatusPassStyleHighLight;
                    }
                    else
                    {
                        e.Style = GridStyles.StatusPassStyle;
                    }
                }
                else if (e.Text == Ralsanex.FastReporter.Common.Properties.Resources.StatusFail)
                {
                    e.Style = GridStyles.StatusFailStyle;
                }
                else if (e.Text == Ralsanex.FastReporter.Common.Properties.Resources.StatusUnknown)
                {
                    e.Style = GridStyles.StatusUnknownStyle;
                    e.Text = e.Style.UserData.ToString();
                }

            }

            // A column named X is painted as a verdict column when a column named "X_Verdict"
            // exists. This check comes before the Diagnostics check, and PaintForVerdictValues
            // does all the drawing for such a cell.
            string verdictColumnName = GetVerdictColumnName(e.Col);

            if (grdMeasurements.Cols.Contains(verdictColumnName))
            {
                PaintForVerdictValues(e, ref r, ref start, ref y, verdictColumnName);
                return;
            }

            //Draw Diagnose Column
            if (grdMeasurements.Cols[e.Col].Name == "Diagnostics")
            {
                bool value;
                bool.TryParse(grdMeasurements[e.Row, e.Col].ToString(), out value);
                // A false or unparsable Diagnostics value leaves the method without any drawing
                // call here.
                if (value)
                {
                    //Fill the background color first
                    //otherwise image will overlap and exceed cell boundary
                    e.DrawCell(DrawCellFlags.Background);
                    e.DrawCell(DrawCellFlags.Border);

                    // The image is centred in the cell. Example: Left 100, Width 40, imageWidth 16
                    // gives x = 100 + 20 − 8 = 112.
                    e.Graphics.DrawImage(diagnosedImage,
                        new Point(r.Left + r.Width / 2 - imageWidth / 2, r.Top + r.Height / 2 - imageHeight / 2));
                    return;
                }

            }
            else
            {
                // All other cells are drawn in full with whatever style was chosen above, so the
                // Status styles take effect here.
                e.DrawCell(DrawCellFlags.All);
            }
        }

        private bool IsColNameSpan(int colIndex)
        {
            // Span columns are matched by exact name. The other classifiers below match
            // substrings, so one name can satisfy more than one: "LinkLoss" passes IsColNameLink
            // and also IsColNameFileType, because it contains "Loss".
            return grdMeasurements.Cols[colIndex].Name == "Span_Length" ||
                   grdMeasurements.Cols[colIndex].Name == "Span_Loss" ||
                   grdMeasurements.Cols[colIndex].Name == "Span_ORL";
        }

        private bool IsColNameOther(int colIndex)
        {
            return grdMeasurements.Cols[colIndex].Name.Contains("ORLA") ||
                   grdMeasurements.Cols[colIndex].Name.Contains("ORLB") ||
                   grdMeasurements.Cols[colIndex].Name.Contains("Polarity") ||
                   grdMeasurements.Cols[colIndex].Name.Contains("FiberLength");
        }

        private bool IsColNameLink(int colIndex)
        {
            // Only the "LinkOrl" test ignores case, by lowercasing both sides. The other tests in
            // these helpers are case-sensitive.
            return grdMeasurements.Cols[colIndex].Name.Contains("LinkLength") ||
                   grdMeasurements.Cols[colIndex].Name.Contains("LinkLoss") ||
                   grdMeasurements.Cols[colIndex].Name.ToLower().Contains("LinkOrl".ToLower());
        }

        private bool IsColNameLoss(int colIndex)
        {
            // "Length" must match exactly, while the other names match as substrings.
            return grdMeasurements.Cols[colIndex].Name.Contains("LossAToB") ||
                grdMeasurements.Cols[colIndex].Name.Contains("LossBToA") || grdMeasurements.Cols[colIndex].Name.Contains("Average") ||
                grdMeasurements.Cols[colIndex].Name.Contains("Worst") || grdMeasurements.Cols[colIndex].Name == "Length";
        }
        private bool IsColNameFileType(int colIndex)
        {
            return (grdMeasurements.Cols[colIndex].Name.Contains("power") ||
                grdMeasurements.Cols[colIndex].Name.Contains("Loss") ||
                grdMeasurements.Cols[colIndex].Name.Contains("relative") ||
                grdMeasurements.Cols[colIndex].Name.Contains("reference"));
        }

        private bool IsColNameCorrectionFactor(int colIndex)
        {
            return grdMeasurements.Cols[colIndex].Name.Contains("Upstream") ||
                grdMeasurements.Cols[colIndex].Name.Contains("Downstream") || grdMeasurements.Cols[colIndex].Name.Contains("Video") || grdMeasurements.Cols[colIndex].Name.Contains("Correction");
        }

        /// <summary>
        /// Returns the text from the last "(" to the end, brackets included: "Loss (1310 nm)" gives
        /// "(1310 nm)". A name without "(" gives an empty string. A null name throws inside the
        /// try, and the catch turns it into an empty string.
        /// </summary>
        private string GetWavelengthForOlmColumns(string strColumnName)
        {
            string wavelength = string.Empty;
            try
            {
                if (strColumnName.Contains("("))
                {
                    wavelength = strColumnName.Substring(strColumnName.LastIndexOf("(", System.StringComparison.Ordinal), strColumnName.Length - strColumnName.LastIndexOf("(", System.StringComparison.Ordinal));
                }
            }
            catch (Exception)
            {

            }
            return wavelength;
        }

        internal void SetFocus()
        {
            if (grdMeasurements != null)
            {
                // Sets the grid's highlight colour to the same RGB(0,167,237) used for selected
                // Pass verdict cells, and tells the main form the measurements view is active.
                // Nothing happens if the grid is null.
                grdMeasurements.Styles.Highlight.BackColor = Color.FromArgb(0, 167, 237);
                fastReporterHaServices.GetService<MainForm>().MeasurementOption = true;
            }
        }

        #region Add for label verdict

        private string GetVerdictColumnName(int colIndex)
        {
            // Example: a column named "LinkLoss" has the verdict column "LinkLoss_Verdict".
            return grdMeasurements.Cols[colIndex].Name + "_Verdict";
        }


        /// <summary>
        /// This method will paint the color for the verdict columns of the measurement grid
        /// </summary>
        private void PaintForVerdictValues(OwnerDrawCellEventArgs args, ref Rectangle bounds, ref Point point, ref int yLocation, string verdictColumnName)
        {
            // The background is drawn first and borders are not drawn. Each fill covers one band
            // of subCellHeight starting at yLocation, and the text goes over it.
            args.DrawCell(DrawCellFlags.Background);

            // If the value is null- default to unknown
            string verdict = Verdict.Unknown.ToString();
            string verdictColumn = verdictColumnName;
            // The verdict is read from the same row's verdict column. When that cell is null, the
            // verdict stays "Unknown" and only text is drawn.
            if (!string.IsNullOrEmpty(verdictColumn) && grdMeasurements.Cols.Contains(verdictColumn) && grdMeasurements.Rows[args.Row][verdictColumn] != null)
                verdict = grdMeasurements.Rows[args.Row][verdictColumn].ToString();

            if (!string.IsNullOrEmpty(verdict))
            {
                // Selected cells use separate brushes from unselected ones. An unselected Pass
                // cell gets no fill, only coloured text.
                if (grdMeasurements.IsCellSelected(args.Row, args.Col))
                {
                    if (verdict.Equals(Verdict.Fail.ToString()))
                    {
                        args.Graphics.FillRectangle(failBackgroundForSelectedCellBrush, point.X, yLocation, bounds.Width, subCellHeight);
                        DrawString(args, ref bounds, args.Text, ref yLocation, selectedCellDefaultBrush);
                    }
                    else if (verdict.Equals(Verdict.Pass.ToString()))
                    {
                        // These two brushes are created and disposed for each paint. The other
                        // brushes are fields that are reused.
                        using (var fillBrush = new SolidBrush(Color.FromArgb(0, 167, 237)))
                        using (var textBrush = new SolidBrush(ControlPaint.LightLight(Color.DarkGreen)))
                        {
                            args.Graphics.FillRectangle(fillBrush, point.X, yLocation,
                            bounds.Width, subCellHeight);
                            DrawString(args, ref bounds, args.Text, ref yLocation, textBrush);
                        }
                    }
                    else if (verdict.Equals(Verdict.Warning.ToString()))
                    {
                        args.Graphics.FillRectangle(warningBackgroundForSelectedCellBrush, point.X, yLocation, bounds.Width, subCellHeight);
                        using (var textBrush = new SolidBrush(ControlPaint.LightLight(Color.Black)))
                        {
                            DrawString(args, ref bounds, args.Text, ref yLocation, textBrush);
                        }
                    }
                    else
                    {
                        DrawString(args, ref bounds, args.Text, ref yLocation, selectedCellDefaultBrush);
                    }
                }
                else
                {
                    if (verdict.Equals(Verdict.Fail.ToString()))
                    {
                        args.Graphics.FillRectangle(failBackgroundBrush, point.X, yLocation, bounds.Width, subCellHeight);
                        DrawString(args, ref bounds, args.Text, ref yLocation, selectedCellDefaultBrush);
                    }
                    else if (verdict.Equals(Verdict.Pass.ToString()))
                    {
                        DrawString(args, ref bounds, args.Text, ref yLocation, passForgroundBrush);
                    }
                    else if (verdict.Equals(Verdict.Warning.ToString()))
                    {
                        args.Graphics.FillRectangle(warningBackgroundBrush, point.X, yLocation, bounds.Width, subCellHeight);
                        DrawString(args, ref bounds, args.Text, ref yLocation, blackBrush);
                    }
                    else
                    {
                        DrawString(args, ref bounds, args.Text, ref yLocation, blackBrush);
                    }
                }
            }
        }

        private void DrawString(OwnerDrawCellEventArgs args, ref Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            // A new 8.25pt Tahoma font is created and disposed for each string, independent of the
            // grid's font.
            using (var f = new Font("Tahoma", 8.25f, FontStyle.Regular))
            {
                float textHeight = args.Graphics.MeasureString(text, f).Height;
                // Text is centred against the whole cell height, not subCellHeight, and inset 3
                // pixels from the left. Example: yLocation 20, height 22, text height 13.6 gives
                // 20 + round(4.2) = 24.
                int yAligned = yLocation + (int)Math.Round((bounds.Height - textHeight) / 2);
                args.Graphics.DrawString(text, f, brush, new Point(bounds.Left + 3, yAligned));
            }
            // Moves the next string down one band, which also updates the caller's variable
            // through ref.
            yLocation += subCellHeight;
        }

        #endregion

        private void MeasurementsWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (DotNetBarDockForm.BarState == eBarState.AutoHidden || this.IsIdentifiersMeasurementWindow)
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    SetAllRowsSelected();
                    if (this.IsIdentifiersMeasurementWindow)
                    {
                        Activate();
                    }
                    else
                    {
                        // After selecting all rows, the window registered as the
                        // MeasurementsWindow service is activated, not necessarily this instance.
                        fastReporterHaServices.GetService<MeasurementsWindow>().Activate();
                    }
                }
                else if (e.Control && e.KeyCode == Keys.I)
                {
                    SetInvertSelection();
                }
            }

            //MRT-1575
            if (e.KeyCode == Keys.Delete)
            {

                // The scroll position is saved before Delete and restored after it, so the view
                // stays where the user was.
                Point point = grdMeasurements.ScrollPosition;
                Delete();
                grdMeasurements.ScrollPosition = point;

            }

            //MRT-2747
            if (e.Control)
            {
                // Any key pressed with Control clears the grid's CtrlKeyPressed flag.
                grdMeasurements.CtrlKeyPressed = false;
            }
        }
        private void grdMeasurements_Click(object sender, EventArgs e)
        {
            // Clicking or entering the window sets the main form's MeasurementOption, and leaving
            // clears it.
            fastReporterHaServices.GetService<MainForm>().MeasurementOption = true;
        }

        private void MeasurementsWindow_Enter(object sender, EventArgs e)
        {
            fastReporterHaServices.GetService<MainForm>().MeasurementOption = true;
        }

        private void MeasurementsWindow_Leave(object sender, EventArgs e)
        {
            fastReporterHaServices.GetService<MainForm>().MeasurementOption = false;
        }

        /// <summary>
        /// MRT-2470
        /// Modifies the Default Sorting. Now after the Selection or Reoogranization of Columns Sort should persist.
        /// </summary>
        public void SortData()
        {
            // Collects the measurements of every test file in the files window, in file order,
            // refreshes the grid with them and then reapplies the ordering through
            // SetOrderedMeasurements(true).
            List<ITestFile> filesInFilesWindow = DataPool.GetTestFilesByFilesWindowData();

            List<IMeasurement> measurements = new List<IMeasurement>();
            filesInFilesWindow.ForEach(file => measurements.AddRange(file.Measurements));

            this.RefreshMeasurementWindow(measurements);

            this.SetOrderedMeasurements(true);
                     
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }
    }
}
