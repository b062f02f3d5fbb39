/*
 * Shows PMD statistics for a set of measurements in a C1FlexGrid on a WinForms tab page.
 * UpdateTabPage drives everything: InItTabPage clears the grid, adds fixed columns whose number
 * formats come from the first measurement's result table, and then calls BuildDataSource.
 * BuildDataSource groups the measurements by file name plus fibre id and merges each measurement's
 * result rows into a new table. After each group with more than one measure marked for statistics,
 * it adds minimum, maximum, average and standard deviation rows, then binds the table to the grid.
 * The grid, the table, the significant-digit settings and the statistic values are all static
 * fields, so every instance shares them. The statistic values must be computed just before the
 * rows that read them are filled. An owner-draw handler greys rows not used for statistics and
 * colours delay and coefficient cells from hidden verdict columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.Common.UI.Controls;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.Seda;
using Ralsanex.FastReporter.Common.Properties;
using CdPmdFileProcessing = Ralsanex.FastReporter.CdPmd.CdPmdFileProcessing;
using Ralsanex.Otdr;
using System.Linq;


namespace Ralsanex.FastReporter.PMDPlug
{
    internal class PmdStatisticsTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// Static and assigned by InitializeComponent, so each new instance replaces the grid that
        /// all static methods in this class fill and bind.
        /// </summary>
        private static ExtendedGrid grdPmdStatistics;
        private static IFastReporterServicesProvider fastReporterHaServices = ServiceRepository.FastReporterHaService;
        private readonly IContainer components;
        /// <summary>
        /// Set to true by the constructor and back to false once UpdateTabPage has rebuilt the
        /// grid.
        /// </summary>
        public bool IsUpdateRequired { get;  set; }
        /// <summary>
        /// These eight values hold the statistics of one group only. PmdDelayStatistics and
        /// PmdCoefficientStatistics overwrite them, and FillPmdStatisticsTable reads them, so each
        /// group must be computed right before its rows are filled.
        /// </summary>
        static double minimumDelayStatistics;
        static double meanDelayStatistics;
        static double maximumDelayStatistics;
        static double standardDeviationDelayStatistics;
        static double minimumCoefficientStatistics;
        static double maximumCoefficientStatistics;
        static double meanCoefficientStatistics;
        static double standardDeviationCoefficientStatistics;
        /// <summary>
        /// First holds the first measurement's result table, so that GetColumnFormat can read
        /// column digit counts from it. BuildDataSource then replaces it with the built statistics
        /// table.
        /// </summary>
        static DataTable pmdStatisticsTable;

        /// <summary>
        /// Decimal-place settings for delay, coefficient and second-order values. InItTabPage and
        /// GetPmdSignificantDigit set them, and they feed rounding, string formatting and column
        /// definitions.
        /// </summary>
        static PmdSignificantNumber pmdsignificantDigit;
        /// <summary>
        /// The measurement list is not read here; the grid stays empty until UpdateTabPage is
        /// called.
        /// </summary>
        public PmdStatisticsTabPage(List<IMeasurement> measurement)
        {
            // Must run first: it creates the grid that SetDpi and the style additions below use.
            InitializeComponent();
            IsUpdateRequired = true;
            SetDpi();
            // Registers two named grid styles with centred text on white, one with gray and one
            // with black text.
            var measure1Style = grdPmdStatistics.Styles.Add("grey");
            measure1Style.ForeColor = Color.Gray;
            measure1Style.BackColor = Color.White;
            measure1Style.TextAlign = TextAlignEnum.CenterCenter;
            var measure2Style = grdPmdStatistics.Styles.Add("blck");
            measure2Style.ForeColor = Color.Black;
            measure2Style.BackColor = Color.White;
            measure2Style.TextAlign = TextAlignEnum.CenterCenter;
        }

        /// <summary>
        /// Rebuilds the grid from the measurements. It assumes the list and the first measurement's
        /// MeasurementResultData each have at least one entry.
        /// </summary>
        private void InItTabPage(List<IMeasurement> measurement)
        {
                // Owner drawing is off during the rebuild. The handler reads column 7 and the
                // verdict columns by name, and these do not exist while the column count is 0.
                grdPmdStatistics.DrawMode = DrawModeEnum.Normal;
                grdPmdStatistics.DataSource = null;
            grdPmdStatistics.Cols.Count = 0;//0 ensures that everytime the data is cleared and
                                           // setting the column count to 0 ensures that all the columns declared in settings are cleared before adding dynamically
                                           //to avoid error while settings new report
                pmdStatisticsTable = measurement[0].MeasurementResultData[0];
                // Sets selection and resize behaviour and makes header row 0 bold and 40 pixels
                // high.
                ApplyStyle();


            // Right after the column count is reset to 0 this holds whenever the grid exists.
            // InitializePmdStatisticsTable reads digit counts from pmdStatisticsTable, so the
            // assignment above must come first.
            if (grdPmdStatistics != null && grdPmdStatistics.Cols.Count==0)
                {
                    InitializePmdStatisticsTable();
                }

                // For any reader object other than SingleEndedPmd, it is cast to PmdMeasure to get
                // digit counts. BuildDataSource may overwrite this through GetPmdSignificantDigit.
                if (!(measurement[0].MeasurementReaderObject is SingleEndedPmd))
                {
                    pmdsignificantDigit = PmdSignificantNumber.GetSignificantNumber((PmdMeasure)measurement[0].MeasurementReaderObject);
                }

                // Owner drawing comes back on only after the data is bound, so the handler always
                // sees the full column set.
                BuildDataSource(measurement);
                grdPmdStatistics.DrawMode = DrawModeEnum.OwnerDraw;
        }

        /// <summary>
        /// Paints each cell. Rows marked "No" in column 7 get a plain near-white fill with gray
        /// text, and delay and coefficient cells get a fill chosen from the hidden integer verdict
        /// columns.
        /// </summary>
        private void grdPMDStatistics_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Draws the cell normally first, so the fills below paint over the default background
            // and text.
            e.DrawCell((DrawCellFlags)255);

            var rect = e.Bounds;
            Point p = new Point(rect.Left, rect.Top);

            // Column 7 is the used-for-statistics column in the order set by
            // InitializePmdStatisticsTable; selected cells skip this gray repaint.
            if (grdPmdStatistics.Rows[e.Row][7].ToString().Equals("No") && !grdPmdStatistics.IsCellSelected(e.Row, e.Col))
            {
                using (Brush lightBack = new SolidBrush(ControlPaint.LightLight(Color.White)))
                {
                    e.Graphics.FillRectangle(lightBack, p.X, p.Y, rect.Width - 1, rect.Height - 1);
                }
                // Centres the text horizontally. For example, a 100 px cell with 40 px of text
                // gives 50 - 20 = 30, drawn at X + 29. Columns 0 and 1 are drawn at the left edge
                // instead.
                int width = rect.Width / 2;
                width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;
                e.Graphics.DrawString(e.Text, this.Font, Brushes.Gray,(e.Col> 1) ? new Point(p.X + width - 1, p.Y) : new Point(p.X , p.Y));
            }
            // Applies only to column 2 with the delay column name. Separator and statistic rows
            // leave the verdict empty, so TryParse fails and those cells keep their normal
            // drawing.
            if (grdPmdStatistics.Cols[e.Col].Name == Resource.pmdDelayColumn && e.Col==2&& (int.TryParse(grdPmdStatistics.Rows[e.Row]["VerdictPMDDelayFail"].ToString(), out int lossVerdict)))
            {
                if (grdPmdStatistics.IsCellSelected(e.Row, e.Col))
                {
                    SetCellSelectedVerdict(e, lossVerdict, p, rect);
                }
                else
                {
                    SetCellDeselectedVerdict(e, lossVerdict, p, rect);

                }

            }
            // The same rule for the coefficient column at index 3, using the coefficient verdict
            // column.
            if (grdPmdStatistics.Cols[e.Col].Name == Resource.pmdCoefficientColumn && e.Col == 3 && (int.TryParse(grdPmdStatistics.Rows[e.Row]["VerdictPMDCoeffFail"].ToString(), out int lossVerdict2)))
            {
                if (grdPmdStatistics.IsCellSelected(e.Row, e.Col))
                {
                    SetCellSelectedVerdict(e, lossVerdict2, p, rect);
                }
                else
                {
                    SetCellDeselectedVerdict(e, lossVerdict2, p, rect);
                }

            }
        }

        /// <summary>
        /// Verdict 0 paints a red fail cell and 1 a light green pass cell. Verdict 2 assigns the
        /// shared warning style to the cell instead of painting, so it shows on a later draw. Any
        /// other value adds nothing.
        /// </summary>
        private void SetCellDeselectedVerdict(OwnerDrawCellEventArgs e, int lossVerdict, Point point, Rectangle rect)
        {
            switch (lossVerdict)
            {
                case 0:
                    SetFailCellStyle(e, point, rect);
                    break;
                case 1:
                    SetPassCellStyle(e, point, rect);
                    break;
                case 2:
                    SetWarningCellStyle(e.Row, e.Col);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same verdict mapping as the unselected case, but with lightened colours so the row
        /// selection stays visible.
        /// </summary>
        private void SetCellSelectedVerdict(OwnerDrawCellEventArgs e, int lossVerdict, Point point, Rectangle rect)
        {
            switch (lossVerdict)
            {
                case 0:
                    SetCellSelectedFailCellStyle(e, point, rect);
                    break;
                case 1:
                    SetCellSelectedPassCellStyle(e, point, rect);
                    break;
                case 2:
                    SetCellSelectedWarningCellStyle(e, point, rect);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Light green fill with black text, centred with the same half-width offset as the gray
        /// rows.
        /// </summary>
        private void SetPassCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rect)
        {
            Brush passBack = new SolidBrush(ControlPaint.LightLight(Color.Green));
            e.Graphics.FillRectangle(passBack, point.X, point.Y,  rect.Width - 1, rect.Height - 1);
            int width = rect.Width / 2;
            width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;
            e.Graphics.DrawString(e.Text, this.Font, new SolidBrush(Color.Black), new Point(point.X + width - 1, point.Y));
        }

        /// <summary>
        /// Solid red fill with white text for a failed value in an unselected row.
        /// </summary>
        private void SetFailCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rect)
        {
            Brush normalBack = new SolidBrush(Color.Red);
            e.Graphics.FillRectangle(normalBack, point.X, point.Y, rect.Width - 1, rect.Height - 1);
            int width = rect.Width / 2;
            width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;
            e.Graphics.DrawString(e.Text, this.Font, new SolidBrush(Color.White), new Point(point.X + width - 1, point.Y));
        }
        /// <summary>
        /// Lightened forest green with black text for a passed value in a selected row.
        /// </summary>
        private void SetCellSelectedPassCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rect)
        {
            Brush passBack = new SolidBrush(ControlPaint.LightLight(Color.ForestGreen));
            e.Graphics.FillRectangle(passBack, point.X,
            point.Y,
           rect.Width - 1, rect.Height - 1);
            int width = rect.Width / 2;
            width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;
            e.Graphics.DrawString(e.Text, this.Font, new SolidBrush(Color.Black), new Point(point.X + width - 1,
point.Y));
        }

        /// <summary>
        /// Lightened yellow with black text for a warning value in a selected row.
        /// </summary>
        private void SetCellSelectedWarningCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rect)
        {
            Brush passBack = new SolidBrush(ControlPaint.LightLight(Color.Yellow));
            e.Graphics.FillRectangle(passBack, point.X,
            point.Y,
           rect.Width - 1, rect.Height - 1);
            int width = rect.Width / 2;
            width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;
            e.Graphics.DrawString(e.Text, this.Font, new SolidBrush(Color.Black), new Point(point.X + width - 1,
point.Y));
        }

        /// <summary>
        /// Lightened red with white text for a failed value in a selected row.
        /// </summary>
        private void SetCellSelectedFailCellStyle(OwnerDrawCellEventArgs e, Point point, Rectangle rect)
        {
            Brush normalBack = new SolidBrush(ControlPaint.LightLight(Color.Red));
            e.Graphics.FillRectangle(normalBack, point.X,
            point.Y, rect.Width - 1, rect.Height - 1);
            int width = rect.Width / 2;
            width -= (int)e.Graphics.MeasureString(e.Text, grdPmdStatistics.Font).Width / 2;

            e.Graphics.DrawString(e.Text, this.Font, new SolidBrush(Color.White), new Point(point.X + width - 1,
point.Y));
        }

        /// <summary>
        /// Maps the integer verdict codes to Verdict: 0 is Fail, 1 is Pass, and every other value,
        /// including 2, is Undetermined.
        /// </summary>
        private Verdict GetPassFailVerdict(int lossResult)
        {
            switch (lossResult)
            {
                case 0:
                    return Verdict.Fail;
                case 1:
                    return Verdict.Pass;
                default:
                    return Verdict.Undetermined;
            }

        }

        /// <summary>
        /// Update() first repaints any invalidated area of the page. Then the grid is rebuilt and
        /// the update flag is cleared.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurement)
        {
                this.Update();
                InItTabPage(measurement);
                IsUpdateRequired = false;

        }

        /// <summary>
        /// Text that does not parse as a double gives Undetermined. Otherwise the value is checked
        /// against the threshold item named by Resource.PMDName.
        /// </summary>
        private Verdict Getverdict(ThresholdItemCollection pmddisp, string text)
        {
            Verdict verdict= Verdict.Undetermined;
            double resultDoubleValue = double.NaN;
            if (double.TryParse(text, out resultDoubleValue))
            {
                verdict = pmddisp[Resource.PMDName].GetVerdict(double.Parse(text));
            }
            return verdict;
        }
        /// <summary>
        /// Creates the grid and stores it in the static field, applies resources, and removes the
        /// first ten default columns. It turns off automatic column generation, so only the columns
        /// added in InitializePmdStatisticsTable show, and hooks the owner-draw handler.
        /// </summary>
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PmdStatisticsTabPage));
        grdPmdStatistics = new ExtendedGrid();

            ((System.ComponentModel.ISupportInitialize)
            (grdPmdStatistics)).BeginInit();
        this.SuspendLayout();
        // 
        // grdPMDStatistics
        // 
        resources.ApplyResources(grdPmdStatistics, "grdPMDStatistics");
        grdPmdStatistics.Name = "grdPMDStatistics";
        grdPmdStatistics.Rows.DefaultSize = 17;
        grdPmdStatistics.Location = new System.Drawing.Point(21,40);
        grdPmdStatistics.Dock =System.Windows.Forms.DockStyle.Fill;
        grdPmdStatistics.Cols.RemoveRange(0, 10);
        grdPmdStatistics.AutoGenerateColumns = false;

        grdPmdStatistics.OwnerDrawCell += new OwnerDrawCellEventHandler(grdPMDStatistics_OwnerDrawCell);
        // 
        // TablePage
        // 
        resources.ApplyResources(this, "$this");
        this.Controls.Add(grdPmdStatistics);
        this.UseVisualStyleBackColor = true;
        this.Name = "TablePage";
        ((System.ComponentModel.ISupportInitialize)
        (grdPmdStatistics)).EndInit();
        this.ResumeLayout(false);

        }

        /// <summary>
        /// Scales the page and the grid for the current DPI; the grid must already exist.
        /// </summary>
        private void SetDpi()
        {
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(grdPmdStatistics);
        }

        private void grdPMDStatistics_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
        }
        /// <summary>
        /// Adds a unit line to headers by column index. For example, index 2 gives "name", a new
        /// line, then "(ps)". Indices 6 and 7 go through the unit-less format path, and all other
        /// indices keep the plain name.
        /// </summary>
        private string SetColumnHeader(int columnindex, string columnheader)
        {
            string headerWithUnit = "";
            switch (columnindex)
            {
                case 2:
                    headerWithUnit = ColumnHeader(columnheader, Resource.ps);
                    break;
                case 3:
                    headerWithUnit = ColumnHeader(columnheader, Resource.ps + "/km^1/2");
                    break;
                case 4:
                    headerWithUnit = ColumnHeader(columnheader, Resource.ps + "/nm");
                    break;
                case 5:
                    headerWithUnit = ColumnHeader(columnheader, Resource.ps + "/nm*km");
                    break;
                case 6:
                case 7:
                    {
                        headerWithUnit = ColumnHeader(columnheader, "");
                        break;
                    }

                default:
                    headerWithUnit = columnheader;
                    break;

            }

            return headerWithUnit;
        }

        /// <summary>
        /// With a unit, the result is the name, a new line, and the unit in parentheses. Without
        /// one, the name is used as a format string, so a "{0}" in it becomes a line break and a
        /// name without placeholders comes back unchanged.
        /// </summary>
        private static string ColumnHeader(string columnName, string columnUnit)
        {
            string newColumnHeader = "";
            if (columnUnit != "")
            {
                newColumnHeader = columnName + Environment.NewLine + "(" + columnUnit + ")";
            }
            else if (columnUnit == "")
            {
                newColumnHeader = string.Format(columnName, Environment.NewLine);
            }
            return newColumnHeader;
        }
        /// <summary>
        /// Binds the shared table to the shared grid and then sizes the rows to their content,
        /// including the two-line headers.
        /// </summary>
        private static void SetDataSource()
        {
            if (grdPmdStatistics != null)
            {
                grdPmdStatistics.DataSource = pmdStatisticsTable;

                grdPmdStatistics.Refresh();
                grdPmdStatistics.AutoSizeRows();


            }


        }
        /// <summary>
        /// Each value is multiplied by 10^12; for example 1.5e-12 becomes 1.5. Minimum, maximum and
        /// mean are rounded to 4 decimals, and the standard deviation to the delay digit count. A
        /// null pmdsignificantDigit makes this throw.
        /// </summary>
        private static void PmdDelayStatistics(PmdMeasureCollection pmdbmeasurements)
        {
            // unit is ps
            PmdSignalProcessing.PmdStatistics stat = PmdSignalProcessing.ComputeStatistics(pmdbmeasurements);

            minimumDelayStatistics = stat.pmd.minimum * Math.Pow(10, 12);
            minimumDelayStatistics = Math.Round(minimumDelayStatistics, 4);

            maximumDelayStatistics = stat.pmd.maximum * Math.Pow(10, 12);
            maximumDelayStatistics = Math.Round(maximumDelayStatistics, 4);

            meanDelayStatistics = stat.pmd.mean * Math.Pow(10, 12);
            meanDelayStatistics = Math.Round(meanDelayStatistics, 4);

            standardDeviationDelayStatistics = stat.pmd.standardDeviation * Math.Pow(10, 12);
            standardDeviationDelayStatistics = Math.Round(standardDeviationDelayStatistics, pmdsignificantDigit.Pmd);
        }
        /// <summary>
        /// Recomputes the same statistics and scales each coefficient value by 10^12 and by the
        /// square root of 1000, about 31.62. For example, 2e-14 becomes 0.02 × 31.62 ≈ 0.6325
        /// before rounding to the coefficient digit count.
        /// </summary>
        private static void PmdCoefficientStatistics(PmdMeasureCollection pmdbmeasurements)
        {
            PmdSignalProcessing.PmdStatistics stat = PmdSignalProcessing.ComputeStatistics(pmdbmeasurements);
            //unit is ps / sqrt(km)
            minimumCoefficientStatistics = stat.coefficient.minimum * Math.Pow(10, 12) * Math.Sqrt(1000.0);
            minimumCoefficientStatistics = Math.Round(minimumCoefficientStatistics, pmdsignificantDigit.Coefficient);

            maximumCoefficientStatistics = stat.coefficient.maximum * Math.Pow(10, 12) * Math.Sqrt(1000.0);
            maximumCoefficientStatistics = Math.Round(maximumCoefficientStatistics, pmdsignificantDigit.Coefficient);

            meanCoefficientStatistics = stat.coefficient.mean * Math.Pow(10, 12) * Math.Sqrt(1000.0);
            meanCoefficientStatistics = Math.Round(meanCoefficientStatistics, pmdsignificantDigit.Coefficient);

            standardDeviationCoefficientStatistics = stat.coefficient.standardDeviation * Math.Pow(10, 12) * Math.Sqrt(1000.0);
            standardDeviationCoefficientStatistics = Math.Round(standardDeviationCoefficientStatistics, pmdsignificantDigit.Coefficient);
        }

        /// <summary>
        /// Builds a new table with a fixed column layout. Measurements are walked group by group:
        /// their result rows are appended, an empty row is added between groups, and statistic rows
        /// follow each group with more than one measure used for statistics. A trailing empty row
        /// is added, and the result is stored and bound.
        /// </summary>
        public static void BuildDataSource(List<IMeasurement> measurements)
        {
            var tempPmdStatisticsTbl = new ResultDataTable("PMDStatisticsTbl");
            BuildPmdStatisticsTableStructure(tempPmdStatisticsTbl);

            // These resource strings are the keys of the identification group and field list that
            // hold each measurement's fibre id.
            var identification = CdPmdFileProcessing.ResourceManager.GetString("Identification");
            string fiberIdStr = CdPmdFileProcessing.ResourceManager.GetString("Identifiers");

            // Seeded from the first measurement. Its group is the first one enumerated, so no
            // separator row appears before the first group.
            var filename = measurements[0].TestFile.FileName;
            string fiberId = measurements[0].MeasurementData[identification].GroupsList[fiberIdStr].Fields["Identifiers1"].DisplayValue;
            PmdMeasureCollection pmdMeasureCollection = new PmdMeasureCollection();

            var dict = new Dictionary<string, List<IMeasurement>>(); //Filter the Measurement with the file name and FiberID
            foreach (var measurement in measurements)
            {
                // The key is the file name plus the measurement's own fibre id, so measurements
                // are grouped by file and fibre. Each group keeps the order of its
                // first appearance, and the order inside a group is kept too, so SelectMany below
                // yields each file's measurements next to each other.
                var filterKey = measurement.TestFile.FileName + measurement.MeasurementData[identification].GroupsList[fiberIdStr].Fields["Identifiers1"].DisplayValue;
                if (!dict.ContainsKey(filterKey))
                {
                    var lstOfMeasurement = new List<IMeasurement>() { measurement };
                    dict.Add(filterKey, lstOfMeasurement);
                }
                else// same entry that has to be added again
                {
                    dict[filterKey].Add(measurement);
                }
            }
        

                foreach (var measurement in dict.SelectMany(keyValue => keyValue.Value))
                {
      
                    // A new group starts when the file name or the fibre id changes.
                    // The row added below is an empty separator placed before the next
                    // group's rows.
                    if (!filename.Equals(measurement.TestFile.FileName) || !fiberId.Equals(measurement.MeasurementData[identification].GroupsList[fiberIdStr].Fields["Identifiers1"].DisplayValue))//The filename and FiberId changed so we detected a new measure
                    {
                        filename = measurement.TestFile.FileName;
                        // Statistics need at least two measures marked for use; groups with zero
                        // or one get rows but no statistics.
                        if (pmdMeasureCollection.Count > 1)
                        {
                            // fiberId still holds the finished group's id here, because it is only
                            // updated after this call, so the statistic rows are labelled with the
                            // right fibre.
                            AddStatData(pmdMeasureCollection, tempPmdStatisticsTbl, fiberId);
                        }
                        // Cleared so that measures from the previous group never feed the next
                        // group's statistics.
                        pmdMeasureCollection.Clear();
                        fiberId = measurement.MeasurementData[identification].GroupsList[fiberIdStr].Fields["Identifiers1"].DisplayValue;
                        // The empty separator comes after any statistic rows of the previous
                        // group.
                        tempPmdStatisticsTbl.Rows.Add(tempPmdStatisticsTbl.NewRow());
                    }

                    // Brings this measurement's own result rows into the combined table.
                    tempPmdStatisticsTbl.Merge(measurement.MeasurementResultData[0]);

                    // The "as" cast gives null for reader objects that are not PmdMeasure; their
                    // rows are shown but they add nothing to the statistics.
                    PmdMeasure pmdMeasureResult = measurement.MeasurementReaderObject as PmdMeasure;//fills the collection with the measures that are used for computing statistics (valid measure)
                    if (pmdMeasureResult != null && pmdMeasureResult.UseForStatistics)
                    {
                        pmdMeasureCollection.Add(pmdMeasureResult);
                    }
                }

                //Add missing stats if there are still pending measures
                if (pmdMeasureCollection.Count > 1)
                {
                    AddStatData(pmdMeasureCollection, tempPmdStatisticsTbl, fiberId);
                }
            // A final empty row closes the last group, after its statistic rows.
            tempPmdStatisticsTbl.Rows.Add(tempPmdStatisticsTbl.NewRow());
            pmdStatisticsTable = tempPmdStatisticsTbl;
            SetDataSource();
        }

        /// <summary>
        /// The order matters: both compute calls must write the static values before
        /// FillPmdStatisticsTable reads them.
        /// </summary>
        private static void AddStatData(PmdMeasureCollection pmdMeasureCollection, ResultDataTable tempPmdStatisticsTbl, string fiberId)
        {
            PmdDelayStatistics(pmdMeasureCollection);
            PmdCoefficientStatistics(pmdMeasureCollection);
            FillPmdStatisticsTable(tempPmdStatisticsTbl, fiberId);
        }
        /// <summary>
        /// For each file name and fibre id pair, collects the matching measurements, builds a fresh
        /// measure collection and statistics flag, and merges their rows. A separator is added when
        /// the pair has more than one measurement. Returns the last pair's list, or null if either
        /// array is empty.
        /// </summary>
        private static List<IMeasurement> FillPmdStatisticsTable(List<IMeasurement> measurements, ref PmdMeasureCollection pmdMeasureCollection, ref bool showStatistics, string[] fileNames, string[] fiberIds, ResultDataTable tempPmdStatisticsTbl)
        {
            List<IMeasurement> tempmeasurements = null;

            for (int i = 0; i < fileNames.Length; i++)
            {
                for (int j = 0; j < fiberIds.Length; j++)
                {
                    tempmeasurements = new List<IMeasurement>();
                    showStatistics = true;
                    FillTempMeasurements(measurements, fileNames, fiberIds, tempmeasurements, i, j);
                    if (tempmeasurements.Count > 0)
                    {
                        pmdMeasureCollection = new PmdMeasureCollection();
                        showStatistics = FillPmdMeasureCollection(pmdMeasureCollection, showStatistics, tempmeasurements);

                        foreach (IMeasurement measurment in tempmeasurements)
                        {
                            MergePmdStatisticsTable(tempmeasurements, tempPmdStatisticsTbl, measurment);
                        }
                        if (tempmeasurements.Count > 1)
                        {
                            tempPmdStatisticsTbl.Rows.Add(tempPmdStatisticsTbl.NewRow());
                        }
                    }
                }
            }

            return tempmeasurements;
        }

        /// <summary>
        /// Same computation as AddStatData, but only when the flag says at least two measures were
        /// used.
        /// </summary>
        private static void ShowStatisticsRows(PmdMeasureCollection pmdMeasureCollection, bool showStatistics, string fiberId, ResultDataTable tempPmdStatisticsTbl)
        {
            if (showStatistics)
            {
                PmdDelayStatistics(pmdMeasureCollection);
                PmdCoefficientStatistics(pmdMeasureCollection);
                FillPmdStatisticsTable(tempPmdStatisticsTbl, fiberId);
            }
        }
        /// <summary>
        /// The flag is recomputed after every measurement, so it ends true only if the collection
        /// holds two or more measures. For example, flags yes, no, yes give counts 1, 1, 2 and
        /// return true. An empty list returns the value passed in.
        /// </summary>
        private static bool FillPmdMeasureCollection(PmdMeasureCollection pmdMeasureCollection, bool showStatistics, List<IMeasurement> tempmeasurements)
        {
            foreach (IMeasurement measurenment in tempmeasurements)
            {
                if (((PmdMeasure)measurenment.MeasurementReaderObject).UseForStatistics)
                {
                    pmdMeasureCollection.Add((PmdMeasure)measurenment.MeasurementReaderObject);
                }
                if (pmdMeasureCollection.Count >= 2)
                {
                    showStatistics = true;
                }
                else
                {
                    showStatistics = false;
                }
            }

            return showStatistics;
        }

        /// <summary>
        /// Appends, in input order, each measurement whose file name and "Fiber ID" field value
        /// match the pair chosen by the two counters.
        /// </summary>
        private static void FillTempMeasurements(List<IMeasurement> measurements, string[] fileNames, string[] fiberIds,
            List<IMeasurement> tempmeasurements, int filenameCounter, int fiberIdCounter)
        {
            for (int i = 0; i < measurements.Count; i++)
            {
                if (fileNames[filenameCounter] == measurements[i].TestFile.FileName && fiberIds[fiberIdCounter] == measurements[i].MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"].Value.ToString())
                {
                    tempmeasurements.Add(measurements[i]);
                }
            }
        }
        /// <summary>
        /// Only measurements of type "PMD" are merged. A pair with one measurement gets its
        /// separator here, and a pair with more gets it from the caller.
        /// </summary>
        private static void MergePmdStatisticsTable(List<IMeasurement> tempmeasurements, ResultDataTable tempPmdStatisticsTbl, IMeasurement measurement)
        {
            if (measurement.MeasurementType == "PMD")
            {
                tempPmdStatisticsTbl.Merge(measurement.MeasurementResultData[0]);
                if (tempmeasurements.Count == 1)
                {
                    tempPmdStatisticsTbl.Rows.Add(tempPmdStatisticsTbl.NewRow());
                }
            }
        }
        /// <summary>
        /// The incoming flag is ignored. The id is stored at slot i, the measurement's own index,
        /// and only if no slot holds it yet. For example, ids A, B, A fill [A, B, null] and return
        /// false, false, true.
        /// </summary>
        private static bool CheckFiberIdPresent(List<IMeasurement> measurements, string[] fiberIds, bool fiberIdPresent, int i)
        {
            fiberIdPresent = false;
            for (int j = 0; j < fiberIds.Length; j++)
            {
                if (fiberIds[j] != null && measurements[i].MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"].Value.ToString() == fiberIds[j])
                {
                    fiberIdPresent = true;
                }
            }

            if (!fiberIdPresent)
            {
                fiberIds[i] = measurements[i].MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"].Value.ToString();

            }

            return fiberIdPresent;
        }

        /// <summary>
        /// Same rule for file names. The array must be at least as long as the measurement list,
        /// and repeated names leave null slots.
        /// </summary>
        private static bool CheckFilenamepresent(List<IMeasurement> measurements, string[] fileNames, bool filenamepresent, int i)
        {
            filenamepresent = false;
            for (int j = 0; j < fileNames.Length; j++)
            {
                if (fileNames[j] != null && measurements[i].TestFile.FileName == fileNames[j])
                {
                    filenamepresent = true;
                }
            }

            if (!filenamepresent)
            {
                fileNames[i] = measurements[i].TestFile.FileName;
            }

            return filenamepresent;
        }
        /// <summary>
        /// Adds four rows labelled Minimum, Maximum, Average and Standard Deviation. The label goes
        /// in the test date column, and the values come from the static statistic fields.
        /// </summary>
        private static void FillPmdStatisticsTable(ResultDataTable pmdStatisticsTbl, string fiberId)
        {
            pmdStatisticsTbl.Rows.Add(FillDataRowValue(pmdStatisticsTbl, fiberId, Resource.Minimum, minimumDelayStatistics, minimumCoefficientStatistics));
            pmdStatisticsTbl.Rows.Add(FillDataRowValue(pmdStatisticsTbl, fiberId, Resource.Maximum, maximumDelayStatistics, maximumCoefficientStatistics));
            pmdStatisticsTbl.Rows.Add(FillDataRowValue(pmdStatisticsTbl, fiberId, Resource.Average, meanDelayStatistics, meanCoefficientStatistics));
            pmdStatisticsTbl.Rows.Add(FillDataRowValue(pmdStatisticsTbl, fiberId, Resource.StandardDeviation, standardDeviationDelayStatistics, standardDeviationCoefficientStatistics));
        }

        /// <summary>
        /// The testDate argument carries the row label. Values are written as fixed-point strings;
        /// for example, with 3 delay digits, 1.23456 (already rounded to 1.2346) becomes "1.235".
        /// The verdict columns stay empty, so these rows are never coloured.
        /// </summary>
        private static DataRow FillDataRowValue(ResultDataTable pmdStatisticsTbl, string fiberId, string testDate, double pmdvalue, double pmdCoefficient)
        {
            DataRow newRow = pmdStatisticsTbl.NewRow();
            newRow[Ralsanex.FastReporter.Common.Properties.Resources.FiberId] = fiberId;
            newRow[CdPmdFileProcessing.ResourceManager.GetString("TestDateTime")] = testDate;
            newRow[Resource.pmdDelayColumn] = pmdvalue.ToString("F" + pmdsignificantDigit.Pmd.ToString());
            newRow[Resource.pmdCoefficientColumn] = pmdCoefficient.ToString("F" + pmdsignificantDigit.Coefficient.ToString());
            return newRow;
        }

        /// <summary>
        /// Sets grid options
        /// </summary>
        private void ApplyStyle()
        {
            // Turns off the focus rectangle, dragging, resizing, sorting and editing, and selects
            // whole rows.
            grdPmdStatistics.FocusRect = FocusRectEnum.None;
            grdPmdStatistics.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            grdPmdStatistics.ExtendLastCol = true;
            grdPmdStatistics.AllowDragging = AllowDraggingEnum.None;
            grdPmdStatistics.AllowResizing = AllowResizingEnum.None;
            grdPmdStatistics.AllowSorting = AllowSortingEnum.None;
            grdPmdStatistics.SelectionMode = SelectionModeEnum.Row ;
            grdPmdStatistics.AllowEditing = false;
            // Row 0 is the header row that holds the captions built in
            // InitializePmdStatisticsTable.
            grdPmdStatistics.Rows[0].Height = 40;

            grdPmdStatistics.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            grdPmdStatistics.Rows[0].StyleDisplay.Font = new Font(grdPmdStatistics.Rows[0].StyleDisplay.Font,
                                                            FontStyle.Bold);
        }

        /// <summary>
        /// Rounds to the given number of decimal places.
        /// </summary>
        private double DataRounding(double value, int significantDigit)
        {
            return Math.Round(value, significantDigit);
        }

        /// <summary>
        /// Releases the components container when disposing, then lets TabPage release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Wraps the ResultDataColumn constructor, which carries a digit count, a unit and
        /// threshold items for each column.
        /// </summary>
        private static ResultDataColumn BuildPmdStatisticsTableColumn(string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }
        /// <summary>
        /// Delegates to PmdSignificantNumber for the measure's digit counts.
        /// </summary>
        private static PmdSignificantNumber GetSignificantNumber(PmdMeasure measure)
        {
            return PmdSignificantNumber.GetSignificantNumber(measure);
        }
        /// <summary>
        /// The ten columns are added in the same order as the captions in
        /// InitializePmdStatisticsTable. The owner-draw code relies on index 2 for delay, 3 for
        /// coefficient and 7 for used-for-statistics. Digit counts are loaded first, with a
        /// fallback of 4, or 0 for Gaussian compliance, when none are set.
        /// </summary>
        private static void BuildPmdStatisticsTableStructure(ResultDataTable temppmdStatisticsTbl)
        {

            GetPmdSignificantDigit();
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Ralsanex.FastReporter.Common.Properties.Resources.FiberId, typeof(string), 0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(CdPmdFileProcessing.ResourceManager.GetString("TestDateTime"), typeof(string), 0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.pmdDelayColumn, typeof(string), 0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.pmdCoefficientColumn, typeof(string),
                pmdsignificantDigit != null ? (ushort)pmdsignificantDigit.Coefficient : (ushort)4, "" , null));
            //Added for Second order PMD
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.pmdDelay2ndOrderColumn, typeof(string),
                pmdsignificantDigit != null ? (ushort)pmdsignificantDigit.PmdSecondOrder : (ushort)4, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.pmdCoefficient2ndOrderColumn, typeof(string),
                pmdsignificantDigit != null ? (ushort)pmdsignificantDigit.SecondOrderCoefficient : (ushort)4, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.GaussianComplianceColumn, typeof(string),
                pmdsignificantDigit != null ? (ushort)pmdsignificantDigit.GaussianCompliance : (ushort)0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn(Resource.UsedForStatColumn, typeof(string), 0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn("VerdictPMDDelayFail", typeof(int), 0, "", null));
            temppmdStatisticsTbl.Columns.Add(BuildPmdStatisticsTableColumn("VerdictPMDCoeffFail", typeof(int), 0, "", null));
        }

        /// <summary>
        /// Scans the measures of the first selected measurement's file; the last PmdMeasure found
        /// sets the digit counts. Any exception is swallowed, and the previous value stays.
        /// </summary>
        private static void GetPmdSignificantDigit()
        {
            try
            {
                foreach (var measure in ((OpticalData)CdPmdFileProcessing.GetSelectedMeasurements()[0].TestFile.DataReaderObject).Measures)
                {
                    if (measure is PmdMeasure pmdMeasure)
                    {
                        pmdsignificantDigit = PmdSignificantNumber.GetSignificantNumber(pmdMeasure);
                    }
                }
            }
            catch (Exception)
            {
                //measurement null
            }
        }

        /// <summary>
        /// Assigns the shared fail style to one cell through a cell range, rather than painting it.
        /// </summary>
        private void SetFailCellStyle(int row, int column)
        {
            CellRange range = grdPmdStatistics.GetCellRange(row, column);
            range.Style = GridStyles.FailStyle;
        }

        /// <summary>
        /// Used by the owner-draw handler for verdict 2. The style takes effect the next time the
        /// cell is drawn.
        /// </summary>
        private void SetWarningCellStyle(int row, int column)
        {
            CellRange range = grdPmdStatistics.GetCellRange(row, column);
            range.Style = GridStyles.WarningStyle;
        }

        /// <summary>
        /// Puts one cell back on the shared default style.
        /// </summary>
        private void SetDefaultCellStyle(int row, int column)
        {
            CellRange range = grdPmdStatistics.GetCellRange(row, column);
            range.Style = GridStyles.DefaultStyle;
        }

        /// <summary>
        /// Applies the shared dark gray text style that marks cells of rows not used for
        /// statistics.
        /// </summary>
        private void SetDefaultStyleWithBackColorDarkGrey(int rowId,int columnId)
        {
            CellRange range = grdPmdStatistics.GetCellRange(rowId, columnId);
            range.Style = GridStyles.DefaultStyleWithForeColorDarkGray;
        }

        /// <summary>
        /// Initialize the table
        /// </summary>
        private void InitializePmdStatisticsTable()
        {
            // The order must match BuildPmdStatisticsTableStructure, because columns are bound by
            // name and the drawing code also uses their indices.
            string[] strColumns = { Ralsanex.FastReporter.Common.Properties.Resources.FiberId, CdPmdFileProcessing.ResourceManager.GetString("TestDateTime"), Resource.pmdDelayColumn, Resource.pmdCoefficientColumn, Resource.pmdDelay2ndOrderColumn, Resource.pmdCoefficient2ndOrderColumn, Resource.GaussianComplianceColumn, Resource.UsedForStatColumn, "VerdictPMDDelayFail", "VerdictPMDCoeffFail" };
            for (int i = 0; i < strColumns.Length; i++)
            {
                C1.Win.C1FlexGrid.Column column = grdPmdStatistics.Cols.Add();
                column.Name = strColumns[i];
                // Captions come from SetColumnHeader, so indices 2 to 5 get a unit line.
                column.Caption = SetColumnHeader(i, strColumns[i]);
                // Every column except 2 gets a numeric format from GetColumnFormat. Indices
                // outside 3 to 6 get "0." with no extra zeros.
                if (i != 2)
                {
                    column.Format = GetColumnFormat(i);
                }

                // Fibre id and test date are left-aligned, and the numeric columns are centred.
                if (i == 0 || i == 1)
                {
                    column.TextAlign = TextAlignEnum.LeftCenter;
                }
                else
                {
                    column.TextAlign = TextAlignEnum.CenterCenter;
                }
                // The verdict columns stay in the grid so the owner-draw handler can read them by
                // name, but they are hidden.
                if (column.Name == "VerdictPMDDelayFail" || column.Name == "VerdictPMDCoeffFail")
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds a format such as "0.000" from a digit count; for example, a digit count of 3 pads
        /// "0." with three zeros. Counts are read from pmdStatisticsTable, which must hold
        /// ResultDataColumn entries with these names.
        /// </summary>
        private string GetColumnFormat(int columnindex)
        {
            string format = "0.";
            int decimalPlaces = 0;
            switch (columnindex)
            {
                case 2:
                    decimalPlaces = ((ResultDataColumn)pmdStatisticsTable.Columns[Resource.pmdDelayColumn]).SignificantDigit;
                    break;
                case 3:
                    decimalPlaces = ((ResultDataColumn)pmdStatisticsTable.Columns[Resource.pmdCoefficientColumn]).SignificantDigit;
                    break;
                case 4:
                    decimalPlaces = ((ResultDataColumn)pmdStatisticsTable.Columns[Resource.pmdDelay2ndOrderColumn]).SignificantDigit;
                    break;
                case 5:
                    decimalPlaces = ((ResultDataColumn)pmdStatisticsTable.Columns[Resource.pmdCoefficient2ndOrderColumn]).SignificantDigit;
                    break;
                case 6:
                    decimalPlaces = 4;//significant number is not set for this column
                    break;
                default:
                    break;
            }
            return format.PadRight(format.Length + decimalPlaces, '0');
        }
        /// <summary>
        /// Walks the data rows, starting at 1 to skip the header. The delay verdict styles column
        /// 2, and the coefficient verdict styles column 3 but leaves column 2 alone, so a delay
        /// failure is not overwritten. Rows not used for statistics get the dark gray style on
        /// their other cells.
        /// </summary>
        private void ApplyThresholdStyles()
        {
            for (int i = 1; i < grdPmdStatistics.Rows.Count; i++)
            {
                if (grdPmdStatistics.Rows[i]["VerdictPMDDelayFail"].ToString() != "")
                {
                    // Unlike the owner-draw path, the verdict value is cast to bool here.
                    if ((bool)grdPmdStatistics.Rows[i]["VerdictPMDDelayFail"])
                    {
                        if (grdPmdStatistics.Rows[i][Resource.UsedForStatColumn].ToString() == Resource.No)
                        {

                            foreach (Column column in grdPmdStatistics.Cols)
                            {
                                if (column.Index == 2)
                                {
                                    SetFailCellStyle(i, 2);
                                }
                                else
                                {
                                    SetDefaultStyleWithBackColorDarkGrey(i, column.Index);

                                }

                            }
                        }
                        else
                            SetFailCellStyle(i, 2);
                    }
                    else//Clears style for other rows if Pmd delay value is not beyond threshold
                    {
                        if (grdPmdStatistics.Rows[i][Resource.UsedForStatColumn].ToString() == Resource.No)
                        {
                            foreach (Column column in grdPmdStatistics.Cols)
                            {
                               
                                    SetDefaultStyleWithBackColorDarkGrey(i, column.Index);

                            }

                        }
                    }
                }

                if (grdPmdStatistics.Rows[i]["VerdictPMDCoeffFail"].ToString() != "")
                {
                    if ((bool)grdPmdStatistics.Rows[i]["VerdictPMDCoeffFail"])
                    {
                        if (grdPmdStatistics.Rows[i][Resource.UsedForStatColumn].ToString() == Resource.No)
                        {
                            foreach (Column column in grdPmdStatistics.Cols)
                            {
                                if (column.Index == 3)
                                {
                                    SetFailCellStyle(i, 3);
                                }
                                else if (column.Index != 2)
                                {
                                    SetDefaultStyleWithBackColorDarkGrey(i, column.Index);

                                }

                            }
                        }
                        else
                            SetFailCellStyle(i, 3);
                    }
                    else//Clears style for other rows if coefficient value is not beyond threshold
                    {
                        if (grdPmdStatistics.Rows[i][Resource.UsedForStatColumn].ToString() == Resource.No)
                        {
                            foreach (Column column in grdPmdStatistics.Cols)
                            {
                                if (column.Index != 2)
                                {
                                    SetDefaultStyleWithBackColorDarkGrey(i, column.Index);

                                }
                            }

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Fixed identifier string for this tab.
        /// </summary>
        public string TabPageId
        {
            get { return "PMD StatasticTabPage"; }
        }
        /// <summary>
        /// Fixed position 3 for this tab.
        /// </summary>
        public int TabPagePosition
        {
            get { return 3; }
        }
    }
}
