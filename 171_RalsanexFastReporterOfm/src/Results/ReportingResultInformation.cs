/*
 * Turns OFM measurement results into rows of report tables for an Excel report, and counts link
 * elements by type. Loss and power tables get one row per wavelength verdict column of each result
 * row. The elements table gets one row per element per wavelength. Each filler reads a named table
 * from MeasurementResultData and creates a row in dt. It fills that row through a per-key switch
 * driven by fieldMapping, then lets ExcelReporting fill the match and unique ids before adding the
 * row. A mapping key names the report column written, and its value names the source column, in
 * some cases as a format string that takes the wavelength.
 */
namespace Ralsanex.FastReporter.Ofm.Results
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Ralsanex.FastReporter.Common.Classes;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Ofm.ExtensionMethods;
    using Ralsanex.FastReporter.Ofm.FileProcessing;
    using Ralsanex.FastReporter.Ofm.Reporting;
    using Ralsanex.Olm;
    using Ralsanex.Otdr.PowerValue;

    internal static class ReportingResultInformation
    {
        /// <summary>
        /// Adds loss rows to dt: for each row of a measurement's OfmResultTable, each column whose
        /// name contains VerdictLoss yields one new row, so two such columns and three result rows
        /// give six rows. Measurements that are not OfmMeasurement add nothing, though their result
        /// table is still looked up first.
        /// </summary>
        internal static void FillOfmTable(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in measurementList)
            {
                DataTable resultDataTable = measurement.MeasurementResultData["OfmResultTable"];

                foreach (DataRow dataRow in resultDataTable.Rows)
                {
                    if (measurement is not OfmMeasurement)
                    {
                        continue;
                    }

                    foreach (object dataColumn in resultDataTable.Columns)
                    {
                        if (!dataColumn.ToString().Contains("VerdictLoss"))
                        {
                            continue;
                        }

                        // The wavelength is the text before the first space with VerdictLoss
                        // removed; a column named 1550VerdictLoss gives 1550, which is then used
                        // both as the Wavelength cell and to format source column names.
                        string column = dataColumn.ToString().Split(' ')[0].Replace("VerdictLoss", string.Empty);
                        DataRow dr = dt.NewRow();

                        foreach (var keyValue in fieldMapping)
                        {
                            // A field that throws, such as through a value that is not a Verdict,
                            // is skipped and leaves its cell unset; the row is still added below.
                            try
                            {
                                FillValuesOfmTable(keyValue, column, resultDataTable, dr, dataRow);
                            }
                            catch
                            {
                            }
                        }

                        // Ids are filled after the mapped fields and before the row joins dt.
                        ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                        ExcelReporting.FillUniqueId(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one mapped field into dr; keys not listed leave the cell untouched. Length and
        /// its pass/fail read the source column named directly by the mapping value, while loss,
        /// demarcation loss and ORL treat the mapping value as a format string with the wavelength
        /// as {0}, so one mapping entry serves every wavelength.
        /// </summary>
        private static void FillValuesOfmTable(KeyValuePair<string, string> keyValue, string wavelength, DataTable dataTable, DataRow dr, DataRow dataRow)
        {
            switch (keyValue.Key)
            {
                case "Wavelength":
                    dr[keyValue.Key] = wavelength;
                    break;
                case "Length":
                case "DemarcationLossAtLength":
                    if (dataTable.Columns.Contains(keyValue.Value))
                    {
                        dr[keyValue.Key] = dataRow[keyValue.Value].ToString();
                    }

                    break;
                case "LengthPassFail":
                    if (dataTable.Columns.Contains(keyValue.Value))
                    {
                        // The source cell must hold a Verdict; otherwise the cast throws and the
                        // caller's catch drops this field.
                        dr[keyValue.Key] = OfmStatusCalculation.GetStatus((Verdict)dataRow[keyValue.Value]);
                    }

                    break;
                case "DemarcationLoss":
                case "Loss":
                case "Orl":
                    if (dataTable.Columns.Contains(string.Format(keyValue.Value, wavelength)))
                    {
                        dr[keyValue.Key] = dataRow[string.Format(keyValue.Value, wavelength)];
                    }

                    break;
                case "DemarcationLossPassFail":
                case "LossPassFail":
                case "OrlPassFail":
                    if (dataTable.Columns.Contains(string.Format(keyValue.Value, wavelength)))
                    {
                        dr[keyValue.Key] = OfmStatusCalculation.GetStatus((Verdict)dataRow[string.Format(keyValue.Value, wavelength)]);
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds rows the same way as FillOfmTable but driven by VerdictPower columns; the per-key
        /// calls also need the OPM results of the measurement's reader object.
        /// </summary>
        internal static void FillOfmPowerTable(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in measurementList)
            {
                DataTable resultDataTable = measurement.MeasurementResultData["OfmResultTable"];

                foreach (DataRow dataRow in resultDataTable.Rows)
                {
                    if (measurement is not OfmMeasurement)
                    {
                        continue;
                    }

                    foreach (object dataColumn in resultDataTable.Columns)
                    {
                        if (!dataColumn.ToString().Contains("VerdictPower"))
                        {
                            continue;
                        }

                        string column = dataColumn.ToString().Split(' ')[0].Replace("VerdictPower", string.Empty);
                        DataRow dr = dt.NewRow();

                        foreach (var keyValue in fieldMapping)
                        {
                            try
                            {
                                // The cast sits inside the try, so if MeasurementReaderObject is
                                // not an OlmMeasurement every field is skipped, yet the row
                                // holding only its ids is still added.
                                OlmMeasurement olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
                                FillValuesOfmPowerTable(keyValue, column, resultDataTable, dr, dataRow, olmMeasurement.OpmResults);
                            }
                            catch
                            {
                            }
                        }

                        ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                        ExcelReporting.FillUniqueId(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one power-related field. OPM results are matched to the wavelength by converting
        /// their wavelength to a number, scaling it by 10^9 and formatting it without decimals:
        /// 1.31E-06 gives 1310, which matches the wavelength 1310.
        /// </summary>
        private static void FillValuesOfmPowerTable(KeyValuePair<string, string> keyValue, string wavelength, DataTable dataTable, DataRow dr, DataRow dataRow, OpmResultCollection opmResultCollection)
        {
            switch (keyValue.Key)
            {
                case "Wavelength":
                    dr[keyValue.Key] = wavelength;
                    break;
                case "Power":
                case "PowerPassFail":
                    string columnName = string.Empty;
                    // When several OPM results match, the last one decides the column name; a
                    // non-empty PON standard X is appended as " (X)" after the formatted mapping
                    // value.
                    foreach (var ponStandard in opmResultCollection.Where(opmResult => (Convert.ToDouble(opmResult.Wavelength) * Math.Pow(10, 9)).ToString("0").Equals(wavelength)).Select(LinkElementTypeExtension.GetPonStandard))
                    {
                        columnName = string.IsNullOrEmpty(ponStandard) ? string.Format(keyValue.Value, wavelength) : string.Format(keyValue.Value, wavelength) + " (" + ponStandard + ")";
                    }

                    // Power and PowerPassFail both copy the found cell as text; only their mapping
                    // value, and so the column name, differs.
                    if (dataTable.Columns.Contains(columnName))
                    {
                        dr[keyValue.Key] = dataRow[columnName].ToString();
                    }

                    break;
                case "WavelengthWithPowerStandards":
                    // Labels the wavelength with its PON standard, as in 1310 nm or 1310 nm (X);
                    // with several matches the last one wins.
                    foreach (var item in opmResultCollection.Where(opmResult => (Convert.ToDouble(opmResult.Wavelength) * Math.Pow(10, 9)).ToString("0").Equals(wavelength)))
                    {
                        string combinedPonStandards = LinkElementTypeExtension.GetPonStandard(item);
                        dr[keyValue.Key] = string.IsNullOrEmpty(combinedPonStandards) ? wavelength + " nm" : wavelength + " nm (" + LinkElementTypeExtension.GetPonStandard(item) + ")";
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds the elements table. Each row of OfmElementsTable is expanded separately, with its
        /// element counter and id both starting at 0, so numbering restarts for every source row.
        /// Measurements without that table, or that are not OfmMeasurement, add nothing.
        /// </summary>
        public static void FillOfmElementsTable(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in measurementList)
            {
                DataTable dataTable = measurement.MeasurementResultData["OfmElementsTable"];

                if (dataTable == null)
                {
                    continue;
                }

                foreach (var dataRow in dataTable.Rows.Cast<DataRow>().Where(dataRow => measurement is OfmMeasurement))
                {
                    FillDataTableColumnElementsTable(excelReportDataSet, fieldMapping, dt, dataTable, dataRow, 0, 0, measurement);
                }
            }
        }

        /// <summary>
        /// Each Element or Group column of dataRow holds an OfmElementDetails and yields one output
        /// row per wavelength key in its LossReflectance. elementIterator is passed by reference,
        /// so link numbering carries from one column to the next in column order.
        /// </summary>
        private static void FillDataTableColumnElementsTable(DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt, DataTable dataTable, DataRow dataRow, int elementIterator, int elementId, IMeasurement measurement)
        {
            foreach (DataColumn dataTableColumn in dataTable.Columns)
            {
                if (!dataTableColumn.ToString().Contains(Resources.Element) && !dataTableColumn.ToString().Contains(Resources.Group))
                {
                    continue;
                }

                var columnDetails = (OfmElementDetails)dataRow[dataTableColumn];
                string elementGroupNumber = GetElementOrGroupNumber(columnDetails, ref elementIterator);
                // elementId counts element columns in this source row, so all wavelength rows of
                // one element share one hidden number; the third element column gives 3 on each of
                // its rows.
                elementId += 1;

                // Computed once per element, since it depends only on the element status and not
                // on the wavelength.
                object passFailImage = PassFailImages.GetPassFailImage(columnDetails.ElementStatus);

                foreach (var wavelength in columnDetails.LossReflectance.Keys)
                {
                    DataRow dr = dt.NewRow();
                    foreach (var keyValue in fieldMapping)
                    {
                        try
                        {
                            FillValuesElementsTable(keyValue, dr, columnDetails, wavelength, passFailImage);
                        }
                        catch
                        {
                        }
                    }

                    // Direction, element number and hidden id are set outside the try, so a
                    // failure in them is not swallowed.
                    FillOtherColumns(fieldMapping, dataRow, ref elementId, dr, elementGroupNumber);

                    ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                    ExcelReporting.FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Sets the ElementNumber cell to the number part of a label such as Element 2, to empty
        /// for an unnumbered element, and to the group text for groups. HiddenElementNumberOfm is
        /// written whether or not it is mapped.
        /// </summary>
        private static void FillOtherColumns(Dictionary<string, string> fieldMapping, DataRow dataRow, ref int elementId, DataRow dr, string elementGroupNumber)
        {
            if (fieldMapping.ContainsKey("Direction"))
            {
                dr["Direction"] = dataRow[Resources.Direction_ShortName].ToString();
            }

            if (fieldMapping.ContainsKey("ElementNumber"))
            {
                if (elementGroupNumber.Equals(Resources.Element))
                {
                    dr["ElementNumber"] = string.Empty;
                }
                else if (elementGroupNumber.Equals(Resources.Group))
                {
                    dr["ElementNumber"] = elementGroupNumber;
                }
                else
                {
                    // Takes the token after the first space, so Element 3 gives 3.
                    dr["ElementNumber"] = elementGroupNumber.Split(' ')[1];
                }
            }

            dr["HiddenElementNumberOfm"] = elementId;
        }

        /// <summary>
        /// Maps each key to one property of the element. Loss and reflectance values and their
        /// statuses come from the entry for the current wavelength, which exists because the caller
        /// took the wavelength from the keys of the same dictionary.
        /// </summary>
        private static void FillValuesElementsTable(KeyValuePair<string, string> keyValue, DataRow dr, OfmElementDetails columnDetails, string wavelength, object passFailImage)
        {
            switch (keyValue.Key)
            {
                case "Wavelength":
                    // Wavelength keys carry a unit, so 1550 nm becomes 1550.
                    dr[keyValue.Key] = wavelength.Replace("nm", string.Empty).Trim();
                    break;
                case "Type":
                    dr[keyValue.Key] = AppendAorB(columnDetails.ElementType, columnDetails.Element);
                    break;
                case "Position":
                    dr[keyValue.Key] = columnDetails.Position;
                    break;
                case "Loss":
                    dr[keyValue.Key] = columnDetails.LossReflectance[wavelength].Loss;
                    break;
                case "LossPassFail":
                    dr[keyValue.Key] = columnDetails.LossReflectance[wavelength].LossPassFailStatus;
                    break;
                case "Reflectance":
                    dr[keyValue.Key] = columnDetails.LossReflectance[wavelength].Reflectance;
                    break;
                case "ReflectancePassFail":
                    dr[keyValue.Key] = columnDetails.LossReflectance[wavelength].ReflectancePassFailStatus;
                    break;
                case "ElementPassFail":
                    dr[keyValue.Key] = columnDetails.ElementStatus;
                    break;
                case "ElementModifiedByUser":
                    // Null when the details have no element.
                    dr[keyValue.Key] = columnDetails.Element?.Changed.ToString();
                    break;
                case "ElementDiagnostics":
                    dr[keyValue.Key] = columnDetails.Diagnostics;
                    break;
                case "SpanStatus":
                    dr[keyValue.Key] = columnDetails.SpanStatus;
                    break;
                case "ElementPassFailImage":
                    dr[keyValue.Key] = passFailImage;
                    break;
            }
        }

        /// <summary>
        /// Groups keep their type unchanged. For other elements, the status text is searched for
        /// the text of two combined status values: the one with ColocalizedELement adds (A), the
        /// one with DeviceSplitter adds (B), and both together add (A B). element must be non-null
        /// for non-group types.
        /// </summary>
        private static string AppendAorB(string elementType, BaseLinkElement element)
        {
            if (!elementType.Equals(Resources.Group))
            {
                if (element.Status.ToString().Contains((LinkElementStatus.NotOnLink | LinkElementStatus.ColocalizedELement).ToString()) && element.Status.ToString().Contains((LinkElementStatus.NotOnLink | LinkElementStatus.DeviceSplitter).ToString()))
                {
                    elementType = elementType + " (A B)";
                }
                else if (element.Status.ToString().Contains((LinkElementStatus.NotOnLink | LinkElementStatus.ColocalizedELement).ToString()))
                {
                    elementType += " (A)";
                }
                else if (element.Status.ToString().Contains((LinkElementStatus.NotOnLink | LinkElementStatus.DeviceSplitter).ToString()))
                {
                    elementType += " (B)";
                }
            }

            return elementType;
        }

        /// <summary>
        /// Numbers the elements of a link. The counter starts at a link-start element, increases
        /// for every later non-group element, and is reset at the link-end element. For columns
        /// start, middle, end, other, the labels are Element 1, Element 2, Element 3 and plain
        /// Element. Group details whose type is the group text return that text and leave the
        /// counter alone.
        /// </summary>
        private static string GetElementOrGroupNumber(OfmElementDetails columnDetails, ref int elementIterator)
        {
            string columnElementNumber;
            if (columnDetails.IsGroupElement && columnDetails.ElementType.Equals(Resources.Group))
            {
                columnElementNumber = Resources.Group;
            }
            else
            {
                if (columnDetails.IsLinkStartElement || elementIterator > 0)
                {
                    elementIterator += 1;
                }

                columnElementNumber = elementIterator > 0 ? string.Format("{0} {1}", Resources.Element, elementIterator) : Resources.Element;
                if (columnDetails.IsLinkEndElement)
                {
                    // The reset comes after the label is built, so the end element keeps its
                    // number.
                    elementIterator = 0;
                }
            }

            return columnElementNumber;
        }

        /// <summary>
        /// Counts connectors, splices and macrobends across the Element columns of
        /// OfmElementsTable, plus failed connectors and splices. All outputs are zero when the
        /// table is missing.
        /// </summary>
        internal static void GetElementCountByType(IMeasurement measurement, out int noOfSplices, out int noOfConnectors, out int noOfFailedSplices, out int noOfFailedConnectors, out int noOfMacrobends)
        {
            noOfSplices = noOfConnectors = noOfFailedSplices = noOfFailedConnectors = noOfMacrobends = 0;
            DataTable dataTable = measurement.MeasurementResultData["OfmElementsTable"];

            if (dataTable == null)
            {
                return;
            }

            // Only columns whose name contains the element text are read, and elements whose span
            // status contains Not on Link are left out of every count.
            foreach (OfmElementDetails columnDetails in dataTable.Rows.Cast<DataRow>().SelectMany(dataRow => dataTable.Columns.Cast<DataColumn>().Where(dataTableColumn => dataTableColumn.ToString().Contains(Resources.Element)).Select(dataTableColumn => (OfmElementDetails)dataRow[dataTableColumn])).Where(columnDetails => !columnDetails.SpanStatus.Contains("Not on Link")))
            {
                // Type text is parsed ignoring case. Types that don't parse are skipped, and
                // parsed types other than the three below are not counted.
                if (!Enum.TryParse(columnDetails.ElementType, true, out LinkElementType elementType))
                {
                    continue;
                }

                switch (elementType)
                {
                    case LinkElementType.Connector:
                        noOfConnectors += 1;
                        // A failure is an element status equal to the name of Verdict.Fail;
                        // macrobends get no failure count.
                        if (columnDetails.ElementStatus.Equals(Verdict.Fail.ToString()))
                        {
                            noOfFailedConnectors += 1;
                        }

                        break;
                    case LinkElementType.Splice:
                        noOfSplices += 1;
                        if (columnDetails.ElementStatus.Equals(Verdict.Fail.ToString()))
                        {
                            noOfFailedSplices += 1;
                        }

                        break;
                    case LinkElementType.Macrobend:
                        noOfMacrobends += 1;
                        break;
                }
            }
        }
    }
}
