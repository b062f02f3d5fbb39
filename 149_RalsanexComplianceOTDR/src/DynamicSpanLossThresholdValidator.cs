/*
 * Checks a trace's measured span loss against a threshold built from the template: the attenuation
 * for the wavelength, scaled by span length, plus splice, connector and splitter losses, each
 * times its count. Validate gets the threshold from CalculateDynamicSpanLossThreshold, reads the
 * loss from a single-pulse or bidirectional trace, and returns a result object only on failure.
 */
using System;
using System.IO;

using Ralsanex.Compliance.Common;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Class providing methods for validation of the Dynamic Span Loss template section of the OTDR compliance verification. 
    /// </summary>
    public class DynamicSpanLossThresholdValidator
    {
        /// <summary>
        /// Method used to validate the Dynamic Span Loss threshold parameter.
        /// </summary>
        public static ValidatorResults Validate(DynamicSpanLossThresholdTemplate template, Measure measure, string fileName, double wavelength)
        {
            ValidatorResults result = null;
            // OtdrComplianceUtilities.GetWavelength parses the wavelength back out of this " (…
            // nm)" form.
            string parameter = Properties.Resources.DynamicSpanLoss + " (" + wavelength.ToString() + " nm)";

            double templateValue = CalculateDynamicSpanLossThreshold(template, measure, wavelength);

            // For any other Measure type this stays NaN, and NaN never compares greater, so no
            // failure is reported.
            double actualValue = Double.NaN;
            if (measure is SinglePulseTrace)
            {
                actualValue = (measure as SinglePulseTrace).SpansLoss;
            }
            else if (measure is BidirectionalTrace)
            {
                actualValue = new BidirectionalTraceMeasurements(measure as BidirectionalTrace).SpanLoss;
            }
            // Rounded to three decimals like the threshold, so the comparison and the reported
            // text use the same precision.
            actualValue = System.Math.Round(actualValue, 3);

            // A failure is reported only when the measured loss exceeds the computed threshold;
            // equal values pass. Null means no failure.
            if (actualValue > templateValue)
            {
                result = new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = Properties.Resources.OTDR,
                    FailedTopic = Properties.Resources.Thresholds,
                    Parameter = parameter,
                    ExpectedValue = templateValue.ToString("F3") + " dB",
                    ActualValue = actualValue.ToString("F3") + " dB"
                };
            }
            return result;
        }

        private static double CalculateDynamicSpanLossThreshold(DynamicSpanLossThresholdTemplate template, Measure measure, double wavelength)
        {
            double spanLength = Double.NaN;
            if (measure is SinglePulseTrace)
            {
                spanLength = (measure as SinglePulseTrace).SpansLength;
            }
            else if (measure is BidirectionalTrace)
            {
                spanLength = new BidirectionalTraceMeasurements(measure as BidirectionalTrace).SpanLength;
            }
            // The span length is converted with these Kernos unit codes, then rounded to four
            // decimals before it is multiplied by the attenuation.
            spanLength = Ralsanex.Kernos.Convert.ToUnit(spanLength, 10000, 15003);
            spanLength = System.Math.Round(spanLength, 4);

            // The template must hold an entry for this exact wavelength key, or the dictionary
            // lookup throws. Example: 0.35 × 10 + 0.1 × 4 + 0.5 × 2 + 0 × 0 = 4.9.
            return System.Math.Round(template.LinkSectionAttenuation[wavelength] * spanLength + template.SpliceLoss * template.NoOfSplices + template.ConnectorLoss * template.NoOfConnectors + template.SplitterLoss * template.NoOfSplitters, 3);
        }
    }
}
