/*
 * Holds one loss value together with the wavelength it was measured at, and exposes that
 * wavelength as an integer through the current OTDR formatter.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Otdr;
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public class Result
    {
        public DataEntity Loss { get; internal set; }
        public double OriginalWaveLength { get; }
        public int WaveLength => Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(OriginalWaveLength));

            /// <summary>
            /// The default constructor marks the wavelength as unset with double.MinValue and uses
            /// an empty loss.
            /// </summary>
            public Result() : this(double.MinValue, new DataEntity())
        { }

        public Result(double waveLength, DataEntity loss)
        {
            OriginalWaveLength = waveLength;
            Loss = loss;
        }
    }
}
