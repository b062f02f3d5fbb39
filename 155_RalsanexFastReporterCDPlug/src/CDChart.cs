/*
 * Plots chromatic dispersion results: wavelength on the X axis, dispersion or dispersion
 * coefficient on the left axis and, when available, relative group delay points on the right axis,
 * shown purple when used and light gray when rejected. DrawGraph(IMeasurement) chooses between two
 * paths. A CdXMeasurement has its fit recomputed over the analysis range, which is then plotted
 * together with its RGD samples. Any other measurement is read row by row from its
 * "ResultDataTable". Both paths pass their arrays to the inherited SetData and SetGraphTitles. The
 * shared settings' Coefficient and TableWaveLength values control which column and units are used
 * and whether points are drawn. A failed SetData clears the shared static instance before
 * throwing, so the next CreateInstance call builds a fresh chart.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.CDPlug;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.Kernos;
using Ralsanex.Seda;
using Ralsanex.Kernos.Optical;
using Steema.TeeChart.Styles;
using RgdData = Ralsanex.Seda.RgdData;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Visual CD plot part
    /// </summary>
    internal sealed class CDChart : BaseChart
    {
        /// <summary>
        /// Shared instance handed out by CreateInstance; set back to null whenever a draw fails to
        /// build the graph.
        /// </summary>
        private static CDChart cddChart;
        /// <summary>
        /// Internal to enforce "Factory Method Design Pattern"
        /// </summary>
        /// <returns></returns>
        internal static CDChart CreateInstance()
        {
            // Creates the chart on the first call and returns the same object afterwards, until a
            // draw failure resets the field to null.
            return cddChart ?? (cddChart = new CDChart());
        }

        /// <summary>
        /// Version used when visual generation is necessary: eg PDF generation
        /// </summary>
        /// <param name="measurement">IMeasurement</param>
        internal CDChart(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            // Unlike CreateInstance, this constructor builds a standalone chart and draws it at
            // once; it does not touch the shared static field.
            InitializeComponent();
            //Draw the graph with the given table
            DrawGraph(measurement);
        }

        /// <summary>
        /// private version with default args
        /// </summary>
        private CDChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// creating dd chart using set parameter
        /// </summary>
        /// <param name="measurement">IMeasurement</param>
        internal void UpdateCDChart(IMeasurement measurement)
        {
            // A null measurement leaves the current plot unchanged.
            if (measurement == null)
                return;
            cdChart = new BaseChart();
            // Clearing the series first keeps points from the previous measurement from staying on
            // the redrawn chart.
            SeriesCollection.Clear();    //Clearing collection to cleanup graphics and mem before updating graph for new params
            DrawGraph(measurement);
        }

        private void DrawGraph(IMeasurement measurement)
        {
            // Nothing is drawn and Refresh is skipped when there is no measurement or it has no
            // result tables.
            if (measurement == null ||
                measurement.MeasurementResultData == null ||
                measurement.MeasurementResultData.Count <= 0)
                return;

            var cdx = measurement as CdXMeasurement;
            if (cdx != null)
            {
                DrawGraphForCdxMeasurement(cdx);
            }
            else
            {
                // Non-CdX measurements must provide their results under the "ResultDataTable" key;
                // if that entry is null the method returns without refreshing.
                DataTable dtCdResultTable = measurement.MeasurementResultData["ResultDataTable"];
                if (dtCdResultTable == null)
                    return;
                //Draw graph for the given table
                DrawGraph(dtCdResultTable, measurement);
                
            }

            Refresh();
        }

        private void DrawGraph(DataTable dtCdResultTable, IMeasurement measurement)
        {
            // Group delay points and the fitted column are used only for files whose type is
            // exactly "CD"; every other type plots dispersion alone.
            var isRgdTraceValid = measurement.TestFile.FileType == "CD";

            //Initialize a array to store X, Y value
            var waveLengthNames = new double[dtCdResultTable.Rows.Count];
            var groupDelayNames = new double[dtCdResultTable.Rows.Count];
            var fittedNames = new double[dtCdResultTable.Rows.Count];

            var i = 0;

            //Point marker for data
            var pointsYes = new Points();
            SetYesPointStyle(pointsYes);

            //Point marker for marking the unnecessary points
            var pointsNo = new Points();
            SetNoPointStyle(pointsNo);

            // In coefficient mode the dispersion coefficient column is plotted; otherwise the
            // plain dispersion column is used.
            var fieldName = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Resource.CDResultDataColumnDispersionCoeff : Resource.DispersionName;

            foreach (DataRow dataRow in dtCdResultTable.Rows)
            {
                // DBNull cells become NaN, so a missing value leaves a gap instead of being
                // plotted as zero.
                waveLengthNames[i] = dataRow[Resource.CDResultDataColumnWavelengthName] != DBNull.Value ? (double)dataRow[Resource.CDResultDataColumnWavelengthName] : Double.NaN;

                groupDelayNames[i] = dataRow[fieldName] != DBNull.Value ? (double)dataRow[fieldName] : Double.NaN;

                if (isRgdTraceValid)
                    AddRgdData(fittedNames, i, dataRow, pointsYes, pointsNo, waveLengthNames);

                i++;
            }

            if (isRgdTraceValid)
            {
                // The point series are added before SetData, so they are part of the collection
                // when the line data is set.
                SeriesCollection.Add(pointsYes);
                SeriesCollection.Add(pointsNo);

                if (!SetData(
                        waveLengthNames,
                        Resource.CDResultDataColumnWavelengthName,
                        groupDelayNames,
                        fieldName,
                        fittedNames,
                        Resource.CDResultDataColumnFittedName))
                {
                    cddChart = null;
                    throw new Exception("Unable to build graph");
                }
            }
            else if (!SetData(
                    waveLengthNames,
                    Resource.CDResultDataColumnWavelengthName,
                    groupDelayNames,
                    fieldName))
            {
                cddChart = null;
                throw new Exception("Unable to build graph");
            }

            // The left caption follows the same coefficient setting that chose the plotted column.
            var leftAxisTitle = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Resource.UI_Graph_CD_YAxisCaptionLeft1 : Resource.UI_Graph_CD_YAxisCaptionLeft2;

            var rightAxisTitle = isRgdTraceValid
                ? Resource.UI_Graph_CD_YAxisCaptionRight
                : string.Empty;

            SetGraphTitles(Resource.UI_Graph_CD_XAxisCaption, leftAxisTitle, rightAxisTitle);
        }

        private void DrawGraphForCdxMeasurement(CdXMeasurement measurement)
        {
            // The reader object must be a SingleEndedCD; the cast throws if it is anything else.
            var singleEndedCd = (SingleEndedCD)measurement.MeasurementReaderObject;
            // If the acquisition range is unset, 1.2e-6 and 1.7e-6 are used as bounds, in the same
            // unit as the acquisition range.
            double lo = singleEndedCd.AcquisitionRangeFirstWavelength ?? 1.2e-6;
            double hi = singleEndedCd.AcquisitionRangeLastWavelength ?? 1.7e-6;

            var (analysisStart, analysisEnd) = CdXUtilities.GetAnalysisRange(measurement, singleEndedCd);
            double start = analysisStart;
            double end = analysisEnd;
            // In "measureWavelength" mode the analysis range is narrowed to the acquisition range.
            // Example: analysis 1.25e-6 to 1.65e-6 with lo 1.3e-6 and hi unset (1.7e-6) gives
            // start 1.3e-6 and end 1.65e-6.
            if (CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength.Equals("measureWavelength"))
            {
                if (lo > analysisStart)
                    start = lo;
                if (hi < analysisEnd)
                    end = hi;
            }

            
            // recompute "fitted" as when range bar touches in the UI
            CdXUtilities.RecomputeFit(singleEndedCd.Fit, start, end, out double[] fittedWavelengths, out double[] fittedGroupDelay, out double[] fittedChromaticDispersion, out double referenceGroupDelay);

            // Converts the recomputed fit to display units; the same referenceGroupDelay is later
            // subtracted from the RGD samples, so the curve and the points share one zero.
            var (fittedWavelengthsInNanometers, fittedDispersions, fittedRgds) = FillFittedData(fittedWavelengths, fittedChromaticDispersion, singleEndedCd, fittedGroupDelay, referenceGroupDelay);

            var (rgdDataYes, rgdDataNo) = AddRgdData(measurement, singleEndedCd, referenceGroupDelay);
            SeriesCollection.Add(rgdDataYes);
            SeriesCollection.Add(rgdDataNo);

            var fieldName = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Resource.CDResultDataColumnDispersionCoeff : Resource.DispersionName;

            // The CdX path always passes the fitted RGD curve as a third data set, whatever the
            // file type.
            if (!SetData(
                    fittedWavelengthsInNanometers,
                    Resource.CDResultDataColumnWavelengthName,
                    fittedDispersions,
                    fieldName,
                    fittedRgds,
                    Resource.CDResultDataColumnFittedName))
            {
                cddChart = null;
                throw new Exception("Unable to build graph");
            }

            var leftAxisTitle = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Resource.UI_Graph_CD_YAxisCaptionLeft1 : Resource.UI_Graph_CD_YAxisCaptionLeft2;
            var rightAxisTitle = Resource.UI_Graph_CD_YAxisCaptionRightForCDx;
            SetGraphTitles(Resource.UI_Graph_CD_XAxisCaption, leftAxisTitle, rightAxisTitle);
        }

        /// <summary>
        /// Builds the used and rejected point series from the RGD samples that CdXUtilities accepts
        /// as lying in range.
        /// </summary>
        private static (Points rgdDataYes, Points rgdDataNo) AddRgdData(IMeasurement measurement, SingleEndedCD singleEndedCd, double referenceGroupDelay)
        {
            Points rgdDataYes = new Points();
            SetYesPointStyle(rgdDataYes);

            Points rgdDataNo = new Points();
            SetNoPointStyle(rgdDataNo);

            foreach (var rgdData in singleEndedCd.RgdDatas.Where((RgdData rgdData) => CdXUtilities.IsRgdWavelengthInRange(measurement, singleEndedCd, rgdData)))
            {
                var rgdDataWavelengthInNanometers = rgdData.Wavelength.ToUnit(Unit.m, Unit.nm);
                // Each delay is taken relative to the fit's reference value and then converted
                // from seconds to nanoseconds.
                var rgdDataGroupDelay = (rgdData.RelativeGroupDelay.Value - referenceGroupDelay).ToUnit(Unit.s, Unit.ns);

                // Only samples in state Good go to the purple series; every other state goes to
                // the gray one.
                AddMarkCollection(rgdDataYes, rgdDataNo, rgdDataWavelengthInNanometers, rgdDataGroupDelay, rgdData.State == RgdState.Good);
            }

            return (rgdDataYes, rgdDataNo);
        }

        /// <summary>
        /// Returns three arrays of the same length as fittedWavelengths, converted element by
        /// element.
        /// </summary>
        private static (double[] fittedWavelengthsInNanometers, double[] fittedDispersions, double[] fittedRgds) FillFittedData(double[] fittedWavelengths, double[] fittedChromaticDispersion, SingleEndedCD singleEndedCd, double[] fittedGroupDelay, double referenceGroupDelay)
        {
            double[] fittedWavelengthsInNanometers = new double[fittedWavelengths.Length];
            double[] fittedDispersions = new double[fittedWavelengths.Length];
            double[] fittedRgds = new double[fittedWavelengths.Length];

            for (int i = 0; i < fittedWavelengths.Length; i++)
            {
                //convert wavelength to nm
                fittedWavelengthsInNanometers[i] = fittedWavelengths[i].ToUnit(Unit.m, Unit.nm);

                // Convert the dispersion to ps/nm
                var disp = ConvertDispersion(fittedChromaticDispersion[i]);

                //case CD coefficient
                var fiberLength = (singleEndedCd.FiberLength ?? double.NaN).ToUnit(Unit.m, Unit.km);
                // Example: a dispersion of 17 on a 10 km fiber gives a coefficient of 1.7.
                fittedDispersions[i] = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? disp / fiberLength : disp;

                // fitted value for RGD has to be converted in nanosecond: (s to ns)
                var fittedRgd = fittedGroupDelay[i] - referenceGroupDelay;
                fittedRgds[i] = fittedRgd.ToUnit(Unit.s, Unit.ns);
            }

            return (fittedWavelengthsInNanometers, fittedDispersions, fittedRgds);
        }

        /// <summary>
        /// Multiplies by the ratio of the two unit factors. If seconds to picoseconds gives 1e12
        /// and meters to nanometers gives 1e9, the factor is 1000, so 0.017 becomes 17.
        /// </summary>
        private static double ConvertDispersion(double dispersion)
        {
            var s2ps = 1.0.ToUnit(Unit.s, Unit.ps);
            var m2nm = 1.0.ToUnit(Unit.m, Unit.nm);
            return dispersion * s2ps / m2nm;
        }

        /// <summary>
        /// Table-row counterpart of the CdX point builder. It always fills fittedNames[i], but adds
        /// a point only in "measureWavelength" mode.
        /// </summary>
        private static void AddRgdData(double[] fittedNames, int i, DataRow dataRow, Points pointsYes, Points pointsNo, double[] waveLengthNames)
        {
            fittedNames[i] = dataRow[Resource.CDResultDataColumnFittedName] != DBNull.Value ? (double)dataRow[Resource.CDResultDataColumnFittedName] : Double.NaN;
            if (CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength != "measureWavelength") return;

            // Missing, infinite or NaN group delays are plotted at 0 rather than dropped.
            var groupDelay = dataRow[Resource.CDResultDataColumnGroupDelayName] != DBNull.Value ? (double)dataRow[Resource.CDResultDataColumnGroupDelayName] : 0;
            if (double.IsInfinity(groupDelay) || double.IsNaN(groupDelay))
                groupDelay = 0;
            // Rows whose used flag is neither the Yes nor the No resource string get no point.
            if ((string)dataRow[Resource.CDResultDataColumnIsUsedName] == Resource.Yes)
            {
                AddMarkCollection(pointsYes, pointsNo, waveLengthNames[i],
                    groupDelay, true);
            }
            else if ((string)dataRow[Resource.CDResultDataColumnIsUsedName] == Resource.No)
            {
                AddMarkCollection(pointsYes, pointsNo, waveLengthNames[i],
                    groupDelay, false);
            }
        }

        public Image GetImageOfGraph()
        {
            // Renders the chart at a fixed 500 by 289 pixels, whatever size it has on screen.
            return this.GetChartImage(new Size(500, 289));
        }

        /// <summary>
        /// Each sample goes into exactly one of the two series, chosen by isYes.
        /// </summary>
        private static void AddMarkCollection(Points pointsYes, Points pointsNo, double waveLengthName, double groupDelayName, bool isYes)
        {
            if (isYes)
            {
                pointsYes.Add(waveLengthName, groupDelayName, Color.Purple);
            }
            else
            {
                pointsNo.Add(waveLengthName, groupDelayName, Color.LightGray);
            }
        }

        /// <summary>
        /// Rejected points use a slightly larger triangle and a thicker pen than used points. Both
        /// series sit on the right axis, so they share the group delay scale.
        /// </summary>
        private static void SetNoPointStyle(Points pointsNo)
        {
            pointsNo.Pointer.Style = PointerStyles.Triangle;
            pointsNo.Pointer.VertSize = 4;
            pointsNo.VertAxis = VerticalAxis.Right;
            pointsNo.Pointer.Pen.Color = Color.LightGray;
            pointsNo.Pointer.Pen.Width = 3;
        }

        private static void SetYesPointStyle(Points pointsYes)
        {
            pointsYes.Pointer.Style = PointerStyles.Triangle;
            pointsYes.Pointer.VertSize = 3;
            pointsYes.VertAxis = VerticalAxis.Right;
            pointsYes.Pointer.Pen.Color = Color.Purple;
            pointsYes.Pointer.Pen.Width = 2;
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components; it is disposed only when disposing is true.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Inner chart created by InitializeComponent and docked to fill this control.
        /// </summary>
        private BaseChart cdChart;
        #region Component Designer generated code  - Back to work

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //Clear the series collection holding the graph values
            if (SeriesCollection != null)
            {
                // Walks backwards from the last index, clearing and disposing each series before
                // the collection itself is emptied.
                for (var cnt = SeriesCollection.Count; cnt > 0; cnt--)
                {
                    SeriesCollection[cnt - 1].Clear();
                    SeriesCollection[cnt - 1].Dispose();
                }
                SeriesCollection.Clear();

            }
            // The base data table is cleared and disposed whether or not disposing is true.
            if (BaseDataTable != null)
            {
                BaseDataTable.Clear();
                BaseDataTable.Dispose();
            }
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a BaseChart child that fills the whole control, with both sized 660 by 472 and
        /// automatic scaling turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.cdChart = new BaseChart();
            this.SuspendLayout();
            // 
            // cdChart
            // 
            this.cdChart.AutoSize = true;
            this.cdChart.BaseDataTable = null;
            this.cdChart.Dock = DockStyle.Fill;
            this.cdChart.Location = new Point(0, 0);
            this.cdChart.Name = "cdChart";
            this.cdChart.Size = new Size(660, 472);
            this.cdChart.TabIndex = 0;
            this.cdChart.XData = (DataColumn)null;
            this.cdChart.Y1Data = (DataColumn)null;
            this.cdChart.Y2Data = (DataColumn)null;
            // 
            // CDCharrt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.cdChart);
            this.Name = "CDCharrt";
            this.Size = new Size(660, 472);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
