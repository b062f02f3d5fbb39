/*
 * Returns a new, empty list of validator results for any wavelength template and OLM measurement,
 * null included.
 */
using Ralsanex.Compliance.Common;
using Ralsanex.Olm;
using System.Collections.Generic;

namespace Ralsanex.Compliance.OLM
{
    class OlmWavelengthValidator
    {
        internal static List<ValidatorResults> Validate(WavelengthsTemplate wavelengthsTemplate, OlmMeasurement olmMeasurement)
        {
            return new List<ValidatorResults>();
        }
    }
}
