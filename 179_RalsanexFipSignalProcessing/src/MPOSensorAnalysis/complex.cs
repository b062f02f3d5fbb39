/*
 * Three small complex-number value types with float, int and long components. amplitude gives the
 * magnitude, and angle gives the Atan2 result in radians.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    struct complex
    {
        public complex(float real, float imag)
        {
            this.real = real;
            this.imag = imag;
        }

        public float real;

        public float imag;

        public float amplitude
        {
            get { return ((float)Math.Sqrt((double)(real * real + imag * imag))); }
        }
    }

    struct fixedComplex
    {
        public fixedComplex(int real, int imag)
        {
            this.real = real;
            this.imag = imag;
        }

        public int real;

        public int imag;

        public int amplitude()
        {
            // Components are widened to long before squaring, because a component of 50000 squared
            // is 2,500,000,000, which exceeds int.
            return ((int)Math.Sqrt((double)((long)real * (long)real + (long)imag * (long)imag)));
        }

        public float angle()
        {
            return ((float)Math.Atan2((double)imag, (double)real));
        }
    }

    struct fixed64Complex
    {
        public fixed64Complex(long real, long imag)
        {
            this.real = real;
            this.imag = imag;
        }

        public long real;

        public long imag;

        public int amplitude()
        {
            // Here the squares are taken in double so large components do not overflow.
            return ((int)Math.Sqrt((double)real * (double)real + (double)imag * (double)imag));
        }

        public float angle()
        {
            return ((float)Math.Atan2((double)imag, (double)real));
        }
    }
}
