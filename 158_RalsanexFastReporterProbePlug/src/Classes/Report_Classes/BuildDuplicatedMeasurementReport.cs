/*
 * Fills the DuplicateMeasurements table of a report DataSet with one row for each probe
 * measurement that the duplicate-finder service returns from a given list. FillTables does nothing
 * unless that table name is requested, and the fill step does nothing unless the DataSet contains
 * such a table. Each row takes the unit serial number, the test date and time, the identifiers and
 * the file name from the measurement's identification data.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;
using System.Data;

namespace Ralsanex.FastReporter.ProbePlug.Classes.Report_Classes
{
    class BuildDuplicatedMeasurementReport
    {
        private readonly DataSet reportDataSet;
        public BuildDuplicatedMeasurementReport(DataSet ds)
        {
            this.reportDataSet = ds;
        }
        public void FillTables(List<string> tableList, List<IMeasurement> list)
        {
            if (tableList.Contains("DuplicateMeasurements"))
            {
                // The service decides which measurements count as duplicates; this class writes
                // only its result.
                List<IMeasurement> listofmeasurement = ServiceRepository.FastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>().SearchDuplicatedMeasurements(list);
                FillDuplicateMeasurementInfo(listofmeasurement);
            }
        }
        private void FillDuplicateMeasurementInfo(List<IMeasurement> listOfMeasurements)
        {
            if (reportDataSet.Tables.Contains("DuplicateMeasurements"))
            {
                foreach (IMeasurement measurement in listOfMeasurements)
                {
                    // Measurements of other types in the service's result get no row.
                    if (measurement is ProbeMeasurement)
                    {
                        DataRow row = reportDataSet.Tables["DuplicateMeasurements"].NewRow();
                        BuildDuplicateMeasurementInfo(row, measurement);
                        reportDataSet.Tables["DuplicateMeasurements"].Rows.Add(row);
                    }
                }
            }
        }
        /// <summary>
        /// Group names are resolved through the common resource manager, while field names are
        /// fixed keys. The date and time are joined with a single space into one column.
        /// </summary>
        private void BuildDuplicateMeasurementInfo(DataRow row, IMeasurement measurement)
        {
            row["Unit Serial Number"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")]
                .GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;

            row["Test Date/Time"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")]
                .GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value + " " +
                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].
                GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value;
            row["Identifiers"] = measurement.MeasurementWindowInfo.
                MeasurementsIdFields["Identifiers"].Value.ToString();

            row["File Name"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].
                GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;

        }
    }
}
