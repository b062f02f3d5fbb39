/*
 * Plain settings for a dispersion spectral band: how many pulses to send, how long each pulse
 * lasts and the delay between pulses. It has no validation and no cloning.
 */
namespace Ralsanex.Seda
{
    public class CDSpectralBandSetup
    {
        #region Constructor

        public CDSpectralBandSetup()
        {
        }

        public CDSpectralBandSetup(double delayBetweenPulses, double durationOfPulses,
            int numberOfPulses)
        {
            DelayBetweenPulses = delayBetweenPulses;
            DurationOfPulses = durationOfPulses;
            NumberOfPulses = numberOfPulses;
        }
        #endregion

        #region Properties

        public double DelayBetweenPulses
        {
            get;
            set;
        }

        public double DurationOfPulses
        {
            get;
            set;
        }

        public int NumberOfPulses
        {
            get;
            set;
        }
        #endregion
       
    }
}
