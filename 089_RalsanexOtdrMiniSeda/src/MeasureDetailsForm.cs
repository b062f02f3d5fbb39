/*
 * Shows chromatic dispersion details for one fiber: two result lists filled by
 * FillMeasureDetailsForm and a chart of dispersion against wavelength that is built in code. The
 * constructor centers the form and builds the chart. It fills the lists only when the fiber has a
 * CD acquisition, and the chart only when that acquisition also has RGD data. Two radio buttons
 * switch the chart between dispersion and dispersion coefficient, and each switch refills the
 * series through FillGraph and swaps the caption. The caption is drawn as the chart footer, except
 * under a Chinese UI culture, where two labels carry it instead.
 */
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Kernos.Optical;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Steema.TeeChart;

namespace Ralsanex.Otdr.MiniSeda
{
	public class MeasureDetailsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Fiber fiber;

        public MeasureDetailsForm(Fiber fiber)
		{
			InitializeComponent();
			//center dialog
			Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - Width / 2, 
				Screen.PrimaryScreen.WorkingArea.Height / 2 - Height / 2);

            this.fiber = fiber;
			// Must run before FillGraph, which writes into fastLineCD.
			InitializeGraph();

			this.groupBoxDetails.Text = fiber.ToString();

            if (fiber.AcquisitionCd != null)
            {
                FillMeasureDetailsForm.FillCdResults(listViewCdResults, fiber);
                FillMeasureDetailsForm.FillDispersion(this.listViewLambdaResults, fiber);
                // With no RGD data, FillGraph is skipped and the chart stays empty.
                if (fiber.AcquisitionCd.RgdDatas.Count > 0)
                    FillGraph();
            }
        }
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureDetailsForm));
			this.groupBoxDetails = new Ralsanex.Kernos.Windows.Forms.GroupBox();
			this.labelFooter1 = new System.Windows.Forms.Label();
			this.labelFooter2 = new System.Windows.Forms.Label();
			this.listViewLambdaResults = new System.Windows.Forms.ListView();
			this.columnLambda = new System.Windows.Forms.ColumnHeader();
			this.columnCD = new System.Windows.Forms.ColumnHeader();
			this.columnStatusLambda = new System.Windows.Forms.ColumnHeader();
			this.columnCoefficient = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList();
			this.groupBoxDisplay = new Ralsanex.Kernos.Windows.Forms.GroupBox();
			this.radioButtonCoefficient = new System.Windows.Forms.RadioButton();
			this.radioButtonDispersion = new System.Windows.Forms.RadioButton();
			this.listViewCdResults = new System.Windows.Forms.ListView();
			this.columnMeasurement = new System.Windows.Forms.ColumnHeader();
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.columnStatus = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new Ralsanex.Kernos.Windows.Forms.Button();
			this.groupBoxDetails.SuspendLayout();
			this.groupBoxDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDetails
			// 
			resources.ApplyResources(this.groupBoxDetails, "groupBoxDetails");
			this.groupBoxDetails.Controls.Add(this.labelFooter1);
			this.groupBoxDetails.Controls.Add(this.labelFooter2);
			this.groupBoxDetails.Controls.Add(this.listViewLambdaResults);
			this.groupBoxDetails.Controls.Add(this.groupBoxDisplay);
			this.groupBoxDetails.Controls.Add(this.listViewCdResults);
			this.groupBoxDetails.Name = "groupBoxDetails";
			// 
			// labelFooter1
			// 
			resources.ApplyResources(this.labelFooter1, "labelFooter1");
			this.labelFooter1.Name = "labelFooter1";
			// 
			// labelFooter2
			// 
			resources.ApplyResources(this.labelFooter2, "labelFooter2");
			this.labelFooter2.Name = "labelFooter2";
			// 
			// listViewLambdaResults
			// 
			resources.ApplyResources(this.listViewLambdaResults, "listViewLambdaResults");
			this.listViewLambdaResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLambda,
            this.columnCD,
            this.columnStatusLambda,
            this.columnCoefficient});
			this.listViewLambdaResults.Name = "listViewLambdaResults";
			this.listViewLambdaResults.SmallImageList = this.imageList;
			this.listViewLambdaResults.View = System.Windows.Forms.View.Details;
			// 
			// columnLambda
			// 
			resources.ApplyResources(this.columnLambda, "columnLambda");
			// 
			// columnCD
			// 
			resources.ApplyResources(this.columnCD, "columnCD");
			// 
			// columnStatusLambda
			// 
			resources.ApplyResources(this.columnStatusLambda, "columnStatusLambda");
			// 
			// columnCoefficient
			// 
			resources.ApplyResources(this.columnCoefficient, "columnCoefficient");
			// 
			// imageList
			// 
			this.imageList.Images.Clear();
			this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			// 
			// groupBoxDisplay
			// 
			resources.ApplyResources(this.groupBoxDisplay, "groupBoxDisplay");
			this.groupBoxDisplay.Controls.Add(this.radioButtonCoefficient);
			this.groupBoxDisplay.Controls.Add(this.radioButtonDispersion);
			this.groupBoxDisplay.Name = "groupBoxDisplay";
			// 
			// radioButtonCoefficient
			// 
			resources.ApplyResources(this.radioButtonCoefficient, "radioButtonCoefficient");
			this.radioButtonCoefficient.Name = "radioButtonCoefficient";
			this.radioButtonCoefficient.CheckedChanged += new System.EventHandler(this.radioButtonCoefficient_CheckedChanged);
			// 
			// radioButtonDispersion
			// 
			resources.ApplyResources(this.radioButtonDispersion, "radioButtonDispersion");
			this.radioButtonDispersion.Checked = true;
			this.radioButtonDispersion.Name = "radioButtonDispersion";
			this.radioButtonDispersion.CheckedChanged += new System.EventHandler(this.radioButtonDispersion_CheckedChanged);
			// 
			// listViewCdResults
			// 
			resources.ApplyResources(this.listViewCdResults, "listViewCdResults");
			this.listViewCdResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnMeasurement,
            this.columnValue,
            this.columnStatus});
			this.listViewCdResults.Name = "listViewCdResults";
			this.listViewCdResults.View = System.Windows.Forms.View.Details;
			// 
			// columnMeasurement
			// 
			resources.ApplyResources(this.columnMeasurement, "columnMeasurement");
			// 
			// columnValue
			// 
			resources.ApplyResources(this.columnValue, "columnValue");
			// 
			// columnStatus
			// 
			resources.ApplyResources(this.columnStatus, "columnStatus");
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// MeasureDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBoxDetails);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MeasureDetailsForm";
			this.groupBoxDetails.ResumeLayout(false);
			this.groupBoxDisplay.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxDetails;
        ListView listViewLambdaResults;
        ListView listViewCdResults;
        ColumnHeader columnMeasurement;
        ColumnHeader columnStatus;
        ColumnHeader columnValue;
        ColumnHeader columnLambda;
        ColumnHeader columnCD;
        ColumnHeader columnStatusLambda;
        Kernos.Windows.Forms.Button btnOK;
        ColumnHeader columnCoefficient;
        Kernos.Windows.Forms.GroupBox groupBoxDisplay;
        RadioButton radioButtonCoefficient;
        RadioButton radioButtonDispersion;
        ImageList imageList;


        #region Chromatic Dispersion details
        TChart tChartCD;
        FastLine fastLineCD;

        public void InitializeGraph()
        {
            // The chart is created here and placed inside groupBoxDetails at a fixed position and
            // size.
            tChartCD = new TChart();
            this.fastLineCD = new FastLine(this.tChartCD.Chart);
            this.groupBoxDetails.Controls.Add(this.tChartCD);
            this.tChartCD.Location = new System.Drawing.Point(3, 18);
            this.tChartCD.Series.Add(this.fastLineCD);
            this.tChartCD.Size = new System.Drawing.Size(560, 200);
             ((Steema.TeeChart.Drawing.Shape)(this.fastLineCD.Chart.Legend)).Visible = false;
             this.fastLineCD.Chart.Aspect.View3D = false;
             ((Steema.TeeChart.Drawing.TextShape)(this.fastLineCD.Chart.Axes.Left.Labels)).Font.Size = 7;
             // The left axis shows two decimals; the bottom axis, which carries wavelength, shows
             // whole numbers.
             this.fastLineCD.Chart.Axes.Left.Labels.ValueFormat = "###0.00";
             ((Steema.TeeChart.Drawing.TextShape)(this.fastLineCD.Chart.Axes.Bottom.Labels)).Font.Size = 7;
             this.fastLineCD.Chart.Axes.Bottom.Labels.ValueFormat = "###0";
           ((Steema.TeeChart.Drawing.Shape)(this.tChartCD.Panel)).Color = this.BackColor;
           ((Steema.TeeChart.Drawing.Shape)(this.tChartCD.Header)).Visible = false;
           ((Steema.TeeChart.Drawing.TextShape)(this.tChartCD.Footer)).Font = new Steema.TeeChart.Drawing.ChartFont();
           ((Steema.TeeChart.Drawing.TextShape)(this.tChartCD.Footer)).Font.Bold = true;
           ((Steema.TeeChart.Drawing.TextShape)(this.tChartCD.Footer)).Font.Color = System.Drawing.Color.DarkBlue;
           ((Steema.TeeChart.Drawing.Shape)(this.tChartCD.Footer)).Visible = true;
           ((Steema.TeeChart.Drawing.TextShape)(this.tChartCD.Footer)).Text = Properties.Resources.MeasureDetailGraphicFooterChromaticDispersion;
           // labelFooter1 also gets the dispersion caption, but it is only visible under Chinese,
           // where the footer is emptied and both labels get a light gray background.
           this.labelFooter1.Text = Properties.Resources.MeasureDetailGraphicFooterChromaticDispersion;
            if (IsChineseLanguage())
            {
                tChartCD.Footer.Text = "";
                this.labelFooter1.BackColor = Color.FromArgb(0xEF,0xEF,0xEF);
                this.labelFooter2.BackColor = Color.FromArgb(0xEF, 0xEF, 0xEF);
            }
            else
            {
                // Other languages keep the caption in the chart footer and hide both labels.
                this.labelFooter1.Visible = false;
                this.labelFooter2.Visible = false;
            }
            //for German and russian it is to large
            if (IsGermanLanguage() || IsRussianLanguage())
                tChartCD.Footer.Font.Size = 7;
        }
        Label labelFooter1;
        Label labelFooter2;

        public bool IsChineseLanguage()
        {
            // Compared by two-letter ISO code, so any Chinese region or script matches.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                return true;
            return false;
        }
        public bool IsRussianLanguage()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru";
        }
        public bool IsGermanLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de")
                return true;
            return false;
        }

        /// <summary>
        /// Rebuilds the series from scratch: it clears the series, picks RGD data by the
        /// DisplayCdValues setting, and adds one point per RgdData in collection order.
        /// </summary>
        void FillGraph()
        {
			this.fastLineCD.Clear();
            if (fiber.AcquisitionCd == null)
                return;

            RgdDataCollection rgdDatas;

            // Any setting other than AcquisitionRange takes the whole calculated range;
            // AcquisitionRange limits the calculated data to the acquisition's first and last
            // wavelengths.
            if (Seda.AppModel.AppModel.Setup.SetupApplication.DisplayCdValues != Seda.AppModel.SetupApplication.DispalyCd.AcquisitionRange)
            {
                rgdDatas = Seda.AppModel.SignalProcessing.GetRgdDatas(
                 (Ralsanex.Otdr.CD.SingleEndedCD)fiber.AcquisitionCd, Seda.AppModel.SetupApplication.DispalyCd.CalculatedRange);
            }
            else
                rgdDatas = Seda.AppModel.SignalProcessing.GetRgdDatasByNm(
                     (Ralsanex.Otdr.CD.SingleEndedCD)fiber.AcquisitionCd, 
                     fiber.AcquisitionCd.AcquisitionRangeFirstWavelength, 
                     fiber.AcquisitionCd.AcquisitionRangeLastWavelength, 
                    Seda.AppModel.SetupApplication.DispalyCd.CalculatedRange);
            

            // Both arrays are sized to the collection, so k runs from 0 to Count-1 with one point
            // per entry.
            double[] lambdas = new double[rgdDatas.Count];
            double[] d = new double[rgdDatas.Count];
            int k = 0;
            // The checked radio button picks the Y values: dispersion converted to ps/nm, or
            // dispersion divided by the fiber length and converted to ps/(nm·km).
            if (radioButtonDispersion.Checked)
            {
                foreach (RgdData rgd in rgdDatas)
                {
                    lambdas[k] = UnitConverterTools.ConvertToNm(rgd.Wavelength);
                    d[k] =
                        UnitConverterTools.ConvertToPsByNm(rgd.Dispersion.Value);

                    k++;
                }
            }
            else
            {
                foreach (RgdData rgd in rgdDatas)
                {
                    lambdas[k] = UnitConverterTools.ConvertToNm(rgd.Wavelength);
                    // e.g. a raw dispersion of 170 with a fiber length value of 10 gives 17, which
                    // is then unit-converted.
                    d[k] =
                        UnitConverterTools.ConvertToPsByNmKm(rgd.Dispersion.Value / this.fiber.AcquisitionCd.FiberLength.Value);

                    k++;
                }
            }
            // Adds all points in one call, with wavelength as X and the chosen quantity as Y.
            fastLineCD.Add(lambdas, d);
        }

        /// <summary>
        /// Switching radio buttons fires CheckedChanged on both; each handler acts only for the
        /// button becoming checked, so the graph is refilled once per switch.
        /// </summary>
        private void radioButtonDispersion_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButtonDispersion.Checked)
                {
                    FillGraph();
                    if (IsChineseLanguage())
                    {
                        labelFooter1.Visible = true;
                        labelFooter2.Visible = false;
                        labelFooter1.Show();
                        labelFooter1.Text = Properties.Resources.MeasureDetailGraphicFooterChromaticDispersion;

                    }
                    else
                        this.tChartCD.Footer.Text = Properties.Resources.MeasureDetailGraphicFooterChromaticDispersion;
                }
                // Runs for the button being unchecked as well, forcing a repaint either way.
                Invalidate();
            }
            catch (Exception ex)
            {
                // Errors raised while refilling are shown with this form as owner instead of
                // leaving the event handler.
                Program.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Mirrors the dispersion handler, using labelFooter2 and the coefficient caption.
        /// </summary>
        private void radioButtonCoefficient_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButtonCoefficient.Checked)
                {
                    FillGraph();
                    if (IsChineseLanguage())
                    {
                        labelFooter2.Visible = true;
                        labelFooter1.Visible = false;
                        labelFooter2.Show();
                        labelFooter2.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.MeasureDetailGraphicFooterChromaticDispersionCoefficient;

                    }
                    else
                        this.tChartCD.Footer.Text = Properties.Resources.MeasureDetailGraphicFooterChromaticDispersionCoefficient;
                }
                Invalidate();
            }
            catch (Exception ex)
            {
                Program.ShowException(this, ex);
            }
        }


        #endregion
    }
}
