// The conversion of an OLM measurement to its CIDM (optical data exchange) form, which the OLM node analysis (208) asks
// for and no file declares: written from that caller, it carries the measurement's elements (position in meters, type,
// status, splitter ratio, custom name and comment) into an iOlmMeasurement, the measurement of the OpticalMeasurement
// the OLM and OFM plug-ins (157, 167, 171) save as JSON; with the link's results (length, each wavelength's loss and
// ORL) and the verdicts the OFM table (171) gives them, the global one and each element's, from the same validators.
using System.Globalization;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Cidm
{
    public static class Converter
    {
        public static OpticalMeasurement ToOpticalMeasurement(OlmMeasurement measurement)
        {
            iOlmMeasurement result = new iOlmMeasurement();
            OpticalMeasurement opticalMeasurement = new OpticalMeasurement { Measurement = result };
            if (measurement == null || measurement.LinkElements == null)
            {
                return opticalMeasurement;
            }
            ThresholdsValidator validator = ThresholdsValidator.Create(measurement);
            opticalMeasurement.GlobalVerdict = ToGlobalVerdict(measurement);
            opticalMeasurement.LinkResults = ToLinkResults(measurement, validator);
            // Groups are walked too, as the parent their sub-elements are validated with, but only their
            // sub-elements are carried.
            LinkElement parent = null;
            foreach (BaseLinkElement linkElement in measurement.LinkElements.GetLinkElementsEnumerator(true))
            {
                if (linkElement is LinkElement element)
                {
                    parent = element;
                    if (element.SubLinkElements.Count > 0)
                    {
                        continue;
                    }
                }
                result.Elements.Add(new iOlmElement
                {
                    Position = linkElement.Position.ToString("R", CultureInfo.InvariantCulture),
                    Type = linkElement.Type.ToString(),
                    Status = linkElement.Status.ToString(),
                    SplitterRatio = linkElement.SplitterRatio.ToString(CultureInfo.InvariantCulture),
                    CustomElementName = linkElement.CustomElementName,
                    Comment = linkElement.Comment,
                    // An ONT has no verdict in the OFM table.
                    ElementVerdict = linkElement.Type == LinkElementType.Ont ? Verdict.Unknown
                        : ToVerdict(linkElement is SubLinkElement subElement ? validator.ValidateSubLinkElement(parent, subElement) : validator.ValidateLinkElement(parent)),
                });
            }
            return opticalMeasurement;
        }

        /// <summary>
        /// The link's status as the OFM table reads it (171's OfmStatusCalculation.SetStatus): none in advisor mode or
        /// without a detailed status, Fail when one of its threshold sets fails, else Pass.
        /// </summary>
        private static Verdict ToGlobalVerdict(OlmMeasurement measurement)
        {
            if (measurement.AdvisorMode)
            {
                return Verdict.Unknown;
            }
            var detailedStatus = measurement.GetDetailedStatus();
            if (detailedStatus.Count == 0)
            {
                return Verdict.Unknown;
            }
            return detailedStatus.Values.Any(state => ToVerdict(state) == Verdict.Fail) ? Verdict.Fail : Verdict.Pass;
        }

        /// <summary>The link's length and each wavelength's loss and ORL, each with its validator's verdict, as the OFM table shows them.</summary>
        private static LinkResults ToLinkResults(OlmMeasurement measurement, ThresholdsValidator validator)
        {
            LinkResults linkResults = new LinkResults();
            if (!double.IsNaN(measurement.LinkLength))
            {
                linkResults.Length = OtdrFormatter.CurrentFormatter.FormatDistance(measurement.LinkLength);
                linkResults.LengthVerdict = ToVerdict(validator.ValidateLinkLength(measurement.LinkLength));
            }
            foreach (Ralsanex.Olm.LinkResult link in measurement.LinkResults)
            {
                ThresholdsValidator wavelengthValidator = new ThresholdsValidator(measurement.Thresholds, link.Wavelength, measurement);
                linkResults.Results.Add(new LinkResult
                {
                    Wavelength = new Otdr.Value.Wavelength(link.Wavelength).ToString("N", OtdrFormatter.CurrentFormatter.Wavelength),
                    Loss = OtdrFormatter.CurrentFormatter.FormatLoss(link.Loss),
                    LossVerdict = ToVerdict(wavelengthValidator.ValidateLinkLoss(link.Loss, link.UnderEstimatedLoss)),
                    Orl = OtdrFormatter.CurrentFormatter.FormatOrl(link.Orl),
                    OrlVerdict = ToVerdict(wavelengthValidator.ValidateLinkOrl(link.Orl)),
                });
            }
            return linkResults;
        }

        /// <summary>
        /// A validator's state as the OFM table reads it (171's GetVerdictFromMeasureState): Pass and a link length
        /// within its limits (ExceedThresholdWarning) pass, Fail and a value past its limit (ExceedThresholdFail) fail,
        /// any other state (no limit applies, an element with no fault found) has no verdict.
        /// </summary>
        private static Verdict ToVerdict(MeasureState state)
        {
            switch (state)
            {
                case MeasureState.Pass:
                case MeasureState.ExceedThresholdWarning:
                    return Verdict.Pass;
                case MeasureState.Fail:
                case MeasureState.ExceedThresholdFail:
                    return Verdict.Fail;
                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>The measure of an iOLM file's data (its first one), as the iOLM plug-in (167) saves it to JSON.</summary>
        public static OpticalMeasurement ToOpticalMeasurement(OlmData data)
        {
            return ToOpticalMeasurement(data != null && data.OlmMeasures.Count > 0 ? data.OlmMeasures[0] : null);
        }

        /// <summary>The same as JSON text, the brief the iOLM plug-in (167) uploads to the exchange service.</summary>
        public static string ToOpticalMeasurementJsonString(OlmData data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(ToOpticalMeasurement(data));
        }
    }
}
