/*
 * Assembles all identification groups for one OPM measurement: general identification, a Comments
 * group, Location A, custom identifiers, and, for non-FIP measurements, Location B. The
 * measurement direction decides which location grid gets hardware values. The other grid stays
 * empty unless the measurement is bidirectional, in which case both grids are filled.
 */
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Globalization;

namespace Ralsanex.FastReporter.Olts.OPM
{
    public static class OpmIdentificationInformation
    {
        public static GroupCollection GetOpmIdentificationGroupInformation(OpticalMeasurement opticalMeasurement,
                                                                           string testFileName,
                                                                           IApplicationSetting applicationSetting,
                                                                           MeasurementDirection direction,
                                                                           object measurementId, bool isBidir = false)
        {
            // With direction TxAtIuA, Location A is built with isGridEmpty false and Location B
            // with isGridEmpty true. Any other direction reverses this, and isBidir fills both
            // grids.
            var isLocationAGrid = direction == MeasurementDirection.TxAtIuA;

            GroupCollection generalIdentificationDataCollection = new GroupCollection
            {
                OpmGeneralIdentification.BuildGeneralIdentificationCollections(opticalMeasurement, testFileName, applicationSetting),
                BuildAdditionalInformation(opticalMeasurement),
                BuildLocation(opticalMeasurement, isLocationAGrid: true, isGridEmpty: !isLocationAGrid, isBidir),
                OpmCustomIdentificationInformation.BuildCustomIdentifiers(opticalMeasurement, Utilities.GetMeasurementIdByFileName(testFileName, measurementId)),
            };

            // FIP gets no Location B group. Its single A grid is therefore empty when the
            // direction is not TxAtIuA and isBidir is false.
            if (!opticalMeasurement.Measurement.Type.Equals("FIP"))
            {
                generalIdentificationDataCollection.Add(BuildLocation(opticalMeasurement, isLocationAGrid: false, isGridEmpty: isLocationAGrid, isBidir));
            }

            return generalIdentificationDataCollection;
        }

        /// <summary>
        /// isLocationAGrid only picks the group title and the calibration field name; isGridEmpty
        /// together with isBidir decides whether values are filled. FIP groups carry only model and
        /// serial.
        /// </summary>
        public static Group BuildLocation(OpticalMeasurement opticalMeasurement, bool isLocationAGrid, bool isGridEmpty, bool isBidir)
        {
            FieldCollection fieldCollection = new FieldCollection
            {
                GetUnitModelLocationInfo(opticalMeasurement, isGridEmpty, isBidir),
                GetUnitSerialLocationInfo(opticalMeasurement, isGridEmpty, isBidir)
            };
            if(!opticalMeasurement.Measurement.Type.Equals("FIP"))
            {
                fieldCollection.Add(GetCalibrationDateInfo(opticalMeasurement, isLocationAGrid, isGridEmpty, isBidir));

            }

            return new Group(isLocationAGrid ? Common.Properties.Resources.LocationA : Common.Properties.Resources.LocationB, fieldCollection);
        }

        private static Field GetCalibrationDateInfo(OpticalMeasurement opticalMeasurement, bool isLocationAGrid, bool isGridEmpty, bool isBidir)
        {
            string calibrationDate = string.Empty;

            // The non-short-circuit | on two bools gives the same result as ||, so values are
            // filled for the active grid or for any bidirectional measurement.
            if (!isGridEmpty | isBidir)
            {
                // Calibration data always comes from UnitA, even for the B grid. When no date is
                // present, the field stays empty.
                var lastCalibrationDate = opticalMeasurement.Hardware?.UnitA?.LastCalibrationDate;
                // For a Local or Unspecified value, converting to UTC can move the date. For
                // example, 00:30 local time in a UTC+2 zone becomes 22:30 on the previous day.
                // ToShortDateString then formats the result with the current culture.
                lastCalibrationDate = lastCalibrationDate?.ToUniversalTime();
                calibrationDate = lastCalibrationDate?.ToShortDateString() ?? string.Empty;
            }

            // The field name differs per grid, while the model and serial fields use the same name
            // in both groups.
            return new Field(isLocationAGrid ? "Calibration date A" : "Calibration date B", Common.Properties.Resources.LastCalibrationDate)
            {
                Value = !isGridEmpty | isBidir ? calibrationDate.ToString(CultureInfo.InvariantCulture) : string.Empty,
                IsReadOnly = true
            };
        }
        private static Field GetUnitSerialLocationInfo(OpticalMeasurement opticalMeasurement, bool isGridEmpty, bool isBidir)
        {
            string serialNumber = string.Empty;
            if (!isGridEmpty | isBidir)
            {
                serialNumber = opticalMeasurement.Hardware?.UnitA?.SerialNumber ?? string.Empty;
            }
            return new Field("Unit Serial Number", Common.Properties.Resources.UnitSerialNumber)
            {
                Value = serialNumber,
                IsReadOnly = true
            };
        }

        private static Field GetUnitModelLocationInfo(OpticalMeasurement opticalMeasurement, bool isGridEmpty, bool isBidir)
        {
            string modelName = string.Empty;
            if (!isGridEmpty | isBidir)
            {
                modelName = opticalMeasurement.Hardware?.UnitA?.ModelName ?? string.Empty;
            }
            return new Field("Unit model", Common.Properties.Resources.UnitModel)
            {
                Value = modelName,
                IsReadOnly = true
            };
        }

        private static Group BuildAdditionalInformation(OpticalMeasurement opticalMeasurement)
        {
            FieldCollection fieldCollection = new FieldCollection
            {
                GetGeneralIdentificationAdditionalInformation(opticalMeasurement)
            };

            return new Group(Common.Properties.Resources.AdditionalInformation, fieldCollection);
        }

        /// <summary>
        /// The name "Comments" matches the case in UpdateGeneralIdentifiers, which writes edits
        /// back to Identification.Comment. A missing Identification or comment gives an empty
        /// value.
        /// </summary>
        private static Field GetGeneralIdentificationAdditionalInformation(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Comments", Common.Properties.Resources.Comments)
            {
                Value = opticalMeasurement.Identification?.Comment ?? string.Empty,
            };
        }
    }
}
