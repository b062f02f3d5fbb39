/*
 * Maps an OLM measurement's general identification data (file name, test date and time, job ID,
 * customer, company, two operators) into a group of report fields, and writes edits back. The
 * builders read the OLM object null-tolerantly for the text fields and make file name, date and
 * time read-only. UpdateGeneralIdentifiers routes an edited field by name to a setter on the OLM
 * object. UpdateDocumentation copies the same edit into the displayed field collections of every
 * measurement in a list. The literal field names such as "Job ID" are shared keys between the
 * builders, the switches and the dictionary lookups, so they must stay identical everywhere.
 */
using System;
using System.IO;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Olm;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    internal static class GeneralIdentificationInformation
    {
        /// <summary>
        /// Renaming a field here breaks the name-based lookups in UpdateGeneralIdentifiers,
        /// UpdateDocumentation and UpdateTimeData unless they are changed too.
        /// </summary>
        internal static Group BuildGeneralIdentificationCollection(OlmMeasurement olmMeasurement, string testFileName)
        {
            var fields = new FieldCollection
                {
                    GetGeneralIdentificationFileName(testFileName),
                    GetGeneralIdentificationTestDate(olmMeasurement),
                    GetGeneralIdentificationTestTime(olmMeasurement),
                    GetGeneralIdentificationJobId(olmMeasurement),
                    GetGeneralIdentificationCustomerName(olmMeasurement),
                    GetGeneralIdentificationCompanyName(olmMeasurement),
                    GetGeneralIdentificationOperatorA(olmMeasurement),
                    GetGeneralIdentificationOperatorB(olmMeasurement)
                };
            return new Group(Resources.GeneralIdentification, fields);
        }

        private static Field GetGeneralIdentificationOperatorB(OlmMeasurement olmMeasurement)
        {
            // A null measurement or null operator yields an empty string, so the field value is
            // never null; the operator A builder below does the same.
            return new Field("Operator B", Resources.OperatorB)
            {
                Value = olmMeasurement?.OperatorB ?? string.Empty
            };
        }

        private static Field GetGeneralIdentificationOperatorA(OlmMeasurement olmMeasurement)
        {
            return new Field("Operator A", Resources.OperatorA)
            {
                Value = olmMeasurement?.OperatorA ?? string.Empty
            };
        }

        private static Field GetGeneralIdentificationCompanyName(OlmMeasurement olmMeasurement)
        {
            // A missing measurement or missing JobInformation both fall back to an empty string;
            // the customer and job ID builders follow the same pattern.
            return new Field("Company", Resources.Company)
            {
                Value =
                    olmMeasurement?.JobInformation?.CompanyName ?? string.Empty
            };
        }

        private static Field GetGeneralIdentificationCustomerName(OlmMeasurement olmMeasurement)
        {
            return new Field("Customer", Resources.Customer)
            {
                Value =
                    olmMeasurement?.JobInformation?.CustomerName ?? string.Empty
            };
        }

        private static Field GetGeneralIdentificationJobId(OlmMeasurement olmMeasurement)
        {
            return new Field("Job ID", Resources.JobID)
            {
                Value = olmMeasurement?.JobInformation?.Id ?? string.Empty
            };
        }

        private static Field GetGeneralIdentificationTestTime(OlmMeasurement olmMeasurement)
        {
            // Unlike the text fields, this reads olmMeasurement.DateTime without a null check, so
            // a non-null measurement is a precondition. The output depends on the time-format and
            // show-time-difference settings current at the time of the call.
            return new Field("Test time", Resources.TestTime,
                    Utilities.GetLongTime(olmMeasurement.DateTime, OfmServiceRepository.ApplicationSetting.TimeFormat, OfmServiceRepository.ApplicationSetting.ShowTimeDifference))
                { IsReadOnly = true };
        }

        private static Field GetGeneralIdentificationTestDate(OlmMeasurement olmMeasurement)
        {
            // Like the test time, this needs a non-null measurement and is read-only, so it cannot
            // be edited through UpdateGeneralIdentifiers.
            return new Field("Test date", Resources.TestDate,
                    OfmDateTimeConversion.GetDateFormatForDateFile(olmMeasurement.Date)) { IsReadOnly = true };
        }

        private static Field GetGeneralIdentificationFileName(string testFileName)
        {
            // Only the name part of the path is kept. For example, "C:\\tests\\a.olm" gives
            // "a.olm". A null or empty name yields an empty value without calling
            // Path.GetFileName.
            return new Field("FileName", Resources.FileName,
                    !string.IsNullOrEmpty(testFileName) ? Path.GetFileName(testFileName) : string.Empty)
                { IsReadOnly = true };
        }

        public static void UpdateGeneralIdentifiers(Field field, OlmMeasurement olmMeasurement)
        {
            // Names without a case, such as the read-only file name, date and time, fall through
            // and change nothing. "Comments" is handled here even though the group built above has
            // no such field.
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field, olmMeasurement);
                    break;

                case "Customer":
                    UpdateCustomer(field, olmMeasurement);
                    break;

                case "Company":
                    UpdateCompany(field, olmMeasurement);
                    break;

                case "Operator A":
                    UpdateOperatorA(field, olmMeasurement);
                    break;

                case "Operator B":
                    UpdateOperatorB(field, olmMeasurement);
                    break;

                case "Comments":
                    UpdateComments(field, olmMeasurement);
                    break;
            }
        }

        private static void UpdateComments(Field field, OlmMeasurement olmMeasurement)
        {
            // Each setter calls ToString on field.Value directly, so the value must be non-null.
            olmMeasurement.Comment = field.Value.ToString();
        }

        private static void UpdateOperatorB(Field field, OlmMeasurement olmMeasurement)
        {
            olmMeasurement.OperatorB = field.Value.ToString();
        }

        private static void UpdateOperatorA(Field field, OlmMeasurement olmMeasurement)
        {
            olmMeasurement.OperatorA = field.Value.ToString();
        }

        private static void UpdateCompany(Field field, OlmMeasurement olmMeasurement)
        {
            // JobInformation is created on first write, so editing company, customer or job ID
            // works on a measurement that had none. The other JobInformation properties keep
            // whatever a new instance holds.
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new Kernos.Optical.JobInformation();
            }
            olmMeasurement.JobInformation.CompanyName = field.Value.ToString();
        }

        private static void UpdateCustomer(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new Kernos.Optical.JobInformation();
            }
            olmMeasurement.JobInformation.CustomerName = field.Value.ToString();
            
        }

        private static void UpdateJobId(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new Kernos.Optical.JobInformation();
            }
            olmMeasurement.JobInformation.Id = field.Value.ToString();
        }

        /// <summary>
        /// Applies one edit to the displayed field collections of each measurement in the list. The
        /// OLM objects are left untouched, since that is the job of UpdateGeneralIdentifiers.
        /// </summary>
        public static void UpdateDocumentation(Field field, System.Collections.Generic.List<IMeasurement> measurements)
        {
            foreach (var measurement in measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        // Job ID, Customer and Company are mirrored in both the window's id fields
                        // and the identification group. The indexers assume both entries exist for
                        // every measurement.
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
                        break;
                    case "Customer":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
                        break;
                    case "Company":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
                        break;
                    case "Operator A":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
                        // The window has no separate operator field; its combined "Operators"
                        // field is rebuilt from the measurement. This must come after the group
                        // value is set, or the rebuilt field would show the old operator.
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.UI.Controls.CommonMeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Operator B":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator B"].Value = field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.UI.Controls.CommonMeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Comments":
                        // Comments are stored in the AdditionalInformation group, not the general
                        // identification group.
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                        break;
                }
            }
        }
        /// <summary>
        /// The test time and test date fields are replaced with newly built ones instead of having
        /// their values set. This reapplies the read-only flag and the current time-format
        /// settings.
        /// </summary>
        public static void UpdateTimeData(GroupsCollection measurementData, OlmMeasurement olmMeasurement)
        {
            measurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
            .Fields[
                "Test time"] = GetGeneralIdentificationTestTime(olmMeasurement);
            measurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
            .Fields[
                "Test date"] = GetGeneralIdentificationTestDate(olmMeasurement);
        }
    }
}
