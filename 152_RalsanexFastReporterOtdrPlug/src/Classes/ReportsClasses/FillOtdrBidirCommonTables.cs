/*
 * Adds threshold rows for an OTDR measurement to the "OtdrSingleTraceThreshold" table of a report
 * data set. Two entry points choose an identifier and a threshold collection. One uses the
 * measurement's own thresholds and, for the "BDR" display type, an identifier made of the file
 * name plus the direction. The other always builds that identifier and asks
 * OtdrThresholdOperations for the thresholds of the given direction. Both pass their choice to
 * FillMeasurementThresholdsInfo, which maps each recognised threshold name to a caption and writes
 * one row per captioned item, with fail and warning limits or "---" when the threshold is not
 * applied.
 */
using System;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    internal class FillOtdrBidirCommonTables
    {
        /// <summary>
        /// Keeps the supplied otdrId unless DisplayType is "BDR". In that case the id becomes the
        /// FileName display value from the general identification group followed by the enum member
        /// name, so "trace1" with AB gives "trace1AB". A BDR measurement with any other direction
        /// keeps otdrId.
        /// </summary>
        internal static void FillOtdrBidirThresholds(DataSet ds, IMeasurement measurement, string otdrId, MeasurementDirection direction)
        {
            string strOtdrId = otdrId;
            if (measurement.DisplayType.Equals("BDR"))
            {
                if (direction == MeasurementDirection.AB)
                {
                    strOtdrId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue + (MeasurementDirection.AB).ToString();
                }
                else if (direction == MeasurementDirection.BA)
                {
                    strOtdrId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue + (MeasurementDirection.BA).ToString();
                }
            }
            FillMeasurementThresholdsInfo(ds, measurement, strOtdrId, measurement.MeasurementThresholds);
        }

        /// <summary>
        /// Unlike the method above, this does not check the display type. For AB or BA it builds
        /// the id the same way and fetches that direction's thresholds. For any other direction the
        /// id stays empty and the collection stays null, so the helper adds no rows.
        /// </summary>
        internal static void FillVirtualBidirThresholds(DataSet ds, IMeasurement measurement, MeasurementDirection direction)
        {
            string strOtdrId = string.Empty;
            ThresholdItemCollection measurementThreshold = null;
            if (direction == MeasurementDirection.AB)
            {
                strOtdrId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue + (MeasurementDirection.AB).ToString();
                measurementThreshold = OtdrThresholdOperations.GetMeasurementThresholdAb(measurement);
            }
            else if (direction == MeasurementDirection.BA)
            {
                strOtdrId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue + (MeasurementDirection.BA).ToString();
                measurementThreshold = OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
            }
            FillMeasurementThresholdsInfo(ds, measurement, strOtdrId, measurementThreshold);
        }


        /// <summary>
        /// Rows are added in the collection's order, and a null collection adds nothing. Caption
        /// choice here tests MeasurementType, while FillOtdrBidirThresholds tests DisplayType.
        /// </summary>
        private static void FillMeasurementThresholdsInfo(DataSet ds, IMeasurement measurement, string strOtdrId, ThresholdItemCollection measurementThreshold)
        {
            if (measurementThreshold != null)
            {
                for (int thresholdIndex = 0; thresholdIndex < measurementThreshold.Count; thresholdIndex++)
                {
                    string strCaption = string.Empty;
                    // Unidirectional loss names get an "Unidir" prefix only when the measurement
                    // type is "BDR", and a plain caption otherwise. Bidirectional names are
                    // captioned only for "BDR" and otherwise fall through the remaining
                    // comparisons.
                    if (measurementThreshold[thresholdIndex].Name.Equals(Resource.UniDirSpliceLoss))
                    {
                        if (measurement.MeasurementType == "BDR")
                        {
                            strCaption = "Unidir splice loss";
                        }
                        else
                            strCaption = "Splice loss";

                    }
                    else if ((measurementThreshold[thresholdIndex].Name.Equals(Resource.BidirSpliceLoss)) && measurement.MeasurementType == "BDR")
                    {
                        strCaption = "Bidir splice loss";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.UniDirConnectorLoss))
                    {
                        if (measurement.MeasurementType == "BDR")
                        {
                            strCaption = "Unidir connector loss";
                        }
                        else
                            strCaption = "Connector loss";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.BidirConnectorLoss) && measurement.MeasurementType == "BDR")
                    {
                        strCaption = "Bidir connector loss";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.ReflectanceThreshold))
                    {
                        strCaption = "Reflectance";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.FiberSectionAttenuation))
                    {
                        strCaption = "Fiber section attenuation";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.SpanLoss))
                    {
                        strCaption = "Span loss";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.SpanLength))
                    {
                        strCaption = "Span length";
                    }
                    else if (measurementThreshold[thresholdIndex].Name.Equals(Resource.SpanORL))
                    {
                        strCaption = "Span ORL";
                    }

                    // Items whose name matches none of the resource names keep an empty caption
                    // and are skipped.
                    if (!string.IsNullOrEmpty(strCaption))
                    {
                        DataRow row = ds.Tables["OtdrSingleTraceThreshold"].NewRow();
                        row["OTDRID"] = strOtdrId;
                        // The wavelength comes from the IExtendedMeasurement view of the same
                        // measurement object.
                        row["Wavelength"] = (measurement as IExtendedMeasurement).MeasurementWavelength;
                        row["Caption"] = strCaption;
                        bool isApply;
                        // IsApply is held as text, and only text that parses as true enables the
                        // limits. False or unparsable text leaves isApply false, so Fail and
                        // Warning show "---". When the threshold is applied, each limit is its
                        // display value, a space and its unit, so "0.50" and "dB" give "0.50 dB".
                        bool.TryParse(measurementThreshold[thresholdIndex].IsApply.DisplayValue, out isApply);
                        if (isApply)
                        {
                            row["Fail"] = measurementThreshold[thresholdIndex].FailValue.DisplayValue + " " + measurementThreshold[thresholdIndex].FailValue.Unit;
                            row["Warning"] = measurementThreshold[thresholdIndex].WarningValue.DisplayValue + " " + measurementThreshold[thresholdIndex].WarningValue.Unit;
                        }
                        else
                        {
                            row["Fail"] = "---";
                            row["Warning"] = "---";
                        }
                        ds.Tables["OtdrSingleTraceThreshold"].Rows.Add(row);
                    }
                }
            }
        }

    }
}
