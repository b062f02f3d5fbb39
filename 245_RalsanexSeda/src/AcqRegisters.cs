/*
 * Holds acquisition register values and derives from them the raw sample count and the time step
 * between samples. NumberOfRawSamples and DeltaT both read NbPhases and AddedSamplesDecimation, so
 * set those before calling either. Clone copies every field, and all of them are value types.
 */
using System;

namespace Ralsanex.Seda
{
    public class AcqRegisters : ICloneable
    {
        public ushort dPAQ;
        public ushort dEPP;
        public ushort EPPd;
        public ushort EPP;
        public uint EI;
        public uint dEP;
        public int EP;
        public uint EPd;

        public bool AdcDitherEnabled;

        public byte NbPhases = 1;
        public byte AddedSamplesDecimation = 1;

        public int NbAverages = 1;

        public AcqRegisters()
        {
        }

        /// <summary>
        /// Sets the sample count, phases, decimation and averages, and gives dEPP a starting value
        /// of 16; every other register keeps its default.
        /// </summary>
        public AcqRegisters(int _nbSamples, byte _nbPhases, byte _AddedSamplesDecimation, int _nbAverages)
        {
            this.EP = _nbSamples;
            this.NbPhases = _nbPhases;
            this.AddedSamplesDecimation = _AddedSamplesDecimation;
            this.NbAverages = _nbAverages;

            this.dEPP = 16;
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public int NumberOfRawSamples()
        {
            // ushort plus int gives int, and int plus uint widens to long, so the sum cannot
            // overflow here.
            long NbSamples = EPP + EP + EI;
            NbSamples *= NbPhases;
            // A decimation of zero skips the division and leaves the count undecimated. Example:
            // EPP 16, EP 1000, EI 0, two phases and decimation 4 give 1016 * 2 / 4 = 508.
            if (AddedSamplesDecimation > 0)
                NbSamples /= AddedSamplesDecimation;

            return (int)NbSamples;
        }

        public double DeltaT()
        {
            // Example: 25 ns native step, decimation 4 and two phases give 50 ns.
            return 2.5e-8 * AddedSamplesDecimation / NbPhases;
        }

        public double NativeSampling()
        {
            return 2.5e-8;
        }
    }
}
