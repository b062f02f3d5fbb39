using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// The PON standard of a power meter measure read from its Kernos base type: the PON standard an OTDR power value
    /// (PmMeasureData) holds, None for any other measure. The PPM/OPM plug-in (154) reads it on the measures of its iOLM
    /// power results, typed as the base PMMeasureData.
    /// </summary>
    public static class PMMeasureDataPonStandard
    {
        extension(PMMeasureData measureData)
        {
            /// <summary>The PON standard of the measure; None when it is not an OTDR power value.</summary>
            public Ralsanex.Otdr.PowerValue.PonStandard PonStandard
            {
                get
                {
                    var powerValue = measureData as PmMeasureData;
                    return powerValue == null ? Ralsanex.Otdr.PowerValue.PonStandard.None : powerValue.PonStandard;
                }
            }
        }
    }
}
