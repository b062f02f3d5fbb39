/*
 * Builds threshold rows in a DataTable for the selected measurements. For single and bidirectional
 * OLM measurements it reads the measurement's thresholds and looks up each threshold name in the
 * shared standards repository. It keeps only the standard values that match the measurement's
 * fiber type and writes one row per standard. Each row holds the standard name and the splice
 * loss, connector loss and reflectance fail limits, formatted with the current formatter's
 * precision, but only in columns the table already has. After the row is added, the Excel report
 * helpers fill in its match and unique ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OLMPlug
{
	/// <summary>
	/// This provides methods that should be used for standard thresholds.
	/// </summary>
	internal class StandardElementThresholds
	{
		/// <summary>
		/// Fills the standard thresholds.
		/// </summary>
		/// <param name="selectedMeasurements">The OLM measurements.</param>
		/// <param name="dt">The DataTable.</param>
		public void FillStandardElementsThresholds(List<IMeasurement> selectedMeasurements, DataTable dt)
		{
			// Measurements of any other kind, or whose reader object is not of the expected type,
			// leave thresholds null and are skipped.
			foreach (var measurement in selectedMeasurements)
			{
				Thresholds thresholds = null;
                OlmMeasurement olmMeasurment = null;
                OlmMeasurement olmMeasureAB = null;
                if (measurement is OlmMeasurment)
                {
                    olmMeasurment = measurement.MeasurementReaderObject as OlmMeasurement;
                    if(olmMeasurment != null)
                        thresholds = olmMeasurment.Thresholds;
                }
                else if (measurement is OlmBdrMeasurement)
                {
                    var bdrMeasureOlm = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bdrMeasureOlm != null)
                    {
                        thresholds = bdrMeasureOlm.Thresholds;
                        // For a bidirectional measurement, the AB direction is the measurement
                        // that later supplies the fiber type.
                        olmMeasureAB = bdrMeasureOlm.MeasurementAB;
                    }
                }

                if (thresholds != null)
				{
					FillStandardThresholds(thresholds, measurement, olmMeasureAB,dt);
				}
			}
		}

		/// <summary>
		/// Fills the standard thresholds.
		/// </summary>
		/// <param name="otdrThresholds">The otdr thresholds.</param>
		/// <param name="measurement">The measurement.</param>
		/// <param name="olmMeasure">If it Bidirectional measurement then olmMeasure is set Measurement AB</param>
		/// <param name="dt">The DataTable.</param>
		private void FillStandardThresholds(Thresholds otdrThresholds, IMeasurement measurement, OlmMeasurement olmMeasure, DataTable dt)
		{
			// Each threshold name is a key into the standards repository; names with no standard,
			// or with a hidden standard, add no row.
			foreach (string thresholdName in otdrThresholds.Names)
			{
				Ralsanex.Otdr.Threshold.Standard.Standard standard = StandardsRepository.Instance.FindStandardByKey(thresholdName);
                if (standard != null && !standard.Hidden)
				{
					var standardValues = standard.Values;

                    // The measurement is cast again here, so the fiber type comes from the single
                    // measurement itself or from the AB direction of a bidirectional one.
                    if (measurement is OlmMeasurment)
                    {
                        olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    }
                    else if (measurement is OlmBdrMeasurement)
                    {
                        olmMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)?.MeasurementAB;
                    }
                    if (olmMeasure != null)
                    {
                        var fiberType = olmMeasure.FiberTypes;
                        if (fiberType == FiberTypes.None)
                        {
                            // When the measurement records no fiber type, one is derived from the
                            // measurement, also passing whether it is an iOLM config measurement.
                            fiberType = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasure, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
                        }
                        // Bitwise test: a value is kept when its fiber-type flags contain every
                        // flag of the measurement's type; e.g. value flags 0b110 against type
                        // 0b010 give 0b010, which equals the type, so the value matches.
                        var values = standardValues.Where(r => (r.FiberTypes & fiberType) == fiberType).ToList();

                        // A standard with no value for this fiber type adds no row at all.
                        if (values.Count > 0)
                        {
                            FillStandardsInTable(dt, values, standard.Name, measurement);
                        }
                    }
					
				}
			}
		}

        /// <summary>
        /// Fills the standards in table.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="standardValues">The standard values.</param>
        /// <param name="standardName"></param>
        /// <param name="measurement"></param>
        private void FillStandardsInTable(DataTable dt, List<ThresholdValue> standardValues, string standardName, IMeasurement measurement)
        {
            // Loss and reflectance limits are printed with the digit counts of the current display
            // formatter, so the table matches the formatter's precision.
            ushort lossPresicion = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            ushort reflectancePresicion = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            DataRow dr = dt.NewRow();
            if (dt.Columns.Contains("MaxSpliceLossFail"))
            {
                var value = standardValues.FirstOrDefault(c => c.Kind == ValueKind.SpliceLoss);
                // A missing or disabled splice-loss value yields the placeholder "---"; the
                // connector loss and reflectance columns follow the same rule.
                dr["MaxSpliceLossFail"] = value != null && value.IsEnabled ? FillFailValue(value, lossPresicion) : "---";
            }
            if (dt.Columns.Contains("MaxConnectorLossFail"))
            {
                var value = standardValues.FirstOrDefault(c => c.Kind == ValueKind.ConnectorLoss);
                dr["MaxConnectorLossFail"] = value != null && value.IsEnabled ? FillFailValue(value, lossPresicion) : "---";
            }
            if (dt.Columns.Contains("ThresholdsStandardName"))
            {
                dr["ThresholdsStandardName"] = standardName;
            }

            if (dt.Columns.Contains("ReflectanceFail"))
            {
                var value = standardValues.FirstOrDefault(c => c.Kind == ValueKind.ConnectorReflectance);
                dr["ReflectanceFail"] = value != null && value.IsEnabled ? FillFailValue(value, reflectancePresicion) : "---";
            }

            // The ids are filled after the row has been added to the table; each helper receives
            // the table, the measurement and the row.
            dt.Rows.Add(dr);
            ExcelReports.FillMatchId(dt, measurement, dr);
            ExcelReports.FillUniqueId(dt, measurement, dr);
        }

		private string FillFailValue(ThresholdValue value, ushort significantDigit)
		{
			// Builds a fixed-point format string from the digit count; e.g. 2 digits gives "F2",
			// printing a fail value of 0.3 as 0.30 with the current culture's decimal separator.
			return value.Fail.ToString("F" + significantDigit);
		}
	}
}
