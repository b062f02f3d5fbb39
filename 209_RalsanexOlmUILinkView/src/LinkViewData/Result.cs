/*
 * Holds one power-meter result: a wavelength and a loss entry whose Status feeds the link verdict.
 * OriginalWaveLength returns the raw value.
 */
using Ralsanex.Otdr;
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>Information class which holds the power meter measurement.</summary>
    public class Result
    {
        public Result()
               : this(Double.MinValue, new DataEntity())
        {          
        }
        
        public Result(Double waveLength, DataEntity loss)
        {
            this.waveLength = waveLength;
            this.loss = loss;
        }

        protected DataEntity loss;
        protected double waveLength;

        public DataEntity Loss
        {
            get { return loss; }
            internal set { loss = value; }
        }

        public double OriginalWaveLength
        {
            get { return waveLength; }
        }

        public int WaveLength
        {
            // Converts the shared formatter's wavelength text to an int, so that text must be a
            // whole number or Convert.ToInt32 throws.
            get { return Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(waveLength)); }
        }
    }
}
