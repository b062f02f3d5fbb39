/*
 * Turns a finished PpmMeasurement into an OPM-R-1.0 JSON document. Convert builds the root OpmData
 * by calling one static helper per section: test metadata from the identification, geoposition,
 * instrument unit, and a result list in which every layer contributes one Measurement for each
 * channel it has. Each channel becomes an entry with a single reading, a reference only for loss
 * results and one min/max threshold pair. The helpers keep no state, and an unsupported enum value
 * makes Convert throw rather than return a file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Ppm.Measurements.JsonConversion.Dto;

namespace Ralsanex.Ppm.Measurements.JsonConversion
{
    public class JsonConverter : IJsonConverter
    {
        /// <summary>
        /// Returns the document wrapped in a JsonFile named after the measurement; exceptions from
        /// the enum conversions reach the caller.
        /// </summary>
        public Opm.Conversion.JsonFile Convert(PpmMeasurement measurement)
        {
            // Warnings is set to null, and the verdict is copied without conversion.
            var data = new OpmData
            {
                Schema = "OPM-R-1.0",
                TestMetadata = ExtractTestMetaData(measurement),
                Id = measurement.Id.ToString(),
                DateTime = measurement.Timestamp.UtcDateTime,
                GeoPosition = ConvertGeoPosition(measurement.Geolocation),
                Unit = ConvertModuleToUnit(measurement.Module),
                Warnings = null,
                Status = measurement.Verdict,
                Measurements = ExtractResults(measurement)
            };

            return new Opm.Conversion.JsonFile(measurement.Name, data);
        }

        /// <summary>
        /// Name is always set; job, fiber and operator stay null when the measurement has no
        /// identification.
        /// </summary>
        private static TestMetadata ExtractTestMetaData(PpmMeasurement measurement)
        {
            var testMetadata = new TestMetadata
            {
                Name = measurement.Name
            };

            if (measurement.Identification != null)
            {
                testMetadata.JobInformation = ExtractJobInformation(measurement.Identification);
                testMetadata.FiberInformation = ExtractFiberInformation(measurement.Identification);
                testMetadata.Operator = measurement.Identification.Operator;
            }

            return testMetadata;
        }

        /// <summary>
        /// Renames identification fields to the export's terms: Comments becomes Comment, Company
        /// becomes Contractor and Job becomes Id.
        /// </summary>
        private static JobInformation ExtractJobInformation(Opm.Measurements.Identification identification)
        {
            return new JobInformation
            {
                Comment = identification.Comments,
                Contractor = identification.Company,
                Customer = identification.Customer,
                Id = identification.Job
            };
        }
        
        /// <summary>
        /// Fills only id, connector and location; the other fiber fields remain null.
        /// </summary>
        private static FiberInformation ExtractFiberInformation(Opm.Measurements.Identification identification)
        {
            return new FiberInformation
            {
                Id = identification.Fiber,
                ConnectorId = identification.Connector,
                Location = identification.Location
            };
        }
        
        /// <summary>
        /// Returns null for a missing location. Invariant culture keeps a period as decimal
        /// separator on any locale, so 47.5 stays "47.5" and never becomes "47,5".
        /// </summary>
        private static GeoPosition ConvertGeoPosition(Geolocation geolocation)
        {
            if (geolocation == null)
            {
                return null;
            }

            return new GeoPosition
            {
                Latitude = geolocation.Latitude.ToString(CultureInfo.InvariantCulture),
                Longitude = geolocation.Longitude.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Expects a module; a missing calibration date gives a null date, otherwise the date
        /// converted to UTC.
        /// </summary>
        private static Unit ConvertModuleToUnit(Opm.Modules.Module module)
        {
            return new Unit
            {
                ModelName = module.Model,
                SerialNumber = module.Serial,
                LastCalibrationDate = module.CalibrationDate?.UtcDateTime
            };
        }

        /// <summary>
        /// Entries follow layer order, with a layer's downstream channel before its upstream one; a
        /// layer with neither channel adds nothing, so two layers with both channels give four
        /// entries.
        /// </summary>
        private static List<Measurement> ExtractResults(PpmMeasurement measurement)
        {
            var measurements = new List<Measurement>();

            foreach (var layerResult in measurement.TestResult.LayerResults)
            {
                if (layerResult.DownstreamChannelResult != null)
                {
                    measurements.Add(ExtractResultFromChannelResult(layerResult.DownstreamChannelResult,layerResult));
                }

                if (layerResult.UpstreamChannelResult != null)
                {
                    measurements.Add(ExtractResultFromChannelResult(layerResult.UpstreamChannelResult,layerResult));
                }
            }
            
            return measurements;
        }

        /// <summary>
        /// Builds one export entry from a channel, taking the name and active state from the owning
        /// layer, so both channels of a layer share them.
        /// </summary>
        private static Measurement ExtractResultFromChannelResult(Opm.Measurements.IChannelResult channelResult, LayerResult layerResult)
        {
            // Validity and verdict are recorded even when the reading is invalid.
            var reading = new Reading
            {
                Validity = channelResult.Validity,
                Status = channelResult.Verdict
            };

            // Value, format and unit are written only for valid readings and stay null otherwise.
            if (channelResult.Validity == Opm.Measurements.Validity.Valid)
            {
                reading.Value = channelResult.Value;
                reading.Format = "0.00";
                reading.Unit = Opm.Kernos.Convert.ToString(channelResult.ValueUnit);
            }

            // Converted first because the reference depends on it; this call throws for undefined
            // or unknown types.
            var measurementType = ConvertMeasurementType(channelResult.MeasurementType);
            
            // Only loss results get a reference, always in dBm with two-decimal format; power
            // results get null.
            var reference = measurementType == MeasurementType.Loss ? new Reference
            {
                Value = channelResult.ReferenceValue,
                Format = "0.00",
                Unit = Opm.Kernos.Convert.ToString(Opm.Kernos.Unit.dBm)
            } : null;

            return new Measurement
            {
                Name = layerResult.Name,
                Direction = ConvertDirection(channelResult.Direction),
                ResultState = ConvertIsActive(layerResult.IsActive),
                Type = measurementType,
                Wavelength = new Wavelength
                {
                    Value = ConvertNanometerToMeter((int) channelResult.Wavelength)
                },
                Reference = reference,
                Readings = new List<Reading>
                {
                    reading
                },
                Thresholds = new List<Thresholds>() 
                {
                    new Thresholds
                    {
                        // Both limits use the reading's unit; a missing limit becomes null, while
                        // the Thresholds entry itself is always present.
                        Min = ConvertThreshold(channelResult.MinimumThreshold, channelResult.ValueUnit),
                        Max = ConvertThreshold(channelResult.MaximumThreshold, channelResult.ValueUnit)
                    }
                }
            };
        }

        /// <summary>
        /// Undefined gets its own ArgumentException; any other unlisted value gets
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static MeasurementType ConvertMeasurementType(Opm.Measurements.MeasurementType measurementType)
        {
            switch (measurementType)
            {
                case Opm.Measurements.MeasurementType.Power:
                    return MeasurementType.Power;
                case Opm.Measurements.MeasurementType.Loss:
                    return MeasurementType.Loss;
                case Opm.Measurements.MeasurementType.Undefined:
                    throw new ArgumentException("The value cannot be undefined.", nameof(measurementType));
                default:
                    throw new ArgumentOutOfRangeException(nameof(measurementType), measurementType, null);
            }
        }

        /// <summary>
        /// Maps Up and Down to Upstream and Downstream; any other value throws.
        /// </summary>
        private static Direction ConvertDirection(Opm.Measurements.Direction direction)
        {
            switch (direction)
            {
                case Opm.Measurements.Direction.Up:
                    return Direction.Upstream;
                case Opm.Measurements.Direction.Down:
                    return Direction.Downstream;
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        private static ActivityState ConvertIsActive(bool isActive)
        {
            return isActive ?
                ActivityState.Active :
                ActivityState.Inactive;
        }

        /// <summary>
        /// Decimal division keeps the small result exact: 1550 nm gives 0.00000155 m, which a
        /// double could only approximate.
        /// </summary>
        private static decimal ConvertNanometerToMeter(int nanometer)
        {
            return nanometer / 1000000000m;
        }

        /// <summary>
        /// Returns null when no threshold is set, so an absent limit is not written as zero.
        /// </summary>
        private static Threshold ConvertThreshold(double? threshold, Opm.Kernos.Unit unit)
        {
            if (!threshold.HasValue)
            {
                return null;
            }

            return new Threshold
            {
                Value = threshold.Value,
                Unit = Opm.Kernos.Convert.ToString(unit)
            };
        }
    }
}
