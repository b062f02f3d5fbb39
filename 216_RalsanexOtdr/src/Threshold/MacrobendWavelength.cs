using System;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// One of the two wavelengths (m) of a macrobend threshold.
    /// </summary>
    [Serializable]
    public class MacrobendWavelength
    {
        public double Wavelength { get; set; }
    }
}
