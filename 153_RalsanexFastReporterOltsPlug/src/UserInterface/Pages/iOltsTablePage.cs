/*
 * Shows OLTS measurement results in a C1FlexGrid tab page. It builds one DataTable whose schema
 * comes from the first measurement, then merges into it the result table each measurement stores
 * under a bidirectional or unidirectional page key, with rows from a selected reference file
 * merged ahead of the others. After binding, the grid is styled: header captions are split onto
 * two lines, widths are fixed or measured, alignment is set, and status and object columns stay
 * hidden beside the visible values. Owner drawing reads each value's hidden status column to paint
 * pass and fail colors, and draws an icon where diagnostics exist. A left click reads the selected
 * row's hidden objects and pops up a threshold bubble or a diagnostic form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;

using C1.Win.C1FlexGrid;
using System.ComponentModel;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    /// <summary>
    /// Tab page holding a single grid. The page owns the grid, the bold header font and the
    /// diagnosed icon, and releases them in Dispose. The whole table is rebuilt in the constructor
    /// and again on every UpdateTabPage call with a non-empty list.
    /// </summary>
    internal class iOltsTablePage : System.Windows.Forms.TabPage, ITabPage
    {
        private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid grdOltsResultTable;
        /// <summary>
        /// Created in InitializeComponents and disposed in Dispose when the page is disposed
        /// explicitly.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Replaced on every InitOltsResultTable call that receives measurements. It holds the
        /// visible values and also the status and object columns that the drawing and click
        /// handlers read by name from the bound grid.
        /// </summary>
        private ResultDataTable resultOltsDataTable;

        /// <summary>
        /// Loaded from resources on the first InitOltsResultTable call and reused for every
        /// Diagnostics cell afterwards. It is disposed with the page.
        /// </summary>
        private System.Drawing.Image diagnosedImage;
        /// <summary>
        /// Bold font for the header row. ApplyStyle replaces it on every call and disposes the
        /// previous instance only after the header row uses the new one.
        /// </summary>
        private System.Drawing.Font headerFont;
        /// <summary>
        /// Icon size in pixels. The same values center the icon in OwnerDrawCell and bound the
        /// clickable area in ShowDiagnosticInBubbleWindow, so changing them moves both together.
        /// </summary>
        private const int IMAGE_WIDTH = 16;
        private const int IMAGE_HEIGHT = 16;

        /// <summary>
        /// This property gets if the tabpage needs updating or not
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// This is the main constructor of the class
        /// </summary>
        /// <param name="oltsMeasurements"></param>
        public iOltsTablePage(List<IMeasurement> oltsMeasurements)
        {
            // The grid must exist before InitOltsResultTable binds data to it. SetDpi runs last so
            // that scaling applies to the grid after it has been filled and styled.
            InitializeComponents();
            SaveScrolPosition();
            InitOltsResultTable(oltsMeasurements);
            SetDpi();
        }

        /// <summary>
        /// Placeholder for saving the scrollbar position of the table page
        /// </summary>
        public void SaveScrolPosition()
        {
        }

        /// <summary>
        /// This method is used to update the ITU-T table page
        /// </summary>
        /// <param name="oltsMeasurements"></param>
        public void UpdateOltsTabPage(List<IMeasurement> oltsMeasurements)
        {
            this.SaveScrolPosition();
            // Detaching the old view first lets the grid drop its generated columns before
            // InitOltsResultTable creates a new table and binds it.
            this.grdOltsResultTable.DataSource = null;
            this.InitOltsResultTable(oltsMeasurements);
        }

        /// <summary>
        /// This is the method that applies the styles
        /// </summary>
        private void ApplyStyle()
        {
            // Runs after each binding so the freshly generated columns get these settings. It sets
            // the grid-wide behavior flags first, then alignment, caption and width for each
            // column, and finally the header row style.
            this.grdOltsResultTable.FocusRect = FocusRectEnum.None;
            this.grdOltsResultTable.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            this.grdOltsResultTable.ExtendLastCol = true;
            this.grdOltsResultTable.AllowDragging = AllowDraggingEnum.None;
            this.grdOltsResultTable.AllowResizing = AllowResizingEnum.None;
            this.grdOltsResultTable.AllowSorting = AllowSortingEnum.None;
            this.grdOltsResultTable.SelectionMode = SelectionModeEnum.Row;
            // With no fixed columns, data starts in column 0 and the grid shows no row-header
            // column.
            this.grdOltsResultTable.Cols.Fixed = 0;
            this.grdOltsResultTable.AllowEditing = false;
            // 1 + 18 * 2 = 37 pixels gives the header row room for two lines of text. This matches
            // the captions that the loop below splits with a line break.
            this.grdOltsResultTable.Rows[0].Height = 1 + 18 * 2;             //Bug 25389: table title must show correctly at maximum dpi settings//
            // Alignment is decided from the caption, not the name. A caption changed before
            // ApplyStyle, such as the TcVerificationAToB column renamed when there is no duplex
            // measurement, therefore changes the alignment. Numeric result columns go right,
            // Diagnostics is centered, and every other column goes left.
            foreach (C1.Win.C1FlexGrid.Column grdColumn in this.grdOltsResultTable.Cols)
            {
                //alignment row//
                if (this.IsColumnRightAlign(grdColumn.Caption))
                {
                    grdColumn.TextAlign = TextAlignEnum.RightCenter;
                }
                else if (grdColumn.Name == OltsResultsColumnsName.Diagnostics)
                {
                    grdColumn.TextAlign = TextAlignEnum.CenterCenter;
                }
                else
                {
                    grdColumn.TextAlign = TextAlignEnum.LeftCenter;
                }

                //Format a line break for units
                string[] arrCaption = grdColumn.Caption.Split(new Char[] { '(' });

                // arrCaption holds the caption split at '('. For example "Loss (dB)" gives "Loss "
                // and "dB)". Only arrCaption[0], the text before the first '(', is measured below,
                // so a units suffix does not widen the column.
                Size szl = new Size();

                // The column named Resource.TestCordVerification is split by words instead of at
                // '('. A caption with at least four space-separated words becomes the first two
                // words, a line break, then the next two: "W1 W2 W3 W4" becomes "W1 W2\nW3 W4".
                // With three or fewer words the caption stays as it is.
                if (Resource.TestCordVerification == grdColumn.Name)
                {
                    string[] parTc = grdColumn.Caption.Split(new Char[] { ' ' });
                    if (parTc.Length > 3)
                    {
                        grdColumn.Caption = parTc[0] + " " + parTc[1] + "\n" + parTc[2] + " " + parTc[3];
                    }
                }
                else if (arrCaption.Length > 1)
                {
                    // Other captions containing '(' get a line break in front of it, so "Loss
                    // (dB)" is shown as "Loss " above "(dB)".
                    grdColumn.Caption = arrCaption[0] + "\n(" + arrCaption[1];
                }

                // A bold font like the header font set at the end of ApplyStyle is used, so the
                // measured width reflects how the caption is actually drawn. It is disposed right
                // after measuring.
                using (Font boldFont = new Font(grdOltsResultTable.Font, FontStyle.Bold))
                {
                    szl = TextRenderer.MeasureText(arrCaption[0], boldFont);
                }

                //Bug 25389: calculate the width for multiple dpi settings//
                if (grdColumn.Caption.Equals(OltsResultsColumnsName.Identifiers))
                {
                    grdColumn.Width = 150;
                }
                else if (grdColumn.Name.Equals(OltsResultsColumnsName.Diagnostics))
                {
                    grdColumn.Width = 40;
                    // The Diagnostics header is blanked; its cells show only the icon painted in
                    // OwnerDrawCell.
                    grdColumn.Caption = " ";
                }
                else if (grdColumn.Name.Equals(OltsResultsColumnsName.Orla)
                    || (grdColumn.Name.Equals(OltsResultsColumnsName.Orlb)))
                {
                    grdColumn.Width = 50; //Hardcoded sizes for this columns
                }
                else if (grdColumn.Name.Equals(OltsResultsColumnsName.ReferenceDateTime))
                {
                    grdColumn.Width = 185;
                }
                else
                {
                    // Width is the measured caption width plus 20 pixels, with a floor of 90. A
                    // caption measuring 55 gives max(75, 90) = 90; one measuring 100 gives 120.
                    int maxColWidth = (szl.Width + 20) > 90 ? (szl.Width + 20) : 90;
                    grdColumn.Width = maxColWidth;
                }

                int szlhight = szl.Height;
            }
            this.grdOltsResultTable.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            // The old font is kept until the header row points at the new one, and only then
            // disposed. The row therefore never refers to a disposed font.
            Font oldHeaderFont = this.headerFont;
            this.headerFont = new Font(grdOltsResultTable.Font, FontStyle.Bold);
            this.grdOltsResultTable.Rows[0].StyleDisplay.Font = this.headerFont;
            if (oldHeaderFont != null)
            {
                oldHeaderFont.Dispose();
            }
            this.grdOltsResultTable.Styles[C1.Win.C1FlexGrid.CellStyleEnum.SelectedRowHeader].BackColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// This method determines if a column should be right align
        /// </summary>
        /// <param name="strColumnName"></param>
        /// <returns></returns>
        private bool IsColumnRightAlign(string strColumnName)
        {
            // Compares a caption by value with the column-name constants, so the result is true
            // only while the caption still equals one of them. ApplyStyle calls it before the same
            // loop pass splits the caption with a line break. The list holds WaveLength,
            // LossMargin and the numeric result columns.
            bool isRightAlign = false;
            if (strColumnName == OltsResultsColumnsName.WaveLength ||
                strColumnName == OltsResultsColumnsName.LossAverage ||
                strColumnName == OltsResultsColumnsName.LossMargin ||
                strColumnName == OltsResultsColumnsName.Length ||
                strColumnName == OltsResultsColumnsName.LossAToB ||
                strColumnName == OltsResultsColumnsName.RefAToB ||
                strColumnName == OltsResultsColumnsName.LossBToA ||
                strColumnName == OltsResultsColumnsName.RefBToA ||
                strColumnName == OltsResultsColumnsName.TcVerification ||
                strColumnName == OltsResultsColumnsName.Loss ||
                strColumnName == OltsResultsColumnsName.Reference ||
                strColumnName == OltsResultsColumnsName.WorstLoss ||
                strColumnName == OltsResultsColumnsName.TcVerificationAToB ||
                strColumnName == OltsResultsColumnsName.TcVerificationBToA)
            {
                isRightAlign = true;
            }
            return isRightAlign;
        }

        /// <summary>		
        /// This method initializes the COnnectorResultGrid
        /// </summary>	
        /// <returns>void</returns>		
        private void InitOltsResultTable(List<IMeasurement> oltsMeasurements)
        {
            // The icon is loaded only once and kept for the page's lifetime, across rebuilds.
            if (diagnosedImage == null)
            {
                diagnosedImage = Resource.Diagnosed;
            }
            // Key used to read each measurement's stored result table. It stays the unidirectional
            // key when the list is empty or when the first measurement is not Bidir.
            string strPageId = "iOltsUnidirTablePage";
            // Duplex presence is computed for the whole list. Besides going to the table builder,
            // it decides after binding whether the TcVerificationAToB column gets the
            // TcVerification caption.
            bool hasDuplex = OltsFileProcessing.ContainsDuplexMeasurement(oltsMeasurements);
            if (oltsMeasurements.Count > 0)
            {
                List<ValueFormula> arrLossFormula = OltsFileProcessing.GetLossFormula(oltsMeasurements);

                // Schema, direction and identifiers come from the first measurement, and the loss
                // formulas come from the whole list. Every later Merge is shaped by this table:
                // with MissingSchemaAction.Ignore, columns that other stored tables have and this
                // schema lacks are dropped.
                iOltsResultDataTable resultManager = new iOltsResultDataTable(oltsMeasurements[0],oltsMeasurements[0].Direction,Utilities.GetIdentifiers(oltsMeasurements[0]),arrLossFormula, hasDuplex);

                // The first measurement's direction decides both the table layout and which stored
                // table, bidirectional or unidirectional, is read from every measurement below.
                if (oltsMeasurements[0].Direction == MeasurementDirection.Bidir)
                {
                    strPageId = "iOltsBidirTablePage";
                    this.resultOltsDataTable = (ResultDataTable) resultManager.CreateOltsBidirResultTable();
                }
                else
                {
                    this.resultOltsDataTable = (ResultDataTable) resultManager.CreateOltsUnidirResultTable();
                }
            }
            // The reference file comes from the file window service. Its rows are merged ahead of
            // all others only when that file is among the selected files.
            IFileWindowServices fileWindowSrv = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            ITestFile referenceFileDummy = fileWindowSrv.RefrenceFile;
            bool hasReferenceColumns = false;
            if (fileWindowSrv.SelectedFiles.Contains(referenceFileDummy))
            {
                foreach (IMeasurement lMeasurement in referenceFileDummy.Measurements)
                {
                    // Only reference measurements that are also in the displayed list are merged.
                    // hasReferenceColumns becomes true for such a measurement even when it has no
                    // stored table.
                    if (oltsMeasurements.Contains(lMeasurement))
                    {
                        ResultDataTable resultTable = (ResultDataTable) lMeasurement.MeasurementResultData[strPageId];
                        if (resultTable != null)
                        {
                            this.resultOltsDataTable.Merge(resultTable, false, MissingSchemaAction.Ignore);
                        }
                        hasReferenceColumns = true;
                    }
                }
            }
            // The second pass merges the rest. Once reference rows were added, measurements whose
            // test file name equals the reference file's are skipped. Example: M1 from reference
            // file R and M2 from file F, with R selected. M1 is merged in the first loop and
            // skipped here, then M2 is merged, so R's rows precede F's.
            foreach (IMeasurement lMeasurement in oltsMeasurements)
            {
                if (!hasReferenceColumns || referenceFileDummy.FileName != lMeasurement.TestFile.FileName)
                {
                    ResultDataTable resultTable = (ResultDataTable) lMeasurement.MeasurementResultData[strPageId];
                    if (resultTable != null)
                    {
                        // With preserveChanges false, incoming values overwrite rows that match on
                        // a primary key if the table defines one; without a key, each merged row
                        // is appended.
                        this.resultOltsDataTable.Merge(resultTable, false, MissingSchemaAction.Ignore); //DEF6039: the row of the reference file is merged only once
                    }
                }
            }

            // The view is taken before the blank row is appended. DefaultView follows its table,
            // so the appended row still appears in the grid.
            DataView resultOltsDataTableView = this.resultOltsDataTable.DefaultView;
            AppendBiBlankRow(resultOltsDataTable);

            // Redraw is turned off and owner drawing suspended while binding and styling, so no
            // half-built grid is painted. Both are restored at the end of this method.
            this.grdOltsResultTable.Redraw = false;
            this.grdOltsResultTable.DrawMode = DrawModeEnum.Normal;

            // Binding generates the columns from the table. The caption change and ApplyStyle
            // below must come after this point because they work on those generated columns.
            this.grdOltsResultTable.DataSource = resultOltsDataTableView;

            // PTS: 59217 - OLTS Customer Cord: the TC verification A->B column gets the TC verification caption
            if (!hasDuplex && grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TcVerificationAToB))
                grdOltsResultTable.Cols[OltsResultsColumnsName.TcVerificationAToB].Caption = OltsResultsColumnsName.TcVerification;

            // Must follow the binding and the caption change above, since it reads the captions of
            // the generated columns to choose alignment and width.
            this.ApplyStyle();

            //Autofit Size of rows.
            this.grdOltsResultTable.AutoSizeRows(
                1,
                0,
                this.grdOltsResultTable.Rows.Count,
                this.grdOltsResultTable.Cols.Count,
                0,
                AutoSizeFlags.SameSize); // Bug21298: OLTS ITUT Fas Test table does not auto fit row size.

            //Autofit the size of the columns
            this.grdOltsResultTable.AllowResizing = AllowResizingEnum.Columns;
            // Grid-level column resizing is enabled, but every column is then locked. Only the
            // Identifiers column, unlocked below, can be resized by the user.
            foreach (Column dr in this.grdOltsResultTable.Cols)
            {
                dr.AllowResizing = false;
            }
            //Hardcoded with resource Manager = "IDENTIFIERS"
            if (grdOltsResultTable.Cols.Contains(ServiceRepository.ResourceManager.GetString("Identifiers")))
            {
                this.grdOltsResultTable.Cols[ServiceRepository.ResourceManager.GetString("Identifiers")].AllowResizing = true; //PTS 58398&D003925p_32872, turning on to resize.
            }

            // Switching back to OwnerDraw makes grdOltsResultTable_OwnerDrawCell paint the
            // pass/fail colors and the diagnostic icons.
            grdOltsResultTable.Redraw = true;
            grdOltsResultTable.DrawMode = DrawModeEnum.OwnerDraw;
        }

        /// <summary>
        /// This method is used to append a blank row if a unidirectional
        /// measurement is placed in a bidirectional file
        /// </summary>
        /// <param name="resultDataTable"></param>
        private void AppendBiBlankRow(ResultDataTable resultDataTable)
        {
            // Selects rows whose Identifiers value is null or equal to 'A'. A blank row is
            // appended only when the table has at most one row and none of them matches. A single
            // row with Identifiers "F1" gets an empty row added after it, and an empty table also
            // gets one.
            DataRow[] qrrs = resultDataTable.Select("ISNULL([" + OltsResultsColumnsName.Identifiers + "],'A')='A'");
            if (resultDataTable.Rows.Count <= 1 && qrrs.Length == 0)
            {
                DataRow dr = resultDataTable.NewRow();
                // InsertAt with index Rows.Count places the new row last, the same position Add
                // would use.
                resultDataTable.Rows.InsertAt(dr, resultDataTable.Rows.Count);
            }
        }

        /// <summary>
        /// This method is used to hide unecessary columns
        /// </summary>
        private void FormatOltsGridTable()
        {
            // Status columns stay in the grid, only hidden, because ApplyPassFailStyle reads them
            // by name for every cell it draws. The two object columns are hidden the same way and
            // read when a cell is clicked.
            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.LossAverageStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.LossAverageStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.WorstLossStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.WorstLossStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.LossAToBStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.LossAToBStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.LossBToAStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.LossBToAStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.LengthStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.LengthStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.LossStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.LossStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TcVerificationStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.TcVerificationStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.OrlaStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.OrlaStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.OrlbStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.OrlbStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TcVerificationAToBStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.TcVerificationAToBStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TcVerificationBToAStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.TcVerificationBToAStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.ReferenceStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.ReferenceStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.RefAToBStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.RefAToBStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.RefBToAStatus))
                grdOltsResultTable.Cols[OltsResultsColumnsName.RefBToAStatus].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.MeasureResultObject))
                grdOltsResultTable.Cols[OltsResultsColumnsName.MeasureResultObject].Visible = false;

            if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.DiagnosticsResultObject))
                grdOltsResultTable.Cols[OltsResultsColumnsName.DiagnosticsResultObject].Visible = false;

            // TestUnits is hidden only when the selected measurement type is "OLTS". Its cell text
            // is still read in ShowMarginValuesInBubbleWindow to choose the fiber results.
            if (ServiceRepository.MeasurementWindowService.SelectedType == "OLTS" && grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TestUnits))
                grdOltsResultTable.Cols[OltsResultsColumnsName.TestUnits].Visible = false;

        }

        /// <summary>
        /// This method is used to initialize the controls
        /// </summary>
        private void InitializeComponents()
        {
            // Builds the grid between BeginInit/SuspendLayout and EndInit/ResumeLayout, so the
            // property changes are applied together rather than one by one.
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iOltsTablePage));
            this.grdOltsResultTable = new Common.UI.Controls.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdOltsResultTable)).BeginInit();
            this.SuspendLayout();
            // 
            // grdOltsResultTable
            // 
            resources.ApplyResources(this.grdOltsResultTable, "grdiOltsResultTable");
            this.grdOltsResultTable.Name = "OLTSTABLEGRID";
            // Default height for data rows. The header row is made taller later in ApplyStyle.
            this.grdOltsResultTable.Rows.DefaultSize = 17;
            this.grdOltsResultTable.Location = new System.Drawing.Point(21, 40);
            this.grdOltsResultTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOltsResultTable.ShowCellLabels = true;
            this.grdOltsResultTable.Cols.RemoveRange(0, 10); //Remove the first ten columns added by C1Flex//
            // Columns are generated from the bound table, so column names equal DataTable column
            // names.
            this.grdOltsResultTable.AutoGenerateColumns = true;
            this.grdOltsResultTable.ShowSort = false;
            this.grdOltsResultTable.Parent = this;
            this.grdOltsResultTable.DrawMode = DrawModeEnum.OwnerDraw;
            // Each refresh from the data source runs FormatOltsGridTable, so the status and object
            // columns are hidden again after every rebinding.
            this.grdOltsResultTable.AfterDataRefresh += new ListChangedEventHandler(this.grdOltsResultTable_AfterDataRefresh);
            //
            //    this
            //
            resources.ApplyResources(this, "this");

            this.Controls.Add(this.grdOltsResultTable);

            this.Text = Resource.FasTestTable;

            this.Name = "TablePage";
            this.UseVisualStyleBackColor = true;
            // PTS 62848 & 62905
            this.grdOltsResultTable.OwnerDrawCell += new OwnerDrawCellEventHandler(this.grdOltsResultTable_OwnerDrawCell);
            // 
            // In order to hightlight the selected row, when click with mouse
            //
            this.grdOltsResultTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdiOltsResultTable_MouseUp);

            ((System.ComponentModel.ISupportInitialize)(this.grdOltsResultTable)).EndInit();
            this.ResumeLayout(false);
        }

        // In order to highlight the status of select cell.
        /// <summary>
        /// This method is used to to cell positions and apply colors if failed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdOltsResultTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Header rows are left to the grid's default drawing.
            if (e.Row < grdOltsResultTable.Rows.Fixed)
            {
                return;
            }
            // Background and border are drawn for every data cell. Content is drawn only by the
            // branches below: a result column through ApplyPassFailStyle, the Diagnostics column
            // as an icon, and any other column by the final else.
            e.DrawCell(DrawCellFlags.Background);
            e.DrawCell(DrawCellFlags.Border);

            // With only the header row there is nothing to show, so cells get just their
            // background and border.
            if (this.grdOltsResultTable.Rows.Count > 1)
            {
                // Each result column is paired with its hidden status column. These 14 columns are
                // exactly the set in CheckResultAppliedColumns, so a new result column needs an
                // entry in both places.
                if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.LossAverage)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.LossAverageStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.WorstLoss)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.WorstLossStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Length)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.LengthStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.LossAToB)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.LossAToBStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.LossBToA)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.LossBToAStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.TcVerification)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.TcVerificationStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Loss)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.LossStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.TcVerificationAToB)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.TcVerificationAToBStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.TcVerificationBToA)
                {
                    this.ApplyPassFailStyle(e, OltsResultsColumnsName.TcVerificationBToAStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Reference)
                {
                    ApplyPassFailStyle(e, OltsResultsColumnsName.ReferenceStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.RefAToB)
                {
                    ApplyPassFailStyle(e, OltsResultsColumnsName.RefAToBStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.RefBToA)
                {
                    ApplyPassFailStyle(e, OltsResultsColumnsName.RefBToAStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Diagnostics)
                {
                    // The icon is drawn only when the row's hidden DiagnosticsResultObject cell
                    // holds a non-empty DiagnosticLine list; otherwise the cell stays blank.
                    if (grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.DiagnosticsResultObject))
                    {
                        List<DiagnosticLine> diagData = GetDiagnosticData(e.Row);

                        if (diagData != null && diagData.Count > 0)
                        {
                            Rectangle rect = e.Bounds;

                            // Centers the 16x16 icon. A cell at left 300 with width 40 gives x =
                            // 300 + 20 - 8 = 312, and the y position is worked out the same way
                            // from top and height.
                            e.Graphics.DrawImage(this.diagnosedImage, new Point(rect.Left + (rect.Width / 2) - IMAGE_WIDTH / 2, rect.Top + (rect.Height / 2) - IMAGE_HEIGHT / 2));
                        }
                    }
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Orla)
                {
                    ApplyPassFailStyle(e, OltsResultsColumnsName.OrlaStatus);
                }
                else if (grdOltsResultTable.Cols[e.Col].Name == OltsResultsColumnsName.Orlb)
                {
                    ApplyPassFailStyle(e, OltsResultsColumnsName.OrlbStatus);
                }
                else
                {
                    e.DrawCell(DrawCellFlags.Content);
                }
            }
        }

        /// <summary>
        /// The method apply the passfailstyle depending on the result status of the row
        /// </summary>
        /// <param name="e"></param>
        //Bug 26427, PTS 60314- OLTS -PASS/FAIL highlighting missing when Waveslength are shown as Placeholders 
        private void ApplyPassFailStyle(OwnerDrawCellEventArgs e, string strStatusColumnName)
        {
            // Draws only the cell text, right-aligned, in colors chosen from the status; the
            // caller has already painted background and border.
            Rectangle r = e.Bounds;
            Point p = new Point(r.Left, r.Top);
            // yLocation starts at the cell top and is passed by reference to DrawString. If there
            // is no WaveLength column, or the row's WaveLength cell is empty, nothing more is
            // drawn, so the value text is not shown at all.
            int yLocation = p.Y;

            //For placeholder lines, ignore pass/fail
            //PC and CL columns don't have waveslengths and
            //should be counted
            if (this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.WaveLength) &&
                    !String.IsNullOrEmpty(this.grdOltsResultTable[e.Row, OltsResultsColumnsName.WaveLength].ToString()))
            {
                Verdict verdict = Verdict.Unknown;
                // The value 3 matches neither branch below, so the verdict stays Unknown when the
                // status column is missing or its cell is empty. Int32.TryParse writes 0 when
                // parsing fails, so a non-numeric status text is handled the same as 0.
                int iResult = 3;
                

                if (this.grdOltsResultTable.Cols.Contains(strStatusColumnName) && 
                    !String.IsNullOrEmpty(this.grdOltsResultTable[e.Row, strStatusColumnName].ToString()))
                {                    
                    Int32.TryParse(this.grdOltsResultTable[e.Row, strStatusColumnName].ToString(), out iResult);
                }

                // Status 0 gives Fail and 1 gives Pass; any other number leaves the verdict
                // Unknown.
                if (iResult == 0)
                {
                    verdict = Verdict.Fail;
                }
                else if (iResult == 1)
                {
                    verdict = Verdict.Pass;
                }

                // For selected cells, Fail gets a light red fill with white text and Pass a royal
                // blue fill with light green text. Anything else gets white text over the
                // background the caller drew. Fills stop one pixel short of the right and bottom
                // edges, leaving the border visible.
                if (this.grdOltsResultTable.IsCellSelected(e.Row, e.Col))
                {
                    if (verdict == Verdict.Fail)
                    {
                        using (Brush myBrush = new SolidBrush(ControlPaint.LightLight(Color.Red)))
                        {
                            e.Graphics.FillRectangle(myBrush, p.X, yLocation, r.Width - 1, r.Height - 1);
                        }

                        using (Brush whiteBrush = new SolidBrush(Color.White))
                        {
                            this.DrawString(e, ref r, e.Text, ref yLocation, whiteBrush);
                        }
                    }
                    else
                    {
                        //Bug Report TA-2901: keep the pass and fail colors after a selection has been done.
                        if (verdict == Verdict.Pass)
                        {
                            using (Brush blueBrush = new SolidBrush(Color.RoyalBlue))
                            {
                                e.Graphics.FillRectangle(blueBrush, p.X, yLocation, r.Width - 1, r.Height - 1);
                            }
                            using (Brush lightGreenBrush = new SolidBrush(ControlPaint.LightLight(Color.ForestGreen)))
                            {
                                this.DrawString(e, ref r, e.Text, ref yLocation, lightGreenBrush);
                            }
                        }
                        else
                        {
                            using (Brush blackBrush = new SolidBrush(Color.White))
                            {
                                this.DrawString(e, ref r, e.Text, ref yLocation, blackBrush);
                            }
                        }
                    }
                }
                else
                {
                    // For unselected cells, Fail gets a red fill with white text, Pass gets green
                    // text with no fill, and Unknown gets black text.
                    SizeF mySize = e.Graphics.MeasureString(e.Text, this.Font);

                    if (verdict == Verdict.Fail)
                    {
                        using (Brush myBrush = new SolidBrush(Color.Red))
                        {
                            e.Graphics.FillRectangle(myBrush, p.X, yLocation, r.Width - 1, r.Height - 1);
                        }
                        using (Brush whiteBrush = new SolidBrush(Color.White))
                        {
                            this.DrawString(e, ref r, e.Text, ref yLocation, whiteBrush);
                        }
                    }
                    else if (verdict == Verdict.Pass)
                    {
                        using (Brush greenBrush = new SolidBrush(Color.Green))
                        {
                            this.DrawString(e, ref r, e.Text, ref yLocation, greenBrush);
                        }
                    }
                    else
                    {
                        using (Brush blackBrush = new SolidBrush(Color.Black))
                        {
                            this.DrawString(e, ref r, e.Text, ref yLocation, blackBrush);
                        }
                    }
                }
            }
            return;
        }


        /// <summary>
        /// This method is used to draw the texts once the cell is colored red
        /// </summary>
        /// <param name="e"></param>
        /// <param name="bounds"></param>
        /// <param name="text"></param>
        /// <param name="yLocation"></param>
        /// <param name="brush"></param>
        /// <returns>void</returns>
        private void DrawString(OwnerDrawCellEventArgs e, ref Rectangle bounds, String text, ref int yLocation, Brush brush)
        {
            // Right-aligns the text 3 pixels from the cell's right edge, measured with the page
            // font. A right edge of 200 and a measured width of 40.6 give x = 200 - (40 + 3) =
            // 157. The text is drawn at yLocation, the cell top, without vertical centering.
            SizeF mySize = e.Graphics.MeasureString(text, this.Font);

            e.Graphics.DrawString(text, this.Font, brush, new Point(bounds.Right - ((int)(mySize.Width) + 3), yLocation));
            // Advances the caller's yLocation by one cell height. The callers here draw a single
            // line and do not use the new value.
            yLocation = yLocation + bounds.Height;
        }

        /// <summary>
        /// This method is used to set the dpi of the controls
        /// </summary>
        /// <returns>void</returns>
        private void SetDpi()
        {
            // The horizontal DPI of this page is stored in DpiSetter.CurrentDpi before the page,
            // and then the grid, are passed to SetSizeAndLocation.
            using (var graphics = this.CreateGraphics())
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            DpiSetter.SetSizeAndLocation(this);
            //Set the dpi of the grid
            DpiSetter.SetSizeAndLocation(grdOltsResultTable);
        }

        // PTS58529: OLTS Columns should not get merged with app.config file saved in an earlier session.
        /// <summary>
        /// This method is used to Format the column captions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdOltsResultTable_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
            //Remove the event handler so the format is not invoked recursively
            this.grdOltsResultTable.AfterDataRefresh -= new ListChangedEventHandler(this.grdOltsResultTable_AfterDataRefresh);

            // Only column visibility changes here; the hidden columns keep their data for drawing
            // and click handling.
            this.FormatOltsGridTable();

            //Add back the event handler for future table updates
            this.grdOltsResultTable.AfterDataRefresh += new ListChangedEventHandler(this.grdOltsResultTable_AfterDataRefresh);
        }

        #region Bubble implementation

        /// <summary>
        /// This event handler is added to display the bubble form
        /// when cell is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdiOltsResultTable_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release whose hit type is Cell opens anything. Both popup methods
            // are called, but each checks the selected column. Because CheckResultAppliedColumns
            // excludes Diagnostics, at most one popup opens per click.
            HitTestInfo hInfo = this.grdOltsResultTable.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                if (hInfo.Type != HitTestTypeEnum.None)
                {
                    if (hInfo.Type == HitTestTypeEnum.Cell)
                    {
                        this.ShowMarginValuesInBubbleWindow(e);
                        this.ShowDiagnosticInBubbleWindow(e);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to show the bubble margins
        /// </summary>
        /// <param name="e"></param>
        private void ShowMarginValuesInBubbleWindow(MouseEventArgs e)
        {
            // Finds the cell through the grid's selection (ColSel, RowSel) rather than the mouse
            // coordinates. The hidden MeasureResultObject cell of that row holds the
            // MeasureResults object the bubble is built from.
            string strCurrentRowColumn = grdOltsResultTable.Cols[grdOltsResultTable.ColSel].Name;

            //All measure results are kept in the hidden column
            if (this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.MeasureResultObject)
                && this.CheckResultAppliedColumns(strCurrentRowColumn))
            {
                //Convert the hidden cell to a measure objetc
                MeasureResults oltsMeasureResults = ((object)this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.MeasureResultObject].Index]) as MeasureResults;

                if (oltsMeasureResults != null)
                {
                    // The wavelength stays 0 when the column is absent or its text is not an
                    // integer. It selects the fiber result row passed to GetFiberResultRow.
                    int nWaveLength = 0;
                    //Obtain the waveLength
                    if (this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.WaveLength))
                    {
                        int.TryParse(this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.WaveLength].Index].ToString(), out nWaveLength);
                    }

                    // An empty direction text, as when there is no TestUnits column, selects
                    // Fiber1Results in every branch below.
                    string strDirectionTest = string.Empty;

                    if(this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.TestUnits))
                        strDirectionTest = this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.TestUnits].Index].ToString();


                    // Stays null when no branch builds a bitmap: an empty LossAverage or WorstLoss
                    // cell, a NaN or infinite reference value, or a column with no branch.
                    // ShowIOlmBubbleForm is still called with it.
                    Bitmap bubbleBitmap = null;

                    // Each branch maps the column to a RowGroup and a meter side. ABMeterInfo is
                    // used for most columns; BAMeterInfo for LossBToA, RefBToA, TcVerificationBToA
                    // and Orlb. Where the code checks the direction, the TestUnits text "R->M"
                    // selects Fiber2Results and anything else selects Fiber1Results.
                    if (strCurrentRowColumn == OltsResultsColumnsName.LossAverage)
                    {
                        //Bug 26427, PTS 60314- OLTS -PASS/FAIL highlighting missing when Waveslength are shown as Placeholders 
                        if (this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.LossAverage].Index].ToString() != String.Empty)
                        {
                            FiberResultRow fiberResultRow;

                            if (strDirectionTest == "R->M")
                            {
                                fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.AvgLinkLoss);
                            }
                            else
                            {
                                fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.AvgLinkLoss);
                            }

                            // The last two arguments follow one pattern: loss and length bubbles
                            // pass true, false; Reference and TcVerification bubbles pass false,
                            // true; ORL bubbles pass true, true.
                            bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                                ServiceRepository.HaViewControllerService.MainForm,
                                true, false);
                        }
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.WorstLoss)
                    {
                        //Bug 26427, PTS 60314- OLTS -PASS/FAIL highlighting missing when Waveslength are shown as Placeholders 
                        if (this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.WorstLoss].Index].ToString() != String.Empty)
                        {
                            FiberResultRow fiberResultRow = null;
                            if (strDirectionTest == "R->M")
                            {
                                fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.WorstLinkLoss);
                            }
                            else
                            {
                                fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.WorstLinkLoss);
                            }

                            bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                                ServiceRepository.HaViewControllerService.MainForm,
                                true, false);
                        }
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.LossAToB)
                    {
                        FiberResultRow fiberResultRow;
                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, false);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.LossBToA)
                    {
                        FiberResultRow fiberResultRow = null;

                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.BAMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, false);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.Loss)
                    {
                        FiberResultRow fiberResultRow = null;

                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.UnidirLinkLoss);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, false);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.RefAToB)
                    {
                        //Bug 26427, PTS 60314- OLTS -PASS/FAIL highlighting missing when Waveslength are shown as Placeholders 
                        double dRefAToB = Convert.ToDouble(this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.RefAToB].Index]);

                        // Reference bubbles are built only for finite values. RefAToB and RefBToA
                        // always read Fiber1Results, whatever the TestUnits text says.
                        if (!(Double.IsNaN(dRefAToB)) && !(Double.IsInfinity(dRefAToB)))
                        {
                            bubbleBitmap = BubbleCreation.FillThresholdsInfo(OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.Reference).ABMeterInfo,
                                ServiceRepository.HaViewControllerService.MainForm,
                                false, true);
                        }
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.RefBToA)
                    {
                        double dRefBToA = Convert.ToDouble(this.grdOltsResultTable[this.grdOltsResultTable.RowSel, this.grdOltsResultTable.Cols[OltsResultsColumnsName.RefBToA].Index]);

                        if (!(Double.IsNaN(dRefBToA)) && !(Double.IsInfinity(dRefBToA)))
                        {
                            bubbleBitmap = BubbleCreation.FillThresholdsInfo(OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.Reference).BAMeterInfo,
                                ServiceRepository.HaViewControllerService.MainForm,
                                false, true);
                        }
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.Reference)
                    {
                        FiberResultRow fiberResultRow = null;
                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.Reference);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.Reference);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            false, true);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.TcVerificationAToB)
                    {
                        // TcVerificationAToB always reads Fiber1Results and TcVerificationBToA
                        // always reads Fiber2Results, regardless of the TestUnits text.
                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.TcVerif).ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            false, true);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.TcVerificationBToA)
                    {
                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.TcVerif).BAMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            false, true);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.TcVerification)
                    {
                        FiberResultRow fiberResultRow = null;
                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.TcVerif);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.TcVerif);
                        }
                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            false, true);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.Length)
                    {
                        // Length uses the measurement-wide LengthInfo rather than a per-wavelength
                        // fiber row.
                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(oltsMeasureResults.LengthInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, false);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.Orla)
                    {
                        FiberResultRow fiberResultRow;
                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.LinkORL);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.LinkORL);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.ABMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, true);
                    }
                    else if (strCurrentRowColumn == OltsResultsColumnsName.Orlb)
                    {
                        FiberResultRow fiberResultRow = null;

                        if (strDirectionTest == "R->M")
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber2Results, nWaveLength, RowGroup.LinkORL);
                        }
                        else
                        {
                            fiberResultRow = OltsFileProcessing.GetFiberResultRow(oltsMeasureResults.Fiber1Results, nWaveLength, RowGroup.LinkORL);
                        }

                        bubbleBitmap = BubbleCreation.FillThresholdsInfo(fiberResultRow.BAMeterInfo,
                            ServiceRepository.HaViewControllerService.MainForm,
                            true, true);
                    }

                    // The bubble is placed at the click point, converted from grid coordinates to
                    // screen coordinates.
                    Point ptMousePosition = this.grdOltsResultTable.PointToScreen(e.Location);
                    OltsFileProcessing.ShowIOlmBubbleForm(bubbleBitmap, ptMousePosition);
                }
            }

        }

        /// <summary>
        /// This method determines if the cell should be hightlighed and colored
        /// </summary>
        /// <param name="strColumnsName"></param>
        /// <returns></returns>
        private bool CheckResultAppliedColumns(string strColumnsName)
        {
            // Rebuilt on every call. Its 14 names are exactly the columns that OwnerDrawCell
            // colors through ApplyPassFailStyle. WaveLength and LossMargin are right-aligned but
            // absent here, so clicks on them open no bubble.
            HashSet<string> tHashFilterRows = new HashSet<string>()
            {
              OltsResultsColumnsName.LossAverage,
              OltsResultsColumnsName.Length,
              OltsResultsColumnsName.LossAToB,
              OltsResultsColumnsName.LossBToA,
              OltsResultsColumnsName.RefAToB,
              OltsResultsColumnsName.RefBToA,
              OltsResultsColumnsName.Loss,
              OltsResultsColumnsName.Reference,
              OltsResultsColumnsName.TcVerification,
              OltsResultsColumnsName.WorstLoss,
              OltsResultsColumnsName.Orla,
              OltsResultsColumnsName.Orlb,
              OltsResultsColumnsName.TcVerificationAToB,
              OltsResultsColumnsName.TcVerificationBToA
            };
            return tHashFilterRows.Contains(strColumnsName);
        }
        #endregion

        /// <summary>
        /// This method is used to show the bubble diagnosticw
        /// </summary>
        /// <param name="e"></param>
        private void ShowDiagnosticInBubbleWindow(MouseEventArgs e)
        {
            // Opens the diagnostic form only for a click inside the centered icon area of a
            // Diagnostics cell whose row has at least one diagnostic line.
            string strCurrentRowColumn = grdOltsResultTable.Cols[grdOltsResultTable.ColSel].Name;

            //The diagnostics are kept in the hidden column
            if (this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.DiagnosticsResultObject)
               && strCurrentRowColumn == OltsResultsColumnsName.Diagnostics)
            {
                // A second hit test gives the exact row and column under the mouse, which are used
                // to compute the icon rectangle.
                HitTestInfo hInfo = this.grdOltsResultTable.HitTest(e.X, e.Y);

                if (hInfo.Type == HitTestTypeEnum.Cell)
                {
                    if (grdOltsResultTable.Cols[hInfo.Column].Name == "Diagnostics")
                    {
                        // The diagnostic lines come from the selected row, while the icon
                        // rectangle is computed from the hit-test row.
                        List<DiagnosticLine> diagData = GetDiagnosticData(grdOltsResultTable.RowSel);

                        if (diagData != null && diagData.Count > 0)
                        {
                            Rectangle cellRect = grdOltsResultTable.GetCellRect(hInfo.Row, hInfo.Column);

                            // Uses the same centering as OwnerDrawCell. A cell at left 300 with
                            // width 40 gives left 312 and right 328; top 50 with height 37 gives
                            // top 60 and bottom 76. The bounds check below is inclusive on all
                            // sides.
                            int left = cellRect.Left + (cellRect.Width / 2 - IMAGE_WIDTH / 2);
                            int right = left + IMAGE_WIDTH;

                            int top = cellRect.Top + (cellRect.Height / 2 - IMAGE_HEIGHT / 2);
                            int bottom = top + IMAGE_HEIGHT;

                            Point mousePoint = e.Location;
                            Point offsetPoint = new Point(10, 5);
                            mousePoint.Offset(offsetPoint);

                            if (e.X >= left && e.X <= right && e.Y >= top && e.Y <= bottom)
                            {
                                Point ptMousePosition = this.grdOltsResultTable.PointToScreen(e.Location);
                                OltsFileProcessing.DisplayDiagnosticForm(diagData, ptMousePosition);
                            }
                        }
                    }
                }
            }
        }

        private List<DiagnosticLine> GetDiagnosticData(int rowId)
        {
            // Returns null when the DiagnosticsResultObject column is missing or the cell does not
            // hold a List<DiagnosticLine>. Callers check for both null and an empty list.
            List<DiagnosticLine> diagData = null;

            if (this.grdOltsResultTable.Cols.Contains(OltsResultsColumnsName.DiagnosticsResultObject))
            {
                diagData = ((object)this.grdOltsResultTable[rowId, this.grdOltsResultTable.Cols[OltsResultsColumnsName.DiagnosticsResultObject].Index]) as List<DiagnosticLine>;
            }

            return diagData;
        }

        /// <summary>
        /// This method is used at the moment of closing the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container, icon and header font are released only on explicit disposal. The base
            // TabPage then disposes its child controls, which include the grid.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && this.diagnosedImage != null)
            {
                this.diagnosedImage.Dispose();
            }
            if (disposing && this.headerFont != null)
            {
                this.headerFont.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ITabPage Members
        /// <summary>
        /// This property is used to define the tab
        /// </summary>
        public string TabPageId
        {
            get
            {
                // Fixed id for this tab. It differs from the iOltsUnidirTablePage and
                // iOltsBidirTablePage keys used to read stored result tables.
                return "iOltsTablePage";
            }
        }

        /// <summary>
        /// This method is used to update the tabpage and the grid
        /// </summary>
        /// <param name="measurements"></param>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // An empty list changes nothing, and IsUpdateRequired keeps its previous value.
            if (measurements.Count > 0)
            {
                // Update paints any pending invalidated regions synchronously, once before the
                // rebuild and once after it.
                this.Update();
                this.UpdateOltsTabPage(measurements);
                // Cleared only after a rebuild; the constructor leaves the flag true.
                this.IsUpdateRequired = false;
                this.Update();
            }
        }

        ///<summary>
        /// This property is used to define the tab position
        ///</summary>
        public int TabPagePosition
        {
            get
            {
                // Fixed position value reported through ITabPage.
                return 3;
            }
        }
        #endregion
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
