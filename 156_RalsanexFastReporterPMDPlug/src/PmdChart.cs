/*
 * Draws a PMD measurement as a chart built on BaseChart. CreateInstance creates one shared
 * instance and reuses it. UpdateGraph loads a measurement into that instance: it reads the point
 * values, start and step from the measurement's reader object, multiplies the start and step by
 * 10^12, and passes them to SetData together with resource titles and a value range computed by
 * GetMinMax. GetImageOfGraph returns the rendered chart, so UpdateGraph has to run first for the
 * image to show the current measurement.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.PMDPlug.Properties;

namespace Ralsanex.FastReporter.PMDPlug
{
    public class PmdChart : BaseChart
    {
        /// <summary>
        /// Shared instance that every CreateInstance call returns.
        /// </summary>
        private static PmdChart pmdChart;
        private System.ComponentModel.IContainer components;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseChart chartPMD;

        internal PmdChart(IMeasurement measurement)
        {
            InitializeComponent();
            this.chartPMD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }

        public static PmdChart CreateInstance(IMeasurement measurement)
        {
            // Only the first call constructs the chart; later calls return it with whatever data
            // it last received.
            if (pmdChart == null)
            {
                pmdChart = new PmdChart(measurement);
            }
            return pmdChart;
        }

        public void UpdateGraph(IMeasurement measurement)
        {
            // Clears the existing series before SetData so no data from an earlier measurement is
            // left behind.
            base.SeriesCollection.Clear();
            // The reader object must be a PmdMeasure that also implements IPmdGraphic; otherwise
            // the cast throws InvalidCastException.
            IPmdGraphic currentGraphic = (IPmdGraphic)(PmdMeasure)measurement.MeasurementReaderObject;
            double[] yValues = currentGraphic.Points;

            double startX = currentGraphic.StartingPoint * Math.Pow(10, 12);
            double stepX = currentGraphic.Step * Math.Pow(10, 12);

            double min, max;
            GetMinMax((PmdMeasure)measurement.MeasurementReaderObject, out min, out max);
            base.SetData(Properties.Resource.PmdXTitile, startX, stepX, min, max, Properties.Resource.PmdYTitle, yValues);
        }

        private void GetMinMax(PmdMeasure pmdMeasure, out double minX, out double maxX)
        {
            double valueMultiplicator;
            // For a Telecom coupling (ssmf and nzdf fibres), the range is three times the measured PMD; for every other
            // coupling type it is the PMD itself. The range is always symmetric about zero.
            if (pmdMeasure.FiberCouplingType == FiberCouplingType.Telecom)
            {
                valueMultiplicator = 3;
            }
            else
            {
                valueMultiplicator = 1;
            }

            double absValue = Math.Abs(pmdMeasure.Pmd.Value) * Math.Pow(10, 12);
            minX = -1 * valueMultiplicator * absValue;
            maxX = valueMultiplicator * absValue;

            // The range is never narrower than -0.3 to 0.3. For example, a Telecom PMD of 0.05e-12
            // gives an absValue of 0.05 and a tripled range of ±0.15, which widens to ±0.3; a PMD
            // of 0.2e-12 gives ±0.6, which is kept as is.
            minX = minX < -0.3 ? minX : -0.3;
            maxX = maxX > 0.3 ? maxX : 0.3;
        }

        public Image GetImageOfGraph()
        {
            return GetChartImage();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PmdChart));
            this.chartPMD = new Ralsanex.FastReporter.Common.UI.Controls.BaseChart();
            this.SuspendLayout();
            // 
            // chartPMD
            // 
            this.chartPMD.BaseDataTable = null;
            this.chartPMD.Name = "chartPMD";
            this.chartPMD.XData = null;
            this.chartPMD.Y1Data = null;
            this.chartPMD.Y2Data = null;
            // 
            // PmdChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chartPMD);
            this.Name = "PmdChart";
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
    }
}
