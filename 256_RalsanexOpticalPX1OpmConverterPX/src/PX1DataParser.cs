/*
 * Reads and writes the OPM JSON export and converts it into the common optical measurement model.
 * Reading removes NUL characters from both ends of the text and deserializes with the shared
 * serializer options, and writing uses the same options. Conversion fills the root measurement,
 * hardware, identification and identifiers, then link results and link thresholds, then the OPM
 * result with its measurements and a threshold set kept unique by wavelength, and last the
 * reporting tags. Each public method runs in its own activity from one shared source, tagged with
 * the file name or the data id.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Helpers;
using Com.Dorlerex.Models.Opm;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Ralsanex.Optical.PX1OpmConverter.PX1.Helpers;
using static Com.Dorlerex.Models.Helpers.SerializationHelper;
using static Ralsanex.Optical.PX1OpmConverter.PX1.Helpers.MeasurementHelper;
using static Ralsanex.Optical.PX1OpmConverter.PX1.Helpers.PX1EnumsHelper;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    public static class PX1DataParser
    {
        /// <summary>
        /// Named after the class's full name. StartActivity returns null when nothing listens, so
        /// every tag and event call goes through ActivityHelper, which ignores a null activity.
        /// </summary>
        private static readonly ActivitySource ActivitySource = new ActivitySource(typeof(PX1DataParser).FullName);

        #region Read Json

        /// <summary>
        /// Reads the whole file as text and passes it to FromPX1Json. The reader is disposed before
        /// the result is returned, and a missing file throws from File.OpenText.
        /// </summary>
        public static OpmData FromPX1JsonFile(string filename)
        {
            OpmData retVal = null;
            using (var activity = ActivitySource.StartActivity(nameof(FromPX1JsonFile)))
            {
                // OpenTelemetry: Add tags
                ActivityHelper.SetTag(activity, "Filename", filename);

                using (var reader = File.OpenText(filename))
                {
                    retVal = FromPX1Json(reader.ReadToEnd());
                }
            }
            return retVal;
        }

        public static OpmData FromPX1Json(string json)
        {
            using (var activity = ActivitySource.StartActivity(nameof(FromPX1Json)))
            {
                // Strips NUL characters from both ends, which the JSON reader would reject, while
                // other whitespace stays. A null json throws here.
                var data = json.Trim('\0');

                // The options come from CreateJsonSerializerOptions, which every read and write in
                // this class calls afresh.
                var serializationOptions = CreateJsonSerializerOptions();
                return System.Text.Json.JsonSerializer.Deserialize<OpmData>(data, serializationOptions);
            }
        }
        #endregion

        #region Write OpmData

        /// <summary>
        /// Reads data.Id for the tag before serializing, so data must not be null.
        /// </summary>
        public static string ToPX1Json(OpmData data, bool indented = true)
        {
            using (var activity = ActivitySource.StartActivity(nameof(ToPX1Json)))
            {
                // OpenTelemetry: Add tags
                ActivityHelper.AddTag(activity, nameof(OpmData) + "." + nameof(OpmData.Id), data.Id);

                var serializationOptions = CreateJsonSerializerOptions();
                return System.Text.Json.JsonSerializer.Serialize(data, serializationOptions);
            }
        }

        /// <summary>
        /// Tags the activity with the data id and file name. File.CreateText replaces any existing
        /// file of that name.
        /// </summary>
        public static void ToJsonFile(OpmData data, string filename)
        {
            using (var activity = ActivitySource.StartActivity(nameof(ToJsonFile)))
            {
                // OpenTelemetry: Add tags
                ActivityHelper.SetTag(activity, nameof(OpmData) + "." + nameof(OpmData.Id), data.Id);
                ActivityHelper.SetTag(activity, "Filename", filename);

                using (var file = File.CreateText(filename))
                {
                    // Calls ToPX1Json with its default arguments, so the nested activity is
                    // started inside this one.
                    var json = ToPX1Json(data);
                    file.Write(json);
                    file.Flush();
                    file.Close();
                }
            }
        }
        #endregion

        #region Convert to OpticalMeasurement

        /// <summary>
        /// Builds an OpticalMeasurement from px1Data and fills it in stages: root properties and
        /// hardware, identification, link results and link thresholds, OPM result data, subtype,
        /// and reporting tags. px1Data and its Unit must not be null, and Measurements must not be
        /// null because it is looped over without a check.
        /// </summary>
        public static OpticalMeasurement ConvertPX1ToOpticalMeasurement(OpmData px1Data)
        {
            OpticalMeasurement retVal = null;
            using (var activity = ActivitySource.StartActivity(nameof(ConvertPX1ToOpticalMeasurement)))
            {
                // OpenTelemetry: Add tags
                ActivityHelper.SetTag(activity, nameof(OpmData) + "." + nameof(OpmData.Id), px1Data.Id);

                // Registers OpmResult under the type id "OPM" on every call, before any
                // measurement object is built.
                MeasurementRegistry.Register(typeof(OpmResult),
                    new RegistryEntry() { TypeID = "OPM" });

                // Set to true by the first Loss measurement in the first loop. It then selects the
                // "opm","loss" reporting tags over "opm","power".
                bool isConversion = false;
                ActivityHelper.AddEvent(activity, new ActivityEvent("Create measurement"));
                // Status passes through FromOpmResultStatus here and again for the OPM result
                // data, so the two agree.
                retVal = new OpticalMeasurement
                {
                    // Setup Root Properties
                    JsonVersion = "1.0",
                    MeasurementId = px1Data.Id,
                    TestDateTime = px1Data.DateTime,
                    GlobalVerdict = PX1EnumsHelper.FromOpmResultStatus(px1Data.Status),                    
                };

                ActivityHelper.AddEvent(activity, new ActivityEvent("Fill Hardware data"));
                // The model name, serial number and last calibration date all go to unit A.
                // px1Data.Unit is read without a null check.
                var hardware = new Hardware
                {
                    UnitA = new UnitInfo
                    { 
                        ModelName = px1Data.Unit.ModelName,
                        SerialNumber = px1Data.Unit.SerialNumber,
                        LastCalibrationDate = px1Data.Unit.LastCalibrationDate
                    }
                };

                retVal.Hardware = hardware;

                retVal.TestConfigName = px1Data.TestConfigName;

                #region Test Metadata -> Visualization.Identification

                ActivityHelper.AddEvent(activity, new ActivityEvent("Fill identifiers"));

                // Always attached to the result, even when TestMetadata is null and it stays
                // empty.
                var identification = new Identification();

                if (px1Data.TestMetadata != null)
                {
                    // Top level element
                    retVal.MeasurementName = px1Data.TestMetadata.Name;

                    // Identification element
                    identification.OperatorA = px1Data.TestMetadata.Operator;
                    identification.OperatorB = px1Data.TestMetadata.OperatorB;

                    if (px1Data.TestMetadata.JobInformation != null)
                    {
                        // Identification receives the job id even when it is null or empty, but
                        // only a non-empty id creates the Context below.
                        var jobId  = px1Data.TestMetadata.JobInformation.Id;
                        identification.JobId = jobId;

                        identification.CompanyName = px1Data.TestMetadata.JobInformation.Company;
                        identification.CustomerName = px1Data.TestMetadata.JobInformation.Customer;
                        identification.Comment = px1Data.TestMetadata.JobInformation.Comment;

                        // Sits inside the job information branch, so without JobInformation no
                        // geolocation is written. For example, latitude "45.5" and longitude
                        // "-73.6" give "45.5, -73.6".
                        if (px1Data.GeoPosition != null)
                        {
                            identification.Geolocation = $"{px1Data.GeoPosition.Latitude}, {px1Data.GeoPosition.Longitude}";
                        }

                        if (!string.IsNullOrEmpty(jobId))
                        {
                            retVal.Context = new Context
                            {
                                JobId = jobId,
                                Source = JobSource.Unknown
                            };
                        }
                    }

                    // A null or empty list leaves Identifiers unset rather than an empty array.
                    // Otherwise each custom field becomes one identifier, in list order.
                    if (px1Data.TestMetadata.CustomFields != null &&
                        px1Data.TestMetadata.CustomFields.Count > 0)
                    {                        
                        var userIdentifiers = new List<Identifier>();
                        foreach(var customField in px1Data.TestMetadata.CustomFields)
                        {
                            userIdentifiers.Add(new Identifier
                            {
                                Name = customField.Name,
                                Value = customField.Value,
                                Level = 1       // No info about the level in PX1 OPM export
                            });
                        }
                       
                        retVal.Identifiers = userIdentifiers.ToArray();
                    }
                }

                retVal.Identification = identification;
                #endregion

                #region Measurement(s) -> Visualization.LinkResults + Visualization.LinkThresholds

                ActivityHelper.AddEvent(activity, new ActivityEvent("Fill link results and thresholds"));

                var linkResults = new List<LinkResult>();
                var linkThresholds = new List<ThresholdPerWL>();

                // First pass. Every measurement is checked for loss, which adds a link result, and
                // for thresholds, which add a link threshold, and both use the same wavelength
                // label.
                foreach (var measurement in px1Data.Measurements)
                {
                    var isLoss = measurement.Type == Enums.OpmMeasurementType.Loss;

                    var hasThreshold = measurement.Thresholds != null;

                    if (isLoss && !isConversion)
                    {
                        isConversion = true;
                    }

                    // Get Wavelength string to use as reference in the Cord/Thresholds objects
                    var wlStr = "";
                    // The label prefers the formatted length: "1310 nm" splits at spaces into
                    // "1310". If Formatted is null, a non-NaN Value in metres is scaled to
                    // nanometres and rounded with no decimals, so 1.31e-6 gives "1310". With
                    // neither, the label stays empty. A non-null Formatted with a null Length
                    // throws at the Split.
                    if (measurement.Wavelength.Formatted != null)
                    {
                        var wlFormatted = measurement.Wavelength.Formatted.Length.Split(" ".ToCharArray());
                        if (wlFormatted.Length > 0)
                        {
                            wlStr = wlFormatted[0];
                        }
                    }
                    else if (measurement.Wavelength.Value != null &&
                            !double.IsNaN(measurement.Wavelength.Value.Value))
                    {
                        wlStr = $"{(measurement.Wavelength.Value * 1e9):#0}";
                    }

                    if (isLoss)
                    {
                        // Each loss measurement adds exactly one link result, built from its
                        // readings and keyed by the label.
                        var linkResult = GetLossValueFromReadings(measurement, wlStr);
                        linkResults.Add(linkResult);
                    }

                    if (hasThreshold)
                    {
                        var threshold = GetThresholdFromMeasurement(measurement, wlStr);
                        linkThresholds.Add(threshold);
                    }
                }

                // LinkResults is assigned only when at least one loss measurement exists. The null
                // check keeps any object already present and replaces only its Results array.
                if (linkResults.Count > 0)
                {
                    if (retVal.LinkResults == null)
                    {
                        retVal.LinkResults = new LinkResults();
                    }

                    retVal.LinkResults.Results = linkResults.ToArray();
                }

                // The same rule applies to link thresholds: nothing is assigned unless some
                // measurement carried thresholds.
                if (linkThresholds.Count > 0)
                {
                    if (retVal.LinkThresholds == null)
                    {
                        retVal.LinkThresholds = new LinkThresholds();
                    }
                    retVal.LinkThresholds.ThresholdsPerWavelength = linkThresholds.ToArray();
                }

                #endregion

                // Measurement Data

                var opmResult = new OpmResult();

                // OPM result data

                opmResult.OpmResultData = new OpmResultData
                {
                    Status = PX1EnumsHelper.FromOpmResultStatus(px1Data.Status),
                    Id = px1Data.Id,
                    AutoWavelength = px1Data.AutoWavelength,
                    Warnings = px1Data.Warnings != null ? px1Data.Warnings.ToArray() : null
                };

                ActivityHelper.AddEvent(activity, new ActivityEvent("Fill OPM measurements"));

                // Second pass. Every measurement, whatever its type, becomes one OPM measurement,
                // so the array keeps the input's count and order.
                var opmMeasurements = new List<Com.Dorlerex.Models.Opm.OpmMeasurement>();
                foreach (var measurement in px1Data.Measurements)
                {
                    var opmMeasurement = new Com.Dorlerex.Models.Opm.OpmMeasurement
                    {
                        Name = measurement.Name,
                        Direction = measurement.Direction,
                        Modulation = measurement.Modulation,
                        ResultState = PX1EnumsHelper.FromOpmResultState(measurement.ResultState),
                        Type = PX1EnumsHelper.FromOpmMeasurementType(measurement.Type),

                        Reference = GetReferenceFromMeasurement(measurement),
                        Readings = GetReadingsFromMeasurement(measurement),
                        Wavelength = GetWavelengthFromMeasurement(measurement)
                    };
                    opmMeasurements.Add(opmMeasurement);
                }

                opmResult.OpmResultData.Measurements = opmMeasurements.ToArray();

                // Thresholds with wavelength
                // Should not be at the upstream level but IEX code requires it
                // Exported only the available Min and Max thresholds
                var thresholds = new List<Com.Dorlerex.Models.Opm.OpmThresholds>();
                // Holds the nanometre text of each wavelength that already has a threshold entry.
                // Only the first measurement per wavelength that yields thresholds contributes. A
                // measurement whose thresholds come back null does not mark its wavelength, so a
                // later one at that wavelength can still fill it.
                var wlReference = new List<string>();
                foreach (var measurement in px1Data.Measurements)
                {          
                    var wl = GetWavelengthFromMeasurement(measurement);

                    // Format value in nm like the format used in Mongo - Kibana relies on that!                        
                    var valueStr = $"{wl.Value * 1e9}";
                    // The comparison is on the default text of value times 1e9, not on a numeric
                    // tolerance, so only identical text counts as a duplicate.
                    if (wlReference.Contains(valueStr))
                    {
                        continue;
                    }

                    var threshold = GetThresholdsFromMeasurement(measurement);
                    if (threshold != null)
                    {
                        // The threshold takes the wavelength object computed just above.
                        threshold.Wavelength = wl;

                        wlReference.Add(valueStr);
                        thresholds.Add(threshold);
                    }
                }
                
                if (thresholds.Count > 0)
                {
                    // Created only when at least one threshold was kept, and always under the
                    // fixed name "Converted Set".
                    opmResult.OpmResultData.ThresholdSet = new ThresholdSet
                    {
                        Name = "Converted Set",
                        OpmThresholds = thresholds.ToArray()
                    };
                }

                // Measurement type and sub type
                MeasurementBase measurementBase = opmResult;
                measurementBase.Type = "OPM";
                // The subtype follows only the first measurement's type, and any other type gives
                // an empty string. With no measurements, SubType is not assigned here, while Type
                // is already "OPM".
                if (opmResult.OpmResultData.Measurements.Length > 0)
                {
                    switch (opmResult.OpmResultData.Measurements[0].Type)
                    {
                        case Com.Dorlerex.Models.Opm.OpmMeasurementType.Loss:
                            measurementBase.SubType = "Loss";
                            break;
                        case Com.Dorlerex.Models.Opm.OpmMeasurementType.Power:
                            measurementBase.SubType = "Power";
                            break;
                        case Com.Dorlerex.Models.Opm.OpmMeasurementType.Relative:
                            measurementBase.SubType = "Relative";
                            break;
                        default:
                            measurementBase.SubType = "";
                            break;
                    }
                }

                retVal.Measurement = opmResult;

                // Reporting data
                retVal.Reporting = new Reporting();

                // Any loss measurement switches the tags to "opm","loss". An export of only power
                // or relative measurements, or with none at all, gets "opm","power".
                if (isConversion)
                {
                    retVal.Reporting.RequiredTags = new[] { "opm", "loss" };
                }
                else
                {
                    retVal.Reporting.RequiredTags = new[] { "opm", "power" };
                }

                ActivityHelper.AddEvent(activity, new ActivityEvent("Measurement conversion completed"));
            }

            return retVal;
        }

        /// <summary>
        /// Runs the full conversion and serializes the resulting OpticalMeasurement with the shared
        /// options. The conversion's own activity is started inside this one.
        /// </summary>
        public static string ConvertPX1ToBrief(OpmData px1Data)
        {
            string retVal;
            using (var activity = ActivitySource.StartActivity(nameof(ConvertPX1ToBrief)))
            {
                // OpenTelemetry: Add tags
                ActivityHelper.SetTag(activity, nameof(OpmData) + "." + nameof(OpmData.Id), px1Data.Id);

                var opmMeasurement = ConvertPX1ToOpticalMeasurement(px1Data);

                var serializationOptions = CreateJsonSerializerOptions();
                retVal = System.Text.Json.JsonSerializer.Serialize(opmMeasurement, serializationOptions);

            }
            return retVal;
        }
        #endregion
    }
}
