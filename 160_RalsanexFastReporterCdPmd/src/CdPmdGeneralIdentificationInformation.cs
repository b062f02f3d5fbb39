using System.IO;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Builds and updates the general identification fields of a measurement from Seda data.
    /// </summary>
    public static class CdPmdGeneralIdentificationInformation
    {
        /// <summary>
        /// Build General Information
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <param name="fileName">File Name</param>
        /// <param name="fileType">File Type</param>
        /// <returns>General Information Group</returns>
        internal static Group BuildGeneralInformation(Seda.SedaData sedaData, string fileName, string fileType)
        {
            // Fields are added in the order they are listed here.
            FieldCollection fieldCollection = new FieldCollection
            {
                BuildGeneralInformationFilename(fileName),
                BuildGeneralInformationTestDate(sedaData),
                BuildGeneralInformationTestTime(sedaData, fileType),
                BuildGeneralInformationJobId(sedaData),
                BuildGeneralInformationCustomer(sedaData),
                BuildGeneralInformationCompany(sedaData),
                BuildGeneralInformationOperatorA(sedaData),
                BuildGeneralInformationOperatorB(sedaData)
            };
            return new Group(Resources.GeneralIdentification, fieldCollection);
        }

        /// <summary>
        /// Build General Information Filename
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>Filename Field</returns>
        private static Field BuildGeneralInformationFilename(string fileName)
        {
            // Only the name part of the path is shown, e.g. "C:\\data\\run1.cdpmdx" gives
            // "run1.cdpmdx".
            return new Field("FileName", Resources.FileName, Path.GetFileName(fileName))
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Build General Information Test Date
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Test Date Field</returns>
        private static Field BuildGeneralInformationTestDate(Seda.SedaData sedaData)
        {
            return new Field("Test date", Resources.TestDate, sedaData.DateTime.ToShortDateString())
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Build General Information Test Time
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <param name="fileType">File Type</param>
        /// <returns>Test Time Field</returns>
        private static Field BuildGeneralInformationTestTime(Seda.SedaData sedaData, string fileType)
        {
            // The identification window formats only the time; the date is shown separately by the
            // test date field.
            var sb = CdPmdDateTimeUtilities.GetTime(sedaData.DateTime, fileType, "IDENTIFICATIONWINDOW");
            return new Field("Test time", Resources.TestTime, sb.ToString())
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Build General Information Job ID
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Job ID Field</returns>
        private static Field BuildGeneralInformationJobId(Seda.SedaData sedaData)
        {
            // A missing job record shows as empty text and is created only when one of its fields
            // is edited.
            return new Field("Job ID", Resources.JobID)
            {
                Value = sedaData.JobInformation?.Id ?? string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Build General Information Customer
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Customer Field</returns>
        private static Field BuildGeneralInformationCustomer(Seda.SedaData sedaData)
        {
            return new Field("Customer", Resources.Customer)
            {
                Value = sedaData.JobInformation?.CustomerName ?? string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Build General Information Company
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Company Field</returns>
        private static Field BuildGeneralInformationCompany(Seda.SedaData sedaData)
        {
            return new Field("Company", Resources.Company)
            {
                Value = sedaData.JobInformation?.CompanyName ?? string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Build General Information Operator A
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Operator A Field</returns>
        private static Field BuildGeneralInformationOperatorA(Seda.SedaData sedaData)
        {
            return new Field("Operator A", Resources.OperatorA)
            {
                Value = sedaData.OperatorA ?? string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Build General Information Operator B
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <returns>Operator B Field</returns>
        private static Field BuildGeneralInformationOperatorB(Seda.SedaData sedaData)
        {
            return new Field("Operator B", Resources.OperatorB)
            {
                Value = sedaData.OperatorB ?? string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Update Test Time Format in General Identification
        /// </summary>
        /// <param name="measurement">measurement</param>
        public static void UpdateTestTimeFormatInGeneralIdentification(IMeasurement measurement)
        {
            // The cast throws if the reader object is not Seda data.
            Seda.SedaData sedaData = (Seda.SedaData) measurement.TestFile.DataReaderObject;
            // The "Test time" field and both groups must already exist or the indexers fail; call
            // this after the time format or offset setting changes.
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Test time"].Value =
                CdPmdDateTimeUtilities.GetTime(sedaData.DateTime, measurement.TestFile.FileType, "IDENTIFICATIONWINDOW");
        }

        /// <summary>
        /// Update General Identification Information Field
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <param name="field">field</param>
        internal static void UpdateGeneralIdentificationInformation(IMeasurement measurement, Field field)
        {
            CdPmdIdentificationInformation.UpdateMeasurementDataField(measurement, field, Resources.GeneralIdentification);
            // Keeps the measurement window copy of the field in step with the measurement data;
            // the field name must already exist there.
            measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
        }

        /// <summary>
        /// Update General Identification Information
        /// </summary>
        /// <param name="sedaData">sedaData</param>
        /// <param name="field">field</param>
        internal static void UpdateGeneralIdentificationInformation(Seda.SedaData sedaData, Field field)
        {
            // Field names must match the keys used when the fields were built; unknown names
            // change nothing.
            switch (field.Name)
            {
                case "Job ID":
                    // A null field value throws on ToString.
                    UpdateJobId(sedaData, field.Value.ToString());
                    break;

                case "Customer":
                    UpdateCustomer(sedaData, field.Value.ToString());
                    break;

                case "Company":
                    UpdateCompany(sedaData, field.Value.ToString());
                    break;

                case "Operator A":
                    sedaData.OperatorA = field.Value.ToString();
                    break;

                case "Operator B":
                    sedaData.OperatorB = field.Value.ToString();
                    break;

                case "Comments":
                    sedaData.Comment = field.Value.ToString();
                    break;
            }
        }

        /// <summary>
        /// Update Job ID
        /// </summary>
        /// <param name="sedaData">sedaData</param>
        /// <param name="value">value</param>
        private static void UpdateJobId(Seda.SedaData sedaData, string value)
        {
            // Creates the job record on first edit so that setting one value does not fail when
            // the file had none.
            sedaData.JobInformation ??= new Seda.JobInformation();
            sedaData.JobInformation.Id = value;
        }

        /// <summary>
        /// Update Customer
        /// </summary>
        /// <param name="sedaData">sedaData</param>
        /// <param name="value">value</param>
        private static void UpdateCustomer(Seda.SedaData sedaData, string value)
        {
            sedaData.JobInformation ??= new Seda.JobInformation();
            sedaData.JobInformation.CustomerName = value;
        }

        /// <summary>
        /// Update Company
        /// </summary>
        /// <param name="sedaData">sedaData</param>
        /// <param name="value">value</param>
        private static void UpdateCompany(Seda.SedaData sedaData, string value)
        {
            sedaData.JobInformation ??= new Seda.JobInformation();
            sedaData.JobInformation.CompanyName = value;
        }
    }
}
