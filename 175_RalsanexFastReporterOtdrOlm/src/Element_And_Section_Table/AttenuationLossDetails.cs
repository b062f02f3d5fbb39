/*
 * Holds one wavelength's attenuation and loss as display strings, plus a pass/fail verdict for the
 * attenuation.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    public sealed class AttenuationLossDetails
    {
        public string Attenuation { get; set; }
        public string Loss { get; set; }
        public Verdict AttenuationPassFailStatus { get; set; }
    }
}
