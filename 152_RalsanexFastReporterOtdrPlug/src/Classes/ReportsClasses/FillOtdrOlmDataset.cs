/*
 * Groups the OTDR measurements chosen for a report by the standard trace file matched to them and
 * stores one PNG trace image per standard trace in the caller's dataset.
 * FillStandardTraceInformation looks up each OTDR measurement's match in MatchedMeasurements by
 * file name. It then reads the OTDRIOLMMatchWavelength rows with that match's MatchID and keeps
 * those whose wavelength fits the measurement. Measurements are collected per standard trace file
 * name, and each group is then drawn by GetOtdrGraphImage into a row of OLMReportStandardTrace.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    class FillOtdrOlmDataset
    {
        #region Private Members

        /// <summary>
        /// The dataset passed to the constructor, which is both read for matches and written with
        /// trace rows.
        /// </summary>
        private readonly DataSet reportDataSet = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor to create an instance of FillOtdrOlmDataSet class
        /// </summary>
        public FillOtdrOlmDataset(DataSet ds)
        {
            reportDataSet = ds;
        }

        /// <summary>
        /// Method to fill the report tables with standard trace information Standard trace files picked up based upon OTDR-IOLM matching through fiber name and matching wavelength.  A standard trace should have same wavelength as that of measurement file
        /// </summary>
        /// <param name="measurements">List of measurements selected to display in the report in ascending order of their files timestamp</param>
        /// <param name="tableList">List of tables to be filled with IOLM data while generating reports</param>
        public void FillStandardTraceInformation(List<IMeasurement> measurements, List<string> tableList)
        {
            // Read without an existence check, so the dataset must hold this table before filling
            // starts.
            DataTable matchedMeasurements = reportDataSet.Tables["MatchedMeasurements"];
            DataTable olmMatchWavelength = null;
            if (reportDataSet.Tables.Contains("OTDRIOLMMatchWavelength"))
                olmMatchWavelength = reportDataSet.Tables["OTDRIOLMMatchWavelength"];

            Dictionary<string, List<IMeasurement>> standardTraceMap = new Dictionary<string, List<IMeasurement>>();
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement is OtdrMeasurement && measurement.MeasurementType == "OTDR")
                {
                    IExtendedMeasurement otdrMeasurement = measurement as IExtendedMeasurement;
                    // The file name goes through Utilities.ReplaceEscapeChars because it is placed
                    // inside a quoted Select filter.
                    DataRow[] matchedRows = matchedMeasurements.Select("FullFileName='" + Utilities.ReplaceEscapeChars(measurement.TestFile.FileName) + "'");
                    // Only the first matched row's MatchID is used, even if several rows share the
                    // file name.
                    if (matchedRows.Length > 0 && olmMatchWavelength != null)
                    {
                        // olmMatchWavelength stays null when the dataset lacks
                        // OTDRIOLMMatchWavelength, and the lookup is then skipped.
                        DataRow[] matchedWavelengths = olmMatchWavelength.Select("MatchID='" + matchedRows[0]["MatchID"] + "'");
                        if (matchedWavelengths.Length > 0)
                        {
                            foreach (DataRow rowWavelength in matchedWavelengths)
                            {
                                // This is a text containing test rather than equality, so a
                                // measurement wavelength of 1310 matches a Wavelength cell such as
                                // "1310 nm".
                                if (rowWavelength["Wavelength"].ToString().Contains(otdrMeasurement.MeasurementWavelength.ToString()))
                                {
                                    List<IMeasurement> measurementList = new List<IMeasurement>();
                                    string standardTraceFileName = Path.GetFileName(rowWavelength["FileName"].ToString());
                                    // The key is the file name without its directory, so the same
                                    // file name from different folders lands in one group.
                                    if (!standardTraceMap.ContainsKey(standardTraceFileName))
                                    {
                                        if (!measurementList.Contains(measurement))
                                            measurementList.Add(measurement);
                                        standardTraceMap.Add(standardTraceFileName, measurementList);
                                    }
                                    else if (standardTraceMap.ContainsKey(standardTraceFileName) && !IsWavelengthPresent(standardTraceMap[standardTraceFileName], measurement))
                                    {
                                        // A measurement joins an existing group only if no member
                                        // has the same wavelength. Since the input is in ascending
                                        // timestamp order, each group keeps the earliest
                                        // measurement per wavelength.
                                        standardTraceMap[standardTraceFileName].Add(measurement);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Without this table the groups are built but nothing is written.
            if (reportDataSet.Tables.Contains("OLMReportStandardTrace"))
            {
                foreach (KeyValuePair<string, List<IMeasurement>> kvp in standardTraceMap)
                {
                    DataRow standardTraceRow = reportDataSet.Tables["OLMReportStandardTrace"].NewRow();
                    standardTraceRow["FileName"] = kvp.Key;
                    // One row per standard trace; the image holds every measurement grouped under
                    // that file name.
                    standardTraceRow["StandardTraceImage"] = GetOtdrGraphImage(kvp.Value);
                    reportDataSet.Tables["OLMReportStandardTrace"].Rows.Add(standardTraceRow);
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Method to draw the Otdr graph chart
        /// </summary>
        private object GetOtdrGraphImage(List<IMeasurement> measurements)
        {
            byte[] arImage = null;
            OtdrSingleDirectionGraph chartGraph = null;
            try
            {
                // Any failure while drawing is caught and turns into a null image instead of an
                // exception.
                chartGraph = new OtdrSingleDirectionGraph(true);
                // The event table comes from the EventGrid instance's DataSource; the as cast
                // yields null if that source is not an EventTable.
                EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                chartGraph.DrawTrace(measurements, true, ZoomOptions.Graph100Percent, eventTable, true, false, false, false);
            }
            catch
            {
                chartGraph = null;
            }
            if (chartGraph != null)
            {
                // A fixed size of 721 by 271 is set before the chart is captured as an image.
                chartGraph.Width = 721;
                chartGraph.Height = 271;
                using (MemoryStream mem = new MemoryStream())
                {
                    using (Image img = chartGraph.GetChartImage())
                    {
                        img.Save(mem, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    arImage = new Byte[mem.Length];
                    arImage = mem.ToArray();
                }
            }
            // Null when drawing failed, otherwise the PNG bytes.
            return arImage;
        }

        /// <summary>
        /// Check if the wavelength of measurement file is already present in the list of measurements matched to the standard trace
        /// </summary>
        private bool IsWavelengthPresent(List<IMeasurement> measurmentList, IMeasurement measurement)
        {
            bool wavelengthPresent = false;
            // Wavelengths are compared as their string forms, and both the measurement and the
            // list members are cast to IExtendedMeasurement.
            string measurementWavelength = (measurement as IExtendedMeasurement).MeasurementWavelength.ToString();
            foreach (IMeasurement msrmnt in measurmentList)
            {
                string wavelength = (msrmnt as IExtendedMeasurement).MeasurementWavelength.ToString();
                if (measurementWavelength == wavelength)
                {
                    wavelengthPresent = true;
                    break;
                }
            }
            return wavelengthPresent;
        }
        #endregion
    }
}
