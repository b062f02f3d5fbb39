/*
 * Fills WinForms ListView controls with the chromatic dispersion results held by a fiber's CD
 * acquisition. FillCdResults adds one row per summary quantity: a resource label, the value
 * formatted into a resource template, and for some quantities a validity text from
 * ComputeThreshold. FillDispersion gets the per-wavelength RGD points from SignalProcessing and
 * passes them, with the acquisition cast to SingleEndedCD, to a private overload that writes one
 * row per point in ascending wavelength order. Both methods only add items and never clear the
 * list, so calling them twice duplicates the rows.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Otdr.CD;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Windows.Forms;

namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// class FillMeasureDetailsForm
    /// </summary>
    public class FillMeasureDetailsForm
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FillMeasureDetailsForm()
        { }
        #endregion

        #region Method

        #region Public

        /// <summary>
        /// Renseigne le ListView des résultats de mesures CD
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="fiber"></param>
        public static void FillCdResults(ListView listView, Fiber fiber)
        {
            // These locals are reused for every row; each row must get a new ListViewItem because
            // the previous one has already been added to the list.
            ListViewItem item;
            String s;
            MeasureState validity;
            String unit;

            item = new ListViewItem(Properties.Resources.MeasureDetailsDispersion1550);
            // The format string is built at run time from the decimal count, so with a count of 2
            // it becomes "{0:F2}" and 12.345 renders as "12.35" under AppModel.FormatProvider.
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.MaxDispersion + "}", UnitConverterTools.ConvertToPsByNm(fiber.AcquisitionCd.Dispersion.Value));
            // The number is formatted first and the resulting text is then inserted into a
            // resource template that carries the unit text around it.
            s = String.Format(Properties.Resources.MainFormFiberTestLabelMaxDispersionValue, s);
            item.SubItems.Add(s);
            // Only rows with a threshold check get a third column; the other rows have just a
            // label and a value.
            validity = ComputeThreshold.ValidDispersion1550(fiber.AcquisitionCd);
            item.SubItems.Add(ComputeThreshold.GetMeasureStateText(validity));
            listView.Items.Add(item);

            item = new ListViewItem(Properties.Resources.MeasureDetailsFormSlopeAt1550);
            // The slope conversion takes the fiber length as well as the raw slope, so the
            // displayed slope depends on the measured length.
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Slope + "}", UnitConverterTools.ConvertToSlopeDisplayUnit(fiber.AcquisitionCd.DispersionSlope.Value, fiber.AcquisitionCd.FiberLength.Value));
            s = String.Format(Properties.Resources.MainFormFiberTestLabelSlopeValue, s);
            item.SubItems.Add(s);
            listView.Items.Add(item);

            item = new ListViewItem(Properties.Resources.MeasureDetailsFormMeasurementRange);
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.WavelengthRange + "}",
                UnitConverterTools.ConvertToNm(fiber.AcquisitionCd.AcquisitionRangeFirstWavelength));
            // `unit` is reused here for the formatted last wavelength; both range ends are filled
            // into one template.
            unit = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.WavelengthRange + "}",
                UnitConverterTools.ConvertToNm(fiber.AcquisitionCd.AcquisitionRangeLastWavelength));
            s = String.Format(Properties.Resources.MeasureDetailsFormMeasurementRangeValue, s, unit);
            item.SubItems.Add(s);
            listView.Items.Add(item);

            item = new ListViewItem(Properties.Resources.MeasureDetailsFormCoefficientAt1550);
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd + "}",
                UnitConverterTools.ConvertToPsByNmKm(fiber.AcquisitionCd.Coefficient.Value));
            s = String.Format(Properties.Resources.MainFormFiberTestLabelCoefficientCdValue, s);
            item.SubItems.Add(s);
            validity = ComputeThreshold.ValidCoefficient(fiber.AcquisitionCd);
            item.SubItems.Add(ComputeThreshold.GetMeasureStateText(validity));
            listView.Items.Add(item);

            item = new ListViewItem(Properties.Resources.MeasureDetailsFormLength);
            // The length unit label comes from the application setup; any unlisted setting leaves
            // an empty label, which still leaves a trailing space after the number.
            switch (AppModel.Setup.SetupApplication.LengthUnit)
            {
                case SetupApplication.LengthUnits.feet :
                    unit = Ralsanex.Kernos.Convert.ToString(Unit.ft);
                    break;
                case SetupApplication.LengthUnits.kilometer :
                    unit = Ralsanex.Kernos.Convert.ToString(Unit.km);
                    break;
                case SetupApplication.LengthUnits.mile :
                    unit = Ralsanex.Kernos.Convert.ToString(Unit.mile);
                    break;
                case SetupApplication.LengthUnits.NauticalMile :
                    unit = Ralsanex.Kernos.Convert.ToString(Unit.kft);
                    break;
                case SetupApplication.LengthUnits.meter :
                    unit = Ralsanex.Kernos.Convert.ToString(Unit.m);
                    break;
                default :
                    unit = String.Empty;
                    break;
            }
            
            // With 3 decimals and the label "km", a converted length of 25.4 renders as "25.400
            // km".
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Length + "} {1}",
                UnitConverterTools.ConvertToLengthDisplayUnit(fiber.AcquisitionCd.FiberLength.Value), unit);
            item.SubItems.Add(s);
            listView.Items.Add(item);

            // With ShowLambda0 off the list gets 8 rows, with it on 10, and every row after Length
            // moves down by two.
            if (AppModel.Setup.SetupApplication.ShowLambda0)
            {
                item = new ListViewItem(Properties.Resources.MeasureDetailsFormLambda0);
                s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Lambda0 + "}",
                    UnitConverterTools.ConvertToNm(fiber.AcquisitionCd.LambdaZero.Value));
                s = String.Format(Properties.Resources.MeasureDetailsFormUnitNanometer, s);
                item.SubItems.Add(s);
                listView.Items.Add(item);

                item = new ListViewItem(Properties.Resources.MeasureDetailsFormSlopeLambda0);
                // The slope at the zero-dispersion wavelength uses the same conversion, fiber
                // length and template as the slope row above.
                s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.SlopeLambda0 + "}",
                    UnitConverterTools.ConvertToSlopeDisplayUnit(fiber.AcquisitionCd.DispersionSlopeAtLambdaZero.Value, fiber.AcquisitionCd.FiberLength.Value));
                s = String.Format(Properties.Resources.MainFormFiberTestLabelSlopeValue, s);
                item.SubItems.Add(s);
                listView.Items.Add(item);
            }

            // The maximum dispersion uses the same decimal count as the 1550 dispersion row but a
            // different template, and has its own threshold check.
            item = new ListViewItem(Properties.Resources.MeasureDetailsFormDispersionMaximum);
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.MaxDispersion + "}",
                UnitConverterTools.ConvertToPsByNm(fiber.AcquisitionCd.MaximumDispersion.Value));
            s = String.Format(Properties.Resources.MainFormFiberTestLabelDispersionValue, s);
            item.SubItems.Add(s);
            validity = ComputeThreshold.ValidMaximumDispersion(fiber.AcquisitionCd);
            item.SubItems.Add(ComputeThreshold.GetMeasureStateText(validity));
            listView.Items.Add(item);


            // Same range template as the measurement range row, but filled with the analysis range
            // ends instead of the acquisition range ends.
            item = new ListViewItem(Properties.Resources.MeasureDetailsFormMaxDispAnalysisRange);
            s = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.WavelengthRange + "}",
                UnitConverterTools.ConvertToNm(fiber.AcquisitionCd.AnalysisRangeFirstWavelength));
            unit = String.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.WavelengthRange + "}",
                UnitConverterTools.ConvertToNm(fiber.AcquisitionCd.AnalysisRangeLastWavelength));
            s = String.Format(Properties.Resources.MeasureDetailsFormMeasurementRangeValue, s, unit);
            item.SubItems.Add(s);
            listView.Items.Add(item);

            item = new ListViewItem(Properties.Resources.MeasureDetailsFormFit);
            // Each known fit type maps to a resource name; any other value leaves the cell empty.
            switch (fiber.AcquisitionCd.Fit.Type)
            {
                case CDEquationFit.Cubic :
                    s = Properties.Resources.SetupFiberTypesCubic;
                    break;
                case CDEquationFit.FiveTermSellmeier :
                    s = Properties.Resources.SetupFiberTypesSellmeier5Term;
                    break;
                case CDEquationFit.Quadratic :
                    s = Properties.Resources.SetupFiberTypesQuadratic;
                    break;
                case CDEquationFit.ThreeTermSellmeier :
                    s = Properties.Resources.SetupFiberTypesSellmeier3Term;
                    break;
                default :
                    s = String.Empty;
                    break;
            }
            item.SubItems.Add(s);
            listView.Items.Add(item);
        }


        /// <summary>
        /// Renseigne le ListView des résultats de mesures CD
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="fiber"></param>
        public static void FillDispersion(ListView listView, Fiber fiber)
        {
            RgdDataCollection rgdDatas;

            // The explicit cast throws InvalidCastException if the acquisition is not a
            // SingleEndedCD; the DisplayCdValues setting is passed on to choose which points are
            // returned.
            rgdDatas = Seda.AppModel.SignalProcessing.GetRgdDatas((SingleEndedCD)fiber.AcquisitionCd, AppModel.Setup.SetupApplication.DisplayCdValues);

            // The same cast acquisition is passed as the measure that supplies thresholds and the
            // fiber length for each row.
            FillDispersion(listView, rgdDatas, (SingleEndedCD)fiber.AcquisitionCd);
        }

        #endregion

        #region Private/Internal
        

        /// <summary>
        /// Renseigne le ListView des résultats de mesures CD
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="rgdDatas"></param>
        /// <param name="measure"></param>
        private static void FillDispersion(ListView listView, RgdDataCollection rgdDatas, CDMeasure measure)
        {
            String stringWavelengthFormatUs;
            String stringDispersionFormatUs;
            String stringDispersionSlopeFormatUs;
            RgdDataCollection temp;
            string w, d;
            ListViewItem item;
            MeasureState validity;

            // The three format strings are built once here rather than on each loop pass; the
            // third uses the coefficient decimal count because that column holds a per-length
            // value.
            stringWavelengthFormatUs = "{0:F" + SignificativeNumber.WavelengthDispersionList + "}";
            stringDispersionFormatUs = "{0:F" + SignificativeNumber.Dispersion + "}";
            stringDispersionSlopeFormatUs = "{0:F" + SignificativeNumber.CoefficientCd + "}";
            // Only the first and last wavelengths are compared, so a descending list such as 1600,
            // 1550, 1500 is reversed to 1500, 1550, 1600; the count guard skips an empty
            // collection.
            if (rgdDatas.Count > 0
                && rgdDatas[0].Wavelength > rgdDatas[rgdDatas.Count - 1].Wavelength)
            {
                // inverser la liste
                temp = new RgdDataCollection();
                // The reversed copy is built in temp first because writing back into rgdDatas
                // while reading it would overwrite points not yet copied.
                for (int i = 0; i < rgdDatas.Count; i++)
                {
                    temp.Add(rgdDatas[rgdDatas.Count -1 -i]);
                }
                // The collection passed in is reordered in place, so the caller's
                // RgdDataCollection ends up in ascending order too.
                rgdDatas.Clear();
                for (int i = 0; i < temp.Count; i++)
                {
                    rgdDatas.Add(temp[i]);
                }
            }
            // Each point becomes one row: wavelength in nm as the item text, then dispersion,
            // validity and the per-length value as sub-items.
            for (int i = 0; i < rgdDatas.Count; i++)
            {
                w = String.Format(AppModel.FormatProvider, stringWavelengthFormatUs,
                    UnitConverterTools.ConvertToNm(rgdDatas[i].Wavelength));

                item = new ListViewItem(w);
                d = String.Format(AppModel.FormatProvider, stringDispersionFormatUs,
                    UnitConverterTools.ConvertToPsByNm(rgdDatas[i].Dispersion.Value));
                item.SubItems.Add(d);
                // taguer les valeurs hors intervalle

                switch (rgdDatas[i].State)
                {
                    // Both out-of-wavelength and out-of-threshold points get image 0 as a marker;
                    // any other state leaves the item's image unset.
                    case RgdState.OutOfWavelength :
                        item.ImageIndex = 0;
                        break;
                    case RgdState.OutOfThreshold :
                        item.ImageIndex = 0;
                        break;
                    default :
                        break;
                }
                // Each point's dispersion is checked against the measure's maximum dispersion
                // threshold, separately from the summary rows.
                validity = ComputeThreshold.ValidSpecificMaxDispersion(measure, rgdDatas[i].Dispersion);
                item.SubItems.Add(ComputeThreshold.GetMeasureStateText(validity));

                d = String.Format(AppModel.FormatProvider, stringDispersionSlopeFormatUs,
                    UnitConverterTools.ConvertToPsByNmKm(rgdDatas[i].Dispersion.Value / measure.FiberLength.Value));
                item.SubItems.Add(d);

                listView.Items.Add(item);

            }
        }

        /// <summary>
        /// Teste la dernière RGD
        /// (vrai si sa longueur d'onde est à moins de 2 nm de la fin de la plage d'analyse)
        /// </summary>
        /// <param name="rgdData"></param>
        /// <param name="cdMeasure"></param>
        /// <returns></returns>
        private static Boolean LastRgdDatasValidation(RgdData rgdData, CDMeasure cdMeasure)
        {
            // The test is strict on the valid side: with an analysis range ending at 1625 nm, a
            // point at 1623.5 nm returns true and one at exactly 1623 nm returns false.
            if (UnitConverterTools.ConvertToNm(rgdData.Wavelength) <= (UnitConverterTools.ConvertToNm(cdMeasure
                    .AnalysisRangeLastWavelength) - 2d))
            {
                return (false);
            }
            return (true);
        }


        
        #endregion

        #endregion
    }
}
