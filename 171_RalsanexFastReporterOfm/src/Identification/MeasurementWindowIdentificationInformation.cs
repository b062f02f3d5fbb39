/*
 * Assembles and refreshes the identification fields shown in a measurement's window for OFM data.
 * Field values are read from the measurement's Identification data by group and field key.
 * Timestamps are formatted with the application's time settings, and a window update replaces the
 * Locations field and queues the measurement for refresh.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Olm;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using DockWindowInfo = Ralsanex.FastReporter.ContractLayer.Classes.DockWindowInfo;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    internal static class MeasurementWindowIdentificationInformation
    {
        public static FieldCollection BuildMeasurementWindowIdFields(IMeasurement measurement)
        {
            var fields = new FieldCollection();

            // The identifiers summary comes first, followed by Job ID, Customer and Company taken
            // from the General Identification group. Each indexer lookup expects that group and
            // field key to exist.
            var identifiersField = new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(measurement));
            fields.Add(identifiersField);

            fields.Add(new Field("Job ID", Resources.JobID, measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value));
            fields.Add(new Field("Customer", Resources.Customer, measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value));
            fields.Add(new Field("Company", Resources.Company, measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Company"].Value));

            return fields;
        }

        public static void AddIdentificationInfoToMeasurementWindow(FieldCollection fields, IMeasurement measurement)
        {
            // Location information is added once for each group named Location A or Location B, in
            // group order. The operators and locations fields are always appended afterwards.
            for (var i = 0; i < measurement.MeasurementData[Resources.Identification].GroupsList.Count; i++)
            {
                if (measurement.MeasurementData[Resources.Identification].GroupsList[i].Name.Equals(Resources.LocationA))
                {
                    CommonMeasurementWindowIdentificationInformation.FillLocationInformation(fields, Resources.LocationA,
                        measurement);
                }

                if (measurement.MeasurementData[Resources.Identification].GroupsList[i].Name.Equals(Resources.LocationB))
                {
                    CommonMeasurementWindowIdentificationInformation.FillLocationInformation(fields, Resources.LocationB,
                        measurement);
                }
            }

            fields.Add(CommonMeasurementWindowIdentificationInformation.BuildOperatorsField(measurement));
            fields.Add(CommonMeasurementWindowIdentificationInformation.BuildLocationsField(measurement));
        }

        public static void UpdateTestDateTime(IMeasurement measurement)
        {
            // The reader object is cast directly, so it must be an OlmMeasurement. The displayed
            // time follows the time-difference and time-format settings.
            var olmMeasurement = (OlmMeasurement) measurement.MeasurementReaderObject;
            measurement.MeasurementWindowInfo.TestDateTime.Value =
                Utilities.GetTime(olmMeasurement.DateTime, OfmServiceRepository.ApplicationSetting.ShowTimeDifference,
                    OfmServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// The cast requires MeasurementWindowInfo to be a DockWindowInfo.
        /// </summary>
        public static void UpdateMeasurementWindowInfo(IMeasurement measurement)
        {
            ((DockWindowInfo) measurement.MeasurementWindowInfo).PlugSpecificFields["Locations"] = CommonMeasurementWindowIdentificationInformation.BuildLocationsField(measurement);
            // The Locations entry is overwritten on every call; adding the measurement to
            // MeasurementsToRefresh queues it so the new value is shown.
            OfmServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.Add(measurement);
        }
    }
}
