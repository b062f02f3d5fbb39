/*
 * Converts raw 16-bit trace samples, held as dB times 512, into a linear power sum relative to a
 * reference level. One lazily created instance builds a 65536-entry table of 10^(sample/2560)
 * times 1024, so Orl only adds table entries over a sample range and then divides out the scale
 * and the reference power.
 */
using System;

namespace Ralsanex.Olm.SignalProcessing
{
    public class OrlFast
    {
        const int TableScaleFactor = 0;
        double[] vExpTable;        
        double convertdBOtdr;

        private static OrlFast orlFast;
        private int orlScaleFactor = 1024;

        private OrlFast() : this(512)
        {
        }

        /// <summary>
        /// The first read builds the instance with 512 units per dB, and later reads return that
        /// same object.
        /// </summary>
        public static OrlFast Instance
        {
            get
            {
                if (OrlFast.orlFast == null)
                {
                    OrlFast.orlFast = new OrlFast();
                }

                return OrlFast.orlFast;
            }
        }

        private OrlFast(double convertdBOtrdValue)
        {
            this.convertdBOtdr = convertdBOtrdValue;

            int tablesize = 65536;
            this.vExpTable = new double[tablesize];

            // Dividing by five times the units per dB makes each entry 10^(dB/5), the same form as
            // the reference term in Orl.
            var bspinTable = 5 * this.convertdBOtdr;
            for (int i = 0; i < this.vExpTable.Length; i++)
            {
                double v = i / bspinTable;
                // Scaling by orlScaleFactor keeps fractional powers in the table; with 512, i
                // = 2560 gives 10^1 * 1024 = 10240.
                this.vExpTable[i] = System.Math.Pow(10, v) * this.orlScaleFactor;
            }
        }

        internal double Orl(ushort[] data, int indexA, int indexB, double orlReference, double saturationLevel, double minimumSignalLevel, out bool saturated)
        {
            // A level in dB becomes sample units; for example, 10 dB times 512 gives 5120.
            ushort saturationThreshold = (ushort)(saturationLevel * convertdBOtdr);
            ushort minimumSignalThreshold = (ushort)(minimumSignalLevel * convertdBOtdr);

            saturated = false;
            double upperSum = 0;

            // The range includes indexA and excludes indexB, so an empty range returns zero.
            for (int i = indexA; i < indexB; i++)
            {
                int value = data[i];

                // A saturated sample is only flagged and is still summed if it is above the
                // minimum.
                if (value > saturationThreshold)
                {
                    saturated = true;
                }

                if (value > minimumSignalThreshold)
                {
                    // Predefined save value between 0 and 65535
                    value = Math.Max(0, value);
                    int rt = value;
                    upperSum += vExpTable[rt];                    
                }
            }

            // Removes the 1024 table scale.
            double sum = (double)upperSum / orlScaleFactor;

            double lowerSum = Math.Pow(10.0, orlReference / 5.0);
            return sum / lowerSum;
        }
    }
}
