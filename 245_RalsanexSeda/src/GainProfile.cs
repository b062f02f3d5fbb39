/*
 * Describes one receiver gain setting: APD gain, activation code, analog gain, optical path, and
 * an optional inline VOA attenuation. ComputeTotalGain combines these values and also caches the
 * result in TotalGain, which is otherwise just a settable property.
 */
using System;

namespace Ralsanex.Seda
{
    public class GainProfile : ICloneable
    {
        #region Properties

        public double ApdGain { get; set; }

        public byte ActivationCode { get; set; }

        public double AnalogGain { get; set; }

        public int OpticalPathId { get; set; }

        public bool VoaInline { get; set; }

        public double VOAAttenuationdB { get; set; }

        public double TotalGain { get; set; }

        #endregion

        #region Methods

        public double ComputeTotalGain()
        {
            var voaLinearAttenuation = 1.0;

            // The attenuation in dB counts only when the VOA is inline; otherwise the divisor
            // stays 1.
            if (VoaInline)
                voaLinearAttenuation = Math.Pow(10, VOAAttenuationdB / 10);

            // Example: APD gain 10, analog gain 2 and a 3 dB VOA give 20 / 1.995, about 10.02.
            TotalGain = ApdGain*AnalogGain/voaLinearAttenuation;
            return TotalGain;
        }

        #endregion

        #region Constructor

        public GainProfile()
        {
        }

        /// <summary>
        /// The TZ code argument is stored as ActivationCode. TotalGain stays 0 until
        /// ComputeTotalGain runs.
        /// </summary>
        public GainProfile(double _ApdGain, byte _TZCode, double _AnalogGain, int _OpticalPathId,
            bool _VoaInline, double _VOAAttenuationdB)
        {
            ApdGain = _ApdGain;
            ActivationCode = _TZCode;
            AnalogGain = _AnalogGain;
            OpticalPathId = _OpticalPathId;
            VoaInline = _VoaInline;
            VOAAttenuationdB = _VOAAttenuationdB;
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
