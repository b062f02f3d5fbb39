/*
 * Turns JSON test-result strings into the app's result models. Each public method parses its own
 * string with JObject.Parse and reads values from the "brief", "metadata", "measurement" or
 * "error" sections. Missing or unparsable values fall back to enum and number defaults through
 * TryParse instead of failing. HRD results take a longer path: the "measurement" section is loaded
 * into OlmData, its first measure is taken, and its link elements are walked to build per-HRD
 * models and distances from the farthest splitter. Numeric strings that may start with '<' or '>'
 * go through ParseDoubleValue or ParseIntValue, which rely on GetSpecialCharacter and the static
 * SpecialCharacters.
 */
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.Olm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GeoCoordinate = Ralsanex.Kernos.GeoCoordinate;
using Convert = System.Convert;
using LinkResult = Ralsanex.CalvaVel.App.Models.LinkResult;

namespace Ralsanex.CalvaVel.App.Providers.OlmProvider;

/// <summary>
/// Holds no instance state, so the public methods are independent and can be called in any order.
/// The only value they share is the static SpecialCharacters string.
/// </summary>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class OlmProvider : IOlmProvider
{
    
    /// <summary>
    /// Returns null when the JSON has no "measurement" or no measures.
    /// </summary>
    public HrdTestResult? HRDTestResultFromJson(string jsonData)
    {
        // JObject.Parse throws on malformed JSON and nothing here catches it, so a bad payload
        // surfaces to the caller as an exception rather than as null.
        var jsonObject = JObject.Parse(jsonData);
        // With no "measurement" section this yields null, GetOlmMeasurement then yields null, and
        // TestResultFromOlmMeasurement returns null, which gives the documented null result.
        var olmData = GetOlmDataFromJson(jsonObject);
        //for now, getting always a single measurement. Multiple measurements unapplicable for HRD now. This can change in future
        var olmMeasurements = GetOlmMeasurement(olmData, 0);


        // When GlobalVerdict is missing or names no MeasurementStatus member, TryParse leaves the
        // enum's default (zero) value. The match is case-sensitive.
        Enum.TryParse(jsonObject["brief"]?["GlobalVerdict"]?.ToString(), out MeasurementStatus globalVerdict);

        var hrdTestResult = TestResultFromOlmMeasurement(olmMeasurements, globalVerdict);
        if (hrdTestResult is null)
            return null;
        // The verdict is written again here because TestResultFromOlmMeasurement only copies it
        // into each LinkElementModel, not onto the result itself.
        hrdTestResult!.GlobalVerdict = globalVerdict;
        // A missing key gives null through the ?. chain, but a present value that cannot convert
        // to DateTime makes Value<DateTime>() throw.
        hrdTestResult.TestTime = jsonObject["metadata"]?["TestTime"]?.Value<DateTime>();
        hrdTestResult.TestCategory = jsonObject["metadata"]?["TestCategory"]?.ToString();
        hrdTestResult.HasErrorsInMeasurements = HasErrorsInJsonMeasurement(jsonObject);
        return hrdTestResult;
    }

    /// <summary>
    /// Reads only the "brief" section. The time comes from brief.TestDateTime rather than
    /// metadata.TestTime, and Json keeps the whole brief section re-serialised as text.
    /// </summary>
    public IolmTestResult? IolmTestResultFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);
        Enum.TryParse(jsonObject["brief"]?["GlobalVerdict"]?.ToString(), out MeasurementStatus globalVerdict);

        var iolmtestResult = new IolmTestResult()
        {
            GlobalVerdict = globalVerdict
        };
        iolmtestResult.TestTime = jsonObject["brief"]?["TestDateTime"]?.Value<DateTime>();
        iolmtestResult.Json = jsonObject["brief"]?.ToString();
        return iolmtestResult;
    }

    /// <summary>
    /// Builds the generic summary: verdict from brief, then time, category and type from metadata,
    /// then the per-wavelength link results.
    /// </summary>
    public BaseTestResult? TestResultSummaryFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);

        Enum.TryParse(jsonObject["brief"]?["GlobalVerdict"]?.ToString(), out MeasurementStatus globalVerdict);

        var resultId = jsonObject["resultid"]?.ToString();

        var testResult = new BaseTestResult()
        {
            resultId = jsonObject["resultid"]?.ToString(),
            GlobalVerdict = globalVerdict,
        };
        testResult.TestTime = jsonObject["metadata"]?["TestTime"]?.Value<DateTime>();
        testResult.TestCategory = jsonObject["metadata"]?["TestCategory"]?.ToString();
        testResult.TestType = jsonObject["metadata"]?["TestType"]?.ToString();
        testResult.LinkResults = TestResultSummaryToLinkResults(jsonObject);

        return testResult;
    }

    /// <summary>
    /// The link length is parsed with the invariant culture and becomes 0 when it is missing or not
    /// a plain number. A value such as "&lt;12.5" does not parse under NumberStyles.Any.
    /// </summary>
    private LinkResults TestResultSummaryToLinkResults(JObject jObject)
    {
        double.TryParse(jObject["brief"]?["LinkResults"]?["Length"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var length);

        // The explicit cast throws if Results exists but is not a JSON array. A missing or empty
        // array leaves the Results list empty.
        var resultsJson = (JArray?)jObject["brief"]?["LinkResults"]?["Results"];
        var linkResults = new List<LinkResult>();


        if (resultsJson != null && resultsJson.HasValues)
        {
            foreach (var linkResult in resultsJson)
            {
                // Splits a leading '<' or '>' from the number, so ">12.36" gives Loss 12.36 and
                // FormattedLoss ">12.4". Missing values give 0 and "0.0".
                ParseDoubleValue(linkResult["Loss"]?.ToString(), SpecialCharacters, out var loss, out var formattedLoss);
                ParseDoubleValue(linkResult["Orl"]?.ToString(), SpecialCharacters, out var orl, out var formattedOrl);
                // Wavelength is an int, but it is still formatted with "0.0", so "1550" becomes
                // "1550.0".
                ParseIntValue(linkResult["Wavelength"]?.ToString(), SpecialCharacters, out var wavelength, out var formattedWavelength);

                linkResults.Add(new LinkResult()
                {
                    Loss = loss,
                    LossVerdict = linkResult["LossVerdict"]?.ToString(),

                    Orl = orl,
                    OrlVerdict = linkResult["OrlVerdict"]?.ToString(),

                    Wavelength = wavelength,

                    FormattedLoss = formattedLoss,
                    FormattedOrl = formattedOrl,
                    FormattedWavelength = formattedWavelength
                });
            }
        }

        // CompletionStatus is copied as the raw string and is null when absent.
        var linkResultSummary = new LinkResults
        {
            CompletionStatus = jObject["brief"]?["LinkResults"]?["CompletionStatus"]?.ToString(),
            Length = length,
            Results = linkResults
        };

        return linkResultSummary;
    }

    /// <summary>
    /// Three outcomes depend on the first element's CurveLevel. If it is absent, or present as
    /// null, "NaN" or "---", the device's own length, loss and verdicts are reused. If it is
    /// numeric, loss, length and both verdicts are recomputed from the curve and the thresholds.
    /// </summary>
    public FeederCalibrationResult? FeederCalibrationResultFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);

        // These "0" defaults are always overwritten. In the fallback branches they can become null
        // when the brief lacks Length or Loss.
        var loss = "0";
        var length = "0";
        // Only the first result's wavelength is kept, as the raw string.
        var wavelength = jsonObject["brief"]?["LinkResults"]?["Results"]?[0]?["Wavelength"]?.ToString();

        Enum.TryParse(jsonObject["brief"]?["GlobalVerdict"]?.ToString(), out MeasurementStatus globalVerdict);
        // The length and loss verdicts default to the enum's zero value when absent. They only
        // matter as read here in the fallback branches.
        Enum.TryParse(jsonObject["brief"]?["LinkResults"]?["LengthVerdict"]?.ToString(), out MeasurementStatus lengthStatus);
        Enum.TryParse(jsonObject["brief"]?["LinkResults"]?["Results"]?[0]?["LossVerdict"]?.ToString(), out MeasurementStatus lossStatus);

        // Thresholds take the Fail level. Loss uses only the first ThresholdsPerWavelength entry,
        // and any missing threshold becomes 0.
        double.TryParse(jsonObject["brief"]?["LinkThresholds"]?["MaximumLinkLength"]?["Fail"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var maximumLinkLenght);
        double.TryParse(jsonObject["brief"]?["LinkThresholds"]?["MinimumLinkLength"]?["Fail"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var minimumLinkLenght);
        double.TryParse(jsonObject["brief"]?["LinkThresholds"]?["ThresholdsPerWavelength"]?[0]?["MaximumLinkLoss"]?["Fail"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var maximumLinkLoss);

        var curveLevel = jsonObject["brief"]?["Measurement"]?["Elements"]?[0]?["Results"]?[0]?["CurveLevel"];
        var curveString = curveLevel?.ToString();

        if (curveLevel != null)
        {
            // These markers mean the curve gives no usable level, so the loss cannot be derived
            // from it.
            if (curveString == null || curveString == "NaN" || curveString == "---") //no valid data for the loss
            {
                length = jsonObject["brief"]?["LinkResults"]?["Length"]?.ToString();
                loss = jsonObject["brief"]?["LinkResults"]?["Results"]?[0]?["Loss"]?.ToString();

                // In this path the brief's GlobalVerdict stands unless either device verdict is
                // not Pass, which downgrades it to InvalidCalibration.
                if (lengthStatus != MeasurementStatus.Pass || lossStatus != MeasurementStatus.Pass)
                {
                    globalVerdict = MeasurementStatus.InvalidCalibration;
                }
            }
            else
            {
                // The element count is used to index the last element, whose first CurveLevel is
                // the end level of the curve.
                var numberOfElements = jsonObject["brief"]?["Measurement"]?["Elements"]?.ToList().Count;
                double.TryParse(jsonObject["brief"]?["Measurement"]?["Elements"]?[0]?["Results"]?[0]?["CurveLevel"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var curveLevelStart);
                double.TryParse(jsonObject["brief"]?["Measurement"]?["Elements"]?[numberOfElements! - 1]?["Results"]?[0]?["CurveLevel"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var curveLevelEnd);
                // Loss is start level minus end level, for example -3.2 - (-5.7) = 2.5, written as
                // "2.500". That ToString uses the current culture.
                var calibrationLoss = (curveLevelStart - curveLevelEnd);
                loss = calibrationLoss.ToString("0.000");

                // The first element's position is subtracted from the reported length, so the
                // length is measured from that element.
                double.TryParse(jsonObject["brief"]?["Measurement"]?["Elements"]?[0]?["Position"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var initialPosition);

                var lenCalibrStr = jsonObject["brief"]?["LinkResults"]?["Length"]?.ToString() ?? string.Empty;

                var symbol = string.Empty;
                // A leading '<' or '>' is kept apart and put back later. For example, ">1250.5"
                // with an initial position of 50.5 gives length ">1200".
                if (lenCalibrStr.Length > 0 && (lenCalibrStr[0] == '<' || lenCalibrStr[0] == '>'))
                {
                    symbol = lenCalibrStr[0].ToString();
                    lenCalibrStr = lenCalibrStr.Remove(0, 1);
                }
                double.TryParse(lenCalibrStr, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var lenCalibration);
                var lenCalibrationFixed = lenCalibration - initialPosition;

                length = symbol + lenCalibrationFixed;

                // Both verdicts are recomputed against the thresholds. Because missing thresholds
                // are 0, a missing maximum length makes any positive length Fail.
                lossStatus = calibrationLoss > maximumLinkLoss ? MeasurementStatus.Fail : MeasurementStatus.Pass;
                lengthStatus = lenCalibrationFixed < minimumLinkLenght || lenCalibrationFixed > maximumLinkLenght ? MeasurementStatus.Fail : MeasurementStatus.Pass;

                // The brief's GlobalVerdict is replaced outright here: Pass when loss and length
                // are both within limits, InvalidCalibration otherwise.
                if (calibrationLoss > maximumLinkLoss || lenCalibrationFixed < minimumLinkLenght || lenCalibrationFixed > maximumLinkLenght)
                {
                    globalVerdict = MeasurementStatus.InvalidCalibration;
                }
                else
                {
                    globalVerdict = MeasurementStatus.Pass;
                }
            }
        }
        else
        {
            // With no CurveLevel token at all, this follows the same device-value fallback as the
            // "NaN"/"---" case.
            length = jsonObject["brief"]?["LinkResults"]?["Length"]?.ToString();
            loss = jsonObject["brief"]?["LinkResults"]?["Results"]?[0]?["Loss"]?.ToString();

            if (lengthStatus != MeasurementStatus.Pass || lossStatus != MeasurementStatus.Pass)
            {
                globalVerdict = MeasurementStatus.InvalidCalibration;
            }
        }

        // All three Applicable flags are set to true whatever the thresholds contain. The
        // thresholds themselves may be 0 when absent.
        var calibrationResult = new FeederCalibrationResult()
        {
            GlobalVerdict = globalVerdict,
            TestTime = jsonObject["brief"]?["TestDateTime"]?.Value<DateTime>(),
            Length = length,
            LengthVerdict = lengthStatus,
            MinimumLengthApplicable = true,
            MinimumLength = minimumLinkLenght,
            MaximumLengthApplicable = true,
            MaximumLength = maximumLinkLenght,
            Loss = loss,
            MaximumLossApplicable = true,
            LossVerdict = lossStatus,
            MaximumLoss = maximumLinkLoss,
            Wavelength = wavelength
        };

        return calibrationResult;
    }

    /// <summary>
    /// Builds one HRDSummaryModel per entry in brief.Measurement.Elements. The Elements array must
    /// exist, since the loop dereferences it with the null-forgiving operator.
    /// </summary>
    public HRDSummaryResult HRDSummaryResultFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);
        var summaryJson = jsonObject["brief"]?["Measurement"]?["Elements"]?.ToList();
        // Ids are random non-negative integers rendered as text. They differ between calls and are
        // not checked for uniqueness.
        var rand = new Random();

        var hrdSummaryResult = new HRDSummaryResult
        {
            TestTime = jsonObject["brief"]?["TestDateTime"]?.Value<DateTime>()
        };


        foreach (var item in summaryJson!)
        {
            var hrdSummaryModel = new HRDSummaryModel
            {
                Id = rand.Next().ToString(),
                PortNameOverlayVisibility = false,
                Type = item["CustomElementName"]?.ToString(),
                PortId = item["PortId"]?.ToString(),
                PortName = item["PortId"]?.ToString()
            };

            // The position is parsed with the invariant culture and becomes 0 when missing or
            // unparsable.
            double.TryParse(item["Position"]?.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var position);
            hrdSummaryModel.Distance = position;



            //check if has a special character in the begining and split from the double value.

            ParseDoubleValue(item["Results"]?[0]?["Reflectance"]?.ToString(), SpecialCharacters, out var doubleValue, out var formattedPeakLevel);
            // The first result's Reflectance becomes PeakLevel, so "<-55.3" gives -55.3 with the
            // formatted text "<-55.3".
            hrdSummaryModel.PeakLevel = doubleValue;
            hrdSummaryModel.FormattedPeakLevel = formattedPeakLevel;


            // Only elements whose CustomElementName is exactly "RD-HRD" (a case-sensitive
            // comparison) get deviation, loss, budget, limit and status values. All other elements
            // get nulls.
            if (hrdSummaryModel.Type == "RD-HRD")
            {
                ParseDoubleValue(item["Results"]?[0]?["Deviation"]?["Loss"]?.ToString(), SpecialCharacters, out var doubleValue1, out var formattedDeviation);
                hrdSummaryModel.Deviation = doubleValue1;
                hrdSummaryModel.FormattedDeviation = formattedDeviation;

                // Deviation and element verdicts fall back to the enum's zero value when absent or
                // unrecognised.
                Enum.TryParse(item["Results"]?[0]?["Deviation"]?["LossVerdict"]?.ToString(), out MeasurementStatus deviationVerdict);
                hrdSummaryModel.DeviationVerdict = deviationVerdict;

                Enum.TryParse(item["ElementVerdict"]?.ToString(), out MeasurementStatus elementVerdict);
                hrdSummaryModel.ElementVerdict = elementVerdict;

                ParseDoubleValue(item["Results"]?[0]?["Loss"]?.ToString(), SpecialCharacters, out var doubleValue2, out var formattedLoss);
                hrdSummaryModel.Loss = doubleValue2;
                hrdSummaryModel.FormattedLoss = formattedLoss;


                ParseDoubleValue(item["Hrd"]?["LossBudget"]?.ToString(), SpecialCharacters, out var doubleValue3, out var formattedBudgeet);
                hrdSummaryModel.Budget = doubleValue3;
                hrdSummaryModel.FormattedBudget = formattedBudgeet;

                // Limit is null only when LossLimit is absent. A present but unparsable value
                // becomes 0.
                if (item["Hrd"]?["LossLimit"]?.ToString() != null)
                {
                    double.TryParse(item["Hrd"]!["LossLimit"]!.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var limit);
                    hrdSummaryModel.Limit = limit;
                }
                else
                {
                    hrdSummaryModel.Limit = null;
                }

                var status = item["Hrd"]?["Status"]?.ToString();
                hrdSummaryModel.HRDStatus = status;
            }
            else
            {
                hrdSummaryModel.Deviation = null;
                hrdSummaryModel.Loss = null;
                hrdSummaryModel.Budget = null;
                hrdSummaryModel.Limit = null;
                hrdSummaryModel.HRDStatus = null;
                // Non-HRD rows show "-" as the port name, but PortId keeps the value read earlier.
                hrdSummaryModel.PortName = "-";
            }

            hrdSummaryResult.HRDSummaryList.Add(hrdSummaryModel);
        }


        return hrdSummaryResult;
    }

    /// <summary>
    /// Walks specialChars in order and returns the first one found anywhere in strValue, removing
    /// every occurrence of that character from the output copy. For example, "&lt;3.2" gives "&lt;"
    /// and "3.2". Only one symbol is handled. Null input returns an empty symbol and leaves the
    /// output null.
    /// </summary>
    private string GetSpecialCharacter(string strValue, ref string specialChars, out string strModifiedValue)
    {
        var symbol = string.Empty;
        strModifiedValue = strValue;

        foreach (var chr in specialChars.ToCharArray())
        {
            if (strValue?.Contains(chr) == true)
            {
                symbol = chr.ToString();
                strModifiedValue = strValue.Replace(chr.ToString(), string.Empty);
                break;
            }
        }

        return symbol;
    }

    /// <summary>
    /// The order matters: '&gt;' is checked before '&lt;', so a string containing both reports
    /// '&gt;'.
    /// </summary>
    private static string SpecialCharacters = "><";

    public MeasurementError? MeasurementErrorFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);

        // The error code becomes 0 when missing or not an integer.
        int.TryParse(jsonObject["error"]?["code"]?.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out var code);
        var messageKey = jsonObject["error"]?["messageKey"]?.ToString();
        var message = jsonObject["error"]?["message"]?.ToString();
        var parametersJson = jsonObject["error"]?["parameters"];
        var parameters = new List<string>();

        if (parametersJson != null)
        {
            // Each entry is converted with JToken's explicit string conversion, so the parameters
            // are expected to be scalar values. Without a parameters key the list stays empty.
            parameters = parametersJson?.Select(p => (string)p).ToList();
        }

        var measurementError = new MeasurementError()
        {
            ErrorCode = code,
            ErrorMessageKey = messageKey,
            ErrorMessage = message,
            parameters = parameters
        };

        return measurementError;
    }

    /// <summary>
    /// Re-serialises only the "measurement" token and passes that text to OlmStorage.Json.Load as
    /// an OlmData.
    /// </summary>
    private OlmData? GetOlmDataFromJson(JObject jsonOlmDataObject)
    {
        var measurement = jsonOlmDataObject["measurement"];
        if (measurement is null)
            return null;

        return (OlmData?)Ralsanex.Olm.OlmStorage.Json.Load(measurement.ToString(), typeof(OlmData));
    }

    private OlmMeasurement? GetOlmMeasurement(OlmData? olmData, int index)
    {
        // Returns null rather than throwing when there is no data or the index is past the last
        // measure.
        return olmData is null || olmData.OlmMeasures.Count <= index ? null : olmData.OlmMeasures[index];
    }

    /// <summary>
    /// Collects the HRDs that match the measurement's persistence mode and, on the same pass,
    /// tracks the farthest splitter. Distances from that splitter are filled in afterwards, once
    /// its final position is known.
    /// </summary>
    private HrdTestResult? TestResultFromOlmMeasurement(OlmMeasurement? measurement, MeasurementStatus status)
    {
        if (measurement is null)
        {
            return null;
        }

        var hrdTestResult = new HrdTestResult();

        var farthestSplitterPosition = 0d;

        // The same validator is used again below to look up each HRD's maximum-loss threshold.
        var thresholdsValidator = ThresholdsValidator.Create(measurement);
        measurement.FillCultureDependentData(thresholdsValidator);

        // The measurement counts as AdHoc when its type contains "AdHoc" in any letter case.
        var isAdHoc = measurement.MeasurementType.Contains("AdHoc", StringComparison.InvariantCultureIgnoreCase);

        hrdTestResult.HrdPersistenceType = isAdHoc ? HrdPersistenceType.AdHoc : HrdPersistenceType.Persistence;

        // Splitter tracking runs before the HRD filter, so splitters count even on elements that
        // are then skipped.
        foreach (var linkElement in measurement.LinkElements)
        {
            if (linkElement.SubLinkElements.Count > 0)
            {
                // For group elements only the sub-elements are checked as splitters, one level
                // deep.
                FindSplitterFromGroup(linkElement, ref farthestSplitterPosition);
            }
            else if (linkElement.Type == LinkElementType.Splitter && linkElement.Position > farthestSplitterPosition)
            {
                farthestSplitterPosition = linkElement.Position;
            }

            if (linkElement.Hrd == null) continue;

            // Keeps Persistent HRDs in non-AdHoc measurements and Volatile HRDs in AdHoc ones. For
            // example, with AdHoc and Volatile both halves are false, so the element is kept. With
            // AdHoc and Persistent the second half is true, so it is skipped.
            if ((isAdHoc || linkElement.Hrd.Status != HrdStatus.Persistent) && (!isAdHoc || linkElement.Hrd.Status != HrdStatus.Volatile)) continue;

            // LossBudget stays NaN when the measurement has no thresholds or no matching threshold
            // exists.
            double maximumLoss = double.NaN;

            if (measurement.Thresholds != null)
            {
                // For a group, the first sub-element that carries an HRD is passed to the
                // threshold lookup, or null if none does.
                SubLinkElement subLinkElement = null;

                if (linkElement.SubLinkElements.Count > 0)
                {
                    var subLinkElements =
                        linkElement.SubLinkElements.Where(x => x.Hrd != null).ToList();

                    subLinkElement = subLinkElements.Any() == false ? null : subLinkElements.First();
                }

                var threshold = thresholdsValidator.GetHrdMaximumLossThreshold(linkElement, subLinkElement, linkElement.Hrd);

                if (threshold != null)
                {
                    maximumLoss = threshold.Fail;
                }
            }

            var measurementResult = new LinkElementModel
            {
                MeasurementStatus = status,
                Distance = linkElement.Hrd.Position,
                Wavelengths = { linkElement.Hrd.ReflectiveWavelength },
                Loss = linkElement.Hrd.Loss,
                LossAccuracy = linkElement.Hrd.LossAccuracy.ToString(),
                PortId = linkElement.Hrd.ID,
                LossBudget = maximumLoss,
                HrdInstallationType = isAdHoc ? HrdPersistenceType.AdHoc : HrdPersistenceType.Persistence
            };

            // A single HRD in conflict marks the whole result as having conflicts.
            if (linkElement.Hrd.InConflict)
            {
                hrdTestResult.HasConflicts = true;
            }

            hrdTestResult.HrdMeasurements.Add(measurementResult);
        }

        // This pass runs after the loop because a splitter may appear after an HRD. For example,
        // an HRD at 1200 with the farthest splitter at 1000 gives 200. With no splitter the value
        // equals Distance, and an HRD before the splitter gets a negative value.
        foreach (var hrdMeasurement in hrdTestResult.HrdMeasurements)
        {
            hrdMeasurement.DistanceFromSplitter = hrdMeasurement.Distance - farthestSplitterPosition;
        }

        return hrdTestResult;
    }

    private void FindSplitterFromGroup(LinkElement group, ref double farthestSplitterPosition)
    {
        foreach (var subLinkElement in group.SubLinkElements)
        {
            if (subLinkElement.Type == LinkElementType.Splitter && subLinkElement.Position > farthestSplitterPosition)
            {
                farthestSplitterPosition = subLinkElement.Position;
            }
        }
    }

    /// <summary>
    /// Looks for a "HasError" property in metadata in any letter case. Only a JSON boolean value
    /// counts, and if several names match, the last one wins. Missing or non-object metadata gives
    /// false.
    /// </summary>
    private bool HasErrorsInJsonMeasurement(JObject jsonOlmDataObject)
    {
        bool hasError = false;
        var metadata = jsonOlmDataObject["metadata"];
        if (metadata != null && metadata is JObject data)
        {
            foreach (var child in data.Children())
            {
                if (child is JProperty kvp && String.Equals(kvp.Name, "HasError", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (kvp.Value.Type == JTokenType.Boolean)
                    {
                        // A boolean JToken renders as "True" or "False", which Boolean.Parse
                        // accepts.
                        hasError = Boolean.Parse(kvp.Value.ToString());
                    }
                }
            }
        }

        return hasError;
    }

    /// <summary>
    /// A null location gives a default GeoCoordinate. Latitude and longitude are always copied, and
    /// altitude and speed whenever present.
    /// </summary>
    public GeoCoordinate ConvertLocationToGeoCoordinate(Microsoft.Maui.Devices.Sensors.Location? location)
    {
        if (location == null)
        {
            return new GeoCoordinate();
        }

        var geocordinate = new GeoCoordinate()
        {
            Latitude = location.Latitude,
            Longitude = location.Longitude
        };

        if (location.Altitude != null)
        {
            geocordinate.Altitude = location.Altitude.Value;
        }

        if (location.Accuracy != null)
        {
            // Accuracies and course are copied only when greater than 0. A course of exactly 0 is
            // therefore dropped.
            if (location.Accuracy.Value > 0)
            {
                geocordinate.HorizontalAccuracy = location.Accuracy.Value;
            }
        }

        if (location.VerticalAccuracy != null)
        {
            if (location.VerticalAccuracy.Value > 0)
            {

                geocordinate.VerticalAccuracy = location.VerticalAccuracy.Value;
            }
        }

        if (location.Course != null)
        {
            if (location.Course.Value > 0)
                geocordinate.Course = location.Course.Value;
        }

        if (location.Speed != null)
        {
            geocordinate.Speed = location.Speed.Value;
        }

        return geocordinate;
    }

    /// <summary>
    /// The verdict here comes from brief.Measurement.GlobalDeviationVerdict rather than
    /// brief.GlobalVerdict. The fault status comes from metadata and falls back to the enum's zero
    /// value.
    /// </summary>
    public FastMonitoringTestResult? FastMonitoringTestResultSummaryFromJson(string jsonData)
    {
        var jsonObject = JObject.Parse(jsonData);

        Enum.TryParse(jsonObject["brief"]?["Measurement"]?["GlobalDeviationVerdict"]?.ToString(), out MeasurementStatus globalVerdict);
        Enum.TryParse(jsonObject["metadata"]?["FaultStatus"]?.ToString(), out FaultStatus faultStatus);

        var faultMonitoringTestResult = new FastMonitoringTestResult()
        {
            GlobalDeviationVerdict = globalVerdict
        };
        faultMonitoringTestResult.TestTime = jsonObject["metadata"]?["TestTime"]?.Value<DateTime>();
        faultMonitoringTestResult.TestCategory = jsonObject["metadata"]?["TestCategory"]?.ToString();
        faultMonitoringTestResult.TestType = jsonObject["metadata"]?["TestType"]?.ToString();
        // HasFault is null when absent, and Value<bool>() throws if the value cannot convert to
        // bool.
        faultMonitoringTestResult.HasFault = jsonObject["metadata"]?["HasFault"]?.Value<bool>();
        faultMonitoringTestResult.FaultStatus = faultStatus;

        return faultMonitoringTestResult;
    }

    /// <summary>
    /// The value is parsed with the invariant culture after the symbol is removed. The text keeps
    /// the symbol and one decimal, formatted with the current culture. Null or unparsable input
    /// gives 0 and "0.0".
    /// </summary>
    private void ParseDoubleValue(string stringToParse, string specialCharacters, out double value, out string formattedValue)
    {
        string modifiedValue;
        var symbol = GetSpecialCharacter(stringToParse, ref specialCharacters, out modifiedValue);
        double.TryParse(modifiedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var doubleValue);
        value = doubleValue;

        if (symbol.Length > 0)
        {
            formattedValue = symbol + doubleValue.ToString("0.0");
        }
        else
        {
            formattedValue = doubleValue.ToString("0.0");
        }
    }

    /// <summary>
    /// Works like ParseDoubleValue but yields an int. A decimal input like "1550.5" fails to parse
    /// and gives 0. The formatted text still carries ".0".
    /// </summary>
    private void ParseIntValue(string stringToParse, string specialCharacters, out int value, out string formattedValue)
    {
        string modifiedValue;
        var symbol = GetSpecialCharacter(stringToParse, ref specialCharacters, out modifiedValue);
        int.TryParse(modifiedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var intValue);
        value = intValue;

        if (symbol.Length > 0)
        {
            formattedValue = symbol + intValue.ToString("0.0");
        }
        else
        {
            formattedValue = intValue.ToString("0.0");
        }
    }
}
