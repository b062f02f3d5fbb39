using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Compliance.OTDR
{
    internal class OtdrComplianceUtilities
    {
        /// <summary>
        /// Retrieves the wavelength value from the parameter string.
        /// </summary>
        /// <param name="parameter">The parameter string containing the wavelength value.</param>
        /// <returns>The wavelength as a string, if found; otherwise, returns an empty string.</returns>
        internal static string GetWavelength(string parameter)
        {
            // When " (" is absent IndexOf returns -1, so startIndex becomes 1 rather than
            // negative; the length check is what rejects such input.
            int startIndex = parameter.IndexOf(" (") + 2;
            // Example: "Dynamic Span Loss (1550 nm)" gives a start after "(" and a length of 4,
            // which yields "1550".
            int lenght = (parameter.IndexOf(" nm)") - startIndex);
            if (startIndex > -1 && lenght > 0)
            {
                return parameter.Substring(startIndex, lenght);
            }
            return string.Empty;
        }

        /// <summary>
        /// Retrieves the measure associated with the specified wavelength from the given OTDR data.
        /// </summary>
        /// <param name="fileData">The OTDR data.</param>
        /// <param name="wavelength">The wavelength to retrieve the measure for.</param>
        /// <returns>The measure associated with the specified wavelength, or null if not found.</returns>
        internal static Measure GetWavelengthSpecificTrace(OtdrData fileData, string wavelength)
        {
            Measure measure = null;
            double wavelengthInNano;

            // Text that does not parse gives null, just like a wavelength that is not found.
            if (Double.TryParse(wavelength, out wavelengthInNano))
            {
                // Bidirectional traces are searched only when the file has no single pulse traces.
                if (fileData.SinglePulseTraces.Count > 0)
                {
                    // The trace stores its wavelength in metres, so the nm value is scaled by 1e-9
                    // before the lookup.
                    SinglePulseTrace singlePulseTrace = fileData.SinglePulseTraces.FindByWavelength(wavelengthInNano * System.Math.Pow(10, -9));
                    if (singlePulseTrace != null)
                    {
                        measure = singlePulseTrace;
                    }
                    else
                    {
                        foreach (SinglePulseTrace trace in fileData.SinglePulseTraces)
                        {
                            // Fallback for when the exact lookup misses: the trace wavelength is
                            // floored to whole nm, so 1550.7 nm matches "1550" but a fractional
                            // request such as "1550.5" never matches here.
                            if (System.Math.Floor(trace.Wavelength * System.Math.Pow(10, 9)) == wavelengthInNano)
                            {
                                measure = trace;
                                break;
                            }
                        }
                    }
                }
                else if (fileData.BidirectionalTraces.Count > 0)
                {
                    BidirectionalTrace bidirectionalTrace = fileData.BidirectionalTraces.FindByWavelength(wavelengthInNano * System.Math.Pow(10, -9));
                    if (bidirectionalTrace != null)
                    {
                        measure = bidirectionalTrace;
                    }
                    else
                    {
                        foreach (BidirectionalTrace trace in fileData.BidirectionalTraces)
                        {
                            if (System.Math.Floor(trace.Wavelength * System.Math.Pow(10, 9)) == wavelengthInNano)
                            {
                                measure = trace;
                                break;
                            }
                        }
                    }
                }
            }
            return measure;
        }
    }
}
