// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): the fiber under test on the module's
// port. MODULE5700_FIBER gives its length in meters and its PMD in picoseconds ("25000,0.5", the default): a
// single-mode fiber (the OTDR model's fiber B) with a cleaved end, the chromatic dispersion of a three term Sellmeier
// fiber (zero at 1312 nm, slope 0.088 ps/(nm²·km)) and the birefringence of randomly coupled sections, whose round
// trip shows the PMD over the band the module scans.
using System;
using System.Globalization;
using System.Numerics;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Module5700Server
{
    internal sealed class Fiber
    {
        internal const double ZeroDispersionWavelength = 1312e-9;
        /// <summary>Dispersion slope at the zero dispersion wavelength, in s/m³ (0.088 ps/(nm²·km)).</summary>
        internal const double ZeroDispersionSlope = 88;
        /// <summary>Reflectance of the cleaved end (linear).</summary>
        internal const double EndReflectance = 0.035;
        private const int NumberOfSections = 40;
        /// <summary>The band whose round trip shows the PMD: the wavelengths 096's default setup scans (1475 to 1650 nm).</summary>
        private const double PmdBandStart = 299792458.0 / 1.65e-6, PmdBandStop = 299792458.0 / 1.475e-6;

        private readonly PhysicalFiberCharacteristics characteristics = new PhysicalFiberCharacteristics(1.55e-6, FiberCode.FiberB);
        private readonly Complex[][,] couplings = new Complex[NumberOfSections][,];
        private double sectionDelay;

        public Fiber()
        {
            Length = 25000;
            Pmd = 0.5e-12;
            string setting = Environment.GetEnvironmentVariable("MODULE5700_FIBER");
            if (!string.IsNullOrEmpty(setting))
            {
                string[] values = setting.Split(',');
                Length = double.Parse(values[0], CultureInfo.InvariantCulture);
                if (values.Length > 1)
                {
                    Pmd = double.Parse(values[1], CultureInfo.InvariantCulture) * 1e-12;
                }
            }
            // The mean differential group delay of N randomly coupled sections of delay d is sqrt(8N / 3π)·d.
            sectionDelay = Pmd / Math.Sqrt(8.0 * NumberOfSections / (3 * Math.PI));
            // The fiber is one: its couplings are drawn once, from a fixed seed.
            Random random = new Random(5700);
            for (int section = 0; section < NumberOfSections; ++section)
            {
                couplings[section] = RandomUnitary(random);
            }
            // One drawing strays from the mean of fibers (this one's round trip shows 25 % less): the delay is scaled
            // until its round trip shows the PMD.
            for (int pass = 0; pass < 3 && Pmd > 0; ++pass)
            {
                sectionDelay *= Pmd / RoundTripPmd();
            }
        }

        /// <summary>Length, in meters.</summary>
        public double Length { get; private set; }

        /// <summary>Mean differential group delay of the fiber, one way, in seconds.</summary>
        public double Pmd { get; private set; }

        public PhysicalFiberCharacteristics Characteristics
        {
            get { return characteristics; }
        }

        /// <summary>Round trip time of flight from the output connector to the distance (m) at 1550 nm.</summary>
        public double TimeOfFlight(double distance)
        {
            return characteristics.ConvertDistanceToTimeOfFlight(distance);
        }

        /// <summary>
        /// Round trip time of flight of the end reflection at the wavelength: the fiber's group delay relative to
        /// 1550 nm, L·S0/8·(λ² + λ0⁴/λ²) one way, added to its time at 1550 nm.
        /// </summary>
        public double EndTimeOfFlight(double wavelength)
        {
            return TimeOfFlight(Length) + 2 * Length * (RelativeGroupDelay(wavelength) - RelativeGroupDelay(1.55e-6));
        }

        private static double RelativeGroupDelay(double wavelength)
        {
            double zero4 = Math.Pow(ZeroDispersionWavelength, 4);
            return ZeroDispersionSlope / 8 * (wavelength * wavelength + zero4 / (wavelength * wavelength));
        }

        /// <summary>Attenuation of the round trip to the distance at the wavelength (linear).</summary>
        public double RoundTripTransmission(double wavelength, double distance)
        {
            double attenuation = new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberB).TypicalFiberAttenuation;
            return Math.Pow(10, -2 * attenuation * distance / 10);
        }

        /// <summary>
        /// The field returned by the end for the field sent in at the optical frequency: the sections' Jones
        /// matrices there and back (backward through a reciprocal fiber, the transpose).
        /// </summary>
        public Complex[] RoundTrip(double frequency, Complex[] input)
        {
            Complex[,] roundTrip = RoundTripMatrix(frequency);
            return new Complex[]
            {
                roundTrip[0, 0] * input[0] + roundTrip[0, 1] * input[1],
                roundTrip[1, 0] * input[0] + roundTrip[1, 1] * input[1]
            };
        }

        private Complex[,] RoundTripMatrix(double frequency)
        {
            double phase = 2 * Math.PI * frequency * sectionDelay / 2;
            Complex fast = Complex.FromPolarCoordinates(1, phase), slow = Complex.FromPolarCoordinates(1, -phase);
            Complex[,] forward = { { 1, 0 }, { 0, 1 } };
            foreach (Complex[,] coupling in couplings)
            {
                Complex[,] section = { { fast * coupling[0, 0], fast * coupling[0, 1] }, { slow * coupling[1, 0], slow * coupling[1, 1] } };
                forward = Multiply(section, forward);
            }
            Complex[,] transpose = { { forward[0, 0], forward[1, 0] }, { forward[0, 1], forward[1, 1] } };
            return Multiply(transpose, forward);
        }

        /// <summary>
        /// The PMD the round trip shows over the band: the root mean square of its DGD (the phase between the eigenvalues
        /// of M(f + df)·M(f)⁻¹, over 2π·df) over √π. Over fibers, the round trip's DGD is twice the part of the one way
        /// PMD vector across the axis the transpose mirrors, whose mean square is π times the square of the mean DGD.
        /// </summary>
        private double RoundTripPmd()
        {
            const int Count = 2000;
            const double Step = 1e9;
            double sum = 0;
            for (int index = 0; index < Count; ++index)
            {
                double frequency = PmdBandStart + (PmdBandStop - PmdBandStart) * index / (Count - 1);
                Complex[,] m = RoundTripMatrix(frequency), next = RoundTripMatrix(frequency + Step);
                // M is unitary: its inverse is its conjugate transpose.
                Complex[,] inverse = { { Complex.Conjugate(m[0, 0]), Complex.Conjugate(m[1, 0]) }, { Complex.Conjugate(m[0, 1]), Complex.Conjugate(m[1, 1]) } };
                Complex[,] n = Multiply(next, inverse);
                Complex half = (n[0, 0] + n[1, 1]) / 2, root = Complex.Sqrt(half * half - (n[0, 0] * n[1, 1] - n[0, 1] * n[1, 0]));
                double delay = ((half + root) / (half - root)).Phase / (2 * Math.PI * Step);
                sum += delay * delay;
            }
            return Math.Sqrt(sum / Count / Math.PI);
        }

        /// <summary>A state of polarization drawn evenly over the Poincaré sphere.</summary>
        public static Complex[] RandomPolarization(Random random)
        {
            double theta = Math.Acos(2 * random.NextDouble() - 1), phi = 2 * Math.PI * random.NextDouble();
            return new Complex[] { Math.Cos(theta / 2), Complex.FromPolarCoordinates(Math.Sin(theta / 2), phi) };
        }

        private static Complex[,] RandomUnitary(Random random)
        {
            Complex[] column = RandomPolarization(random);
            double phase = 2 * Math.PI * random.NextDouble();
            Complex rotation = Complex.FromPolarCoordinates(1, phase);
            return new Complex[,]
            {
                { column[0], -Complex.Conjugate(column[1]) * rotation },
                { column[1], Complex.Conjugate(column[0]) * rotation }
            };
        }

        private static Complex[,] Multiply(Complex[,] a, Complex[,] b)
        {
            return new Complex[,]
            {
                { a[0, 0] * b[0, 0] + a[0, 1] * b[1, 0], a[0, 0] * b[0, 1] + a[0, 1] * b[1, 1] },
                { a[1, 0] * b[0, 0] + a[1, 1] * b[1, 0], a[1, 0] * b[0, 1] + a[1, 1] * b[1, 1] }
            };
        }
    }
}
