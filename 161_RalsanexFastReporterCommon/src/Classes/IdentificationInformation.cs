/*
 * Assembles the identification tab for one optical measurement as four groups in a fixed order:
 * general identification from GeneralIdentification, additional information holding the Comments
 * field, Location A with the unit model and serial number, and custom identifiers. Group titles
 * are resource strings and field names are fixed English keys.
 * MeasurementWindowIdentificationInformation later looks up the Location A group and its "Unit
 * model" and "Unit Serial Number" fields by exactly these values.
 */
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.Common.Classes
{
    public static class IdentificationInformation
    {
        /// <summary>
        /// Every call builds new Group and Field objects from opticalMeasurement, so an edit shows
        /// up in a later result only if it was first written into the measurement.
        /// </summary>
        public static GroupCollection GetIdentificationTabInformation(OpticalMeasurement opticalMeasurement,
                                                                       string testFileName,
                                                                       IApplicationSetting applicationSetting)
        {
            var identificationGroups = new GroupCollection
                                           {
                                               GeneralIdentification.BuildGeneralIdentificationCollections(
                                                   opticalMeasurement,
                                                   testFileName,
                                                   applicationSetting),
                                               BuildAdditionalInformation(opticalMeasurement),
                                               BuildLocationA(opticalMeasurement),
                                               CustomIdentificationInformation.BuildCustomIdentifiers(
                                                   opticalMeasurement)
                                           };

            return identificationGroups;
        }

        private static Group BuildLocationA(OpticalMeasurement opticalMeasurement)
        {
            var locationA = new FieldCollection { GetUnitModelLocationAInfo(opticalMeasurement), GetUnitSerialLocationAInfo(opticalMeasurement) };
            return new Group(Resources.LocationA, locationA);
        }

        private static Field GetUnitModelLocationAInfo(OpticalMeasurement opticalMeasurement)
        {
            // opticalMeasurement.Hardware must be non-null; only a missing UnitA falls back to an
            // empty text.
            return new Field("Unit model", Resources.UnitModel)
                       {
                           Value = opticalMeasurement.Hardware.UnitA != null ? opticalMeasurement.Hardware.UnitA.ModelName : string.Empty,
                           IsReadOnly = true
                       };
        }

        private static Field GetUnitSerialLocationAInfo(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Unit Serial Number", Resources.UnitSerialNumber)
                       {
                           Value = opticalMeasurement.Hardware.UnitA != null ? opticalMeasurement.Hardware.UnitA.SerialNumber : string.Empty,
                           IsReadOnly = true
                       };
        }

        private static Group BuildAdditionalInformation(OpticalMeasurement opticalMeasurement)
        {
            var additionalInformation = new FieldCollection
                                            {
                                                GetGeneralIdentificationAdditionalInformation(opticalMeasurement)
                                            };
            return new Group(Resources.AdditionalInformation, additionalInformation);
        }

        private static Field GetGeneralIdentificationAdditionalInformation(OpticalMeasurement opticalMeasurement)
        {
            // IsReadOnly is not set here, so this field keeps Field's default. Its text is written
            // back by GeneralIdentification.UpdateComments through the shared name "Comments".
            return new Field("Comments", Resources.Comments) { Value = opticalMeasurement.Identification?.Comment ?? string.Empty };
        }
    }
}
