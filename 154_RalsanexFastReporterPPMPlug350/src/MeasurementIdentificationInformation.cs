/*
 * Builds the identification groups shown for one test file. The constructor takes the first OLM
 * measurement from the file's data reader. It adds five groups to a private collection in a fixed
 * order: general identification, location A, an empty location B, additional information and
 * custom identifiers. GetIdentificationGroups returns that collection. Each field takes its value
 * from the PMMeasure or the OLM measurement and falls back to an empty string when the source
 * object is null. When the measurement type equals the PM_Config resource, the date and time come
 * from the file's creation time, and the general and additional-information fields are forced
 * read-only.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Umm;
using System;
using System.IO;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Derives from GroupCollection, but the groups it builds are kept in
    /// identificationGroupCollection and reached through GetIdentificationGroups, not through the
    /// base collection.
    /// </summary>
    class MeasurementIdentificationInformation : GroupCollection
    {
        #region Fields

        /// <summary>
        /// Holds the groups in the order the constructor adds them, which is the order callers
        /// receive them.
        /// </summary>
        private readonly GroupCollection identificationGroupCollection = new GroupCollection();
        /// <summary>
        /// Full path of the test file; the date, time and file-name fields all read it.
        /// </summary>
        private readonly string testFileName;
        /// <summary>
        /// Compared against the PM_Config resource string to switch builders into configuration
        /// mode.
        /// </summary>
        private readonly string measurementType;
        #endregion

        #region Constructor

        public MeasurementIdentificationInformation(PMMeasure pmMeasure, ITestFile testFile, string measurementType, object measurementIdValue)
        {
            // Both fields must be set before any Build call below, because the builders read
            // measurementType and testFileName rather than parameters.
            testFileName = testFile.FileName;
            this.measurementType = measurementType;
            // The cast requires the reader object to be OlmData, and every group below uses only
            // the first OLM measurement.
            OlmMeasurementCollection olmCollection = ((OlmData)testFile.DataReaderObject).OlmMeasures;

            identificationGroupCollection.Add(BuildGeneralIdentification(pmMeasure, olmCollection[0],testFileName));
            identificationGroupCollection.Add(BuildLocationA(olmCollection[0]));
            identificationGroupCollection.Add(BuildLocationB());
            identificationGroupCollection.Add(BuildAdditionalInfo(olmCollection[0]));
            // The boolean passed is true only in PM_Config mode; the measurement ID comes from
            // Utilities.GetMeasurementIdByFileName using the file name and measurementIdValue.
            identificationGroupCollection.Add(CustomIdentifiers.BuildCustomIdentifier(olmCollection[0], measurementType == Properties.Resource.MeasurementTypePM_Config, 30,
                                              Utilities.GetMeasurementIdByFileName(testFileName, measurementIdValue)));
        }

        public GroupCollection GetIdentificationGroups()
        {
            return identificationGroupCollection;
        }

        #endregion

        #region BuildGroups

        /// <summary>
        /// Builds one Comments field from the job comment, or an empty string when there is no job
        /// information.
        /// </summary>
        private Group BuildAdditionalInfo(OlmMeasurement olmMeasure)
        {
            FieldCollection fieldCollectionAdditionalInformation = new FieldCollection();
            string commentAdditionalInformation = string.Empty;
            if (olmMeasure.JobInformation != null)
                commentAdditionalInformation = olmMeasure.JobInformation.Comment;
            fieldCollectionAdditionalInformation.Add(new Field("Comments", ServiceRepository.CommonResourceManager.GetString("Comments"), commentAdditionalInformation));
            // Both branches return the same group; the only difference is that in PM_Config mode
            // every field is first made read-only.
            if (measurementType != Properties.Resource.MeasurementTypePM_Config)
                return new Group(ServiceRepository.CommonResourceManager.GetString("AdditionalInformation"), fieldCollectionAdditionalInformation);
            else
            {
                foreach (Field field in fieldCollectionAdditionalInformation)
                    field.IsReadOnly = true;
                return new Group(ServiceRepository.CommonResourceManager.GetString("AdditionalInformation"), fieldCollectionAdditionalInformation);
            }
        }

        /// <summary>
        /// Uses its testFileName parameter only for the file-name field; the date and time fields
        /// read the stored field instead.
        /// </summary>
        public Group BuildGeneralIdentification(PMMeasure pmMeasure, OlmMeasurement olmMeasure, string testFileName)
        {
            FieldCollection fieldCollectionGeneralIdentification = new FieldCollection();

            // Fields appear in this order: file name, test date, test time, job ID, customer,
            // company, operator A, operator B.
            fieldCollectionGeneralIdentification.Add(GetGeneralIdentificationFileName(testFileName));

            fieldCollectionGeneralIdentification.Add(GetGeneralIdentificationTestDate(pmMeasure));
            fieldCollectionGeneralIdentification.Add(GetGeneralIdentificationTestTime(pmMeasure));
            fieldCollectionGeneralIdentification.Add(BuildGeneralInformationJobId(olmMeasure));
            fieldCollectionGeneralIdentification.Add(BuildGeneralInformationCustomer(olmMeasure));
            fieldCollectionGeneralIdentification.Add(BuildGeneralInformationCompany(olmMeasure));
            fieldCollectionGeneralIdentification.Add(BuildGeneralInformationOperator(olmMeasure));
            fieldCollectionGeneralIdentification.Add(BuildGeneralInformationOperatorB(olmMeasure));
            // In PM_Config mode the loop below overrides the per-field flags, so job ID, customer,
            // company and both operators become read-only too.
            if (measurementType != Properties.Resource.MeasurementTypePM_Config)
                return new Group(ServiceRepository.CommonResourceManager.GetString("GeneralIdentification"), fieldCollectionGeneralIdentification);
            else
            {
                foreach (Field field in fieldCollectionGeneralIdentification)
                    field.IsReadOnly = true;
                return new Group(ServiceRepository.CommonResourceManager.GetString("GeneralIdentification"), fieldCollectionGeneralIdentification);
            }
        }

        /// <summary>
        /// Model and serial number are read-only in every mode, so this group needs no PM_Config
        /// branch.
        /// </summary>
        private Group BuildLocationA(OlmMeasurement olmMeasure)
        {
            FieldCollection fieldCollectionLocationA = new FieldCollection();
            fieldCollectionLocationA.Add(BuildGeneralInformationModelNumber(olmMeasure));
            fieldCollectionLocationA.Add(BuildGeneralInformationSrNumber(olmMeasure));
            return new Group(ServiceRepository.CommonResourceManager.GetString("LocationA"), fieldCollectionLocationA);
        }

        /// <summary>
        /// Location B carries no fields; the group only supplies its localized heading.
        /// </summary>
        private Group BuildLocationB()
        {
            FieldCollection fieldCollectionLocationB = new FieldCollection();
            return new Group(ServiceRepository.CommonResourceManager.GetString("LocationB"), fieldCollectionLocationB);
        }
        #endregion
        #region Build Information Fields

        /// <summary>
        /// Returns an empty serial number when UnitA is null rather than failing.
        /// </summary>
        private Field BuildGeneralInformationSrNumber(OlmMeasurement pmMeasure)
        {
            return new Field("Unit Serial Number", ServiceRepository.CommonResourceManager.GetString("UnitSerialNumber"))
            {
                Value = (pmMeasure.UnitA != null ? pmMeasure.UnitA.SerialNumber : string.Empty),
                IsReadOnly = true
            };
        }

        private Field BuildGeneralInformationCustomer(OlmMeasurement pmMeasure)
        {
            return new Field("Customer", ServiceRepository.CommonResourceManager.GetString("Customer"))
            {
                Value = (pmMeasure.JobInformation != null ? pmMeasure.JobInformation.CustomerName : string.Empty),
            };
        }

        private Field BuildGeneralInformationCompany(OlmMeasurement pmMeasure)
        {
            return new Field("Company", ServiceRepository.CommonResourceManager.GetString("Company"))
            {
                Value = (pmMeasure.JobInformation != null ? pmMeasure.JobInformation.CompanyName : string.Empty),
            };
        }

        private Field BuildGeneralInformationModelNumber(OlmMeasurement pmMeasure)
        {
            return new Field("Unit model", ServiceRepository.CommonResourceManager.GetString("UnitModel"))
            {
                Value = (pmMeasure.UnitA != null ? pmMeasure.UnitA.ModelName : string.Empty),
                IsReadOnly = true
            };
        }

        /// <summary>
        /// A null or empty operator name is normalized to string.Empty.
        /// </summary>
        private Field BuildGeneralInformationOperator(OlmMeasurement pmMeasure)
        {
            return new Field("Operator A", ServiceRepository.CommonResourceManager.GetString("OperatorA"))
            {
                Value = (!string.IsNullOrEmpty(pmMeasure.OperatorA) ? pmMeasure.OperatorA : string.Empty),
            };
        }

        /// <summary>
        /// Explicitly editable, unless BuildGeneralIdentification later locks it in PM_Config mode.
        /// </summary>
        private Field BuildGeneralInformationOperatorB(OlmMeasurement olmMeasure)
        {
            return new Field("Operator B", ServiceRepository.CommonResourceManager.GetString("OperatorB"))
            {
                Value = (!string.IsNullOrEmpty(olmMeasure.OperatorB) ? olmMeasure.OperatorB : string.Empty),
                IsReadOnly = false

            };
        }

        /// <summary>
        /// Editable by default; a missing job gives an empty ID.
        /// </summary>
        private Field BuildGeneralInformationJobId(OlmMeasurement pmMeasure)
        {
            return new Field("Job ID", ServiceRepository.CommonResourceManager.GetString("JobID"))
            {
                Value = pmMeasure.JobInformation != null ? pmMeasure.JobInformation.Id : string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Chooses the time source by mode and formats it with Utilities.GetLongTime, using the
        /// application's time format and its ShowTimeDifference setting.
        /// </summary>
        public Field GetGeneralIdentificationTestTime(PMMeasure pmMeasure)
        {
            string time;
            if (measurementType == Properties.Resource.MeasurementTypePM_Config)
            {
                // In configuration mode the file's creation time on disk stands in for the
                // measurement time.
                FileInfo fileInfo = new FileInfo(testFileName);
                time = Utilities.GetLongTime(fileInfo.CreationTime, ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference);
            }
            else
                time = Utilities.GetLongTime(pmMeasure.DateTime, ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference);

            return new Field("Test time", ServiceRepository.CommonResourceManager.GetString("TestTime"), time)
            {
                IsReadOnly = true
            };

        }

        private Field GetGeneralIdentificationFileName(string testFileName)
        {
            // FileInfo.Name drops the directory part, so "folder\test1.dat" is shown as
            // "test1.dat".
            return new Field("FileName", ServiceRepository.CommonResourceManager.GetString("FileName"), new FileInfo(testFileName).Name)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Mirrors the time field: the creation date in PM_Config mode, otherwise the measurement's
        /// DateTime.
        /// </summary>
        private Field GetGeneralIdentificationTestDate(PMMeasure pmMeasure)
        {
            DateTime creationDate;
            if (measurementType == Properties.Resource.MeasurementTypePM_Config)
            {
                FileInfo fileInfo = new FileInfo(testFileName);
                creationDate = fileInfo.CreationTime;

            }
            else
                creationDate = pmMeasure.DateTime;

            // The date text is produced by OpmPpmOlmFileProcessing.GetDate, and the field is
            // always read-only.
            return new Field("Test date", ServiceRepository.CommonResourceManager.GetString("TestDate"), OpmPpmOlmFileProcessing.GetDate(creationDate))
            {
                IsReadOnly = true
            };
        }
        #endregion
    }
}
