using System;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// The physical characteristics of a fiber section of an OTDR trace from StartPosition on: index
    /// of refraction, backscatter coefficient (Rbs, dB), helix factor (%) and attenuation (dB/m). The
    /// defaults come from the tables of the module's fibers (B single mode, C and D multimode) at
    /// the given wavelength. InvariantFiber is the read-only fiber that distances are converted with
    /// when no measured fiber applies.
    /// </summary>
    [Serializable]
    public partial class PhysicalFiberCharacteristics : ICloneable
    {
        /// <summary>Speed of light in vacuum, in m/s.</summary>
        public const double LightSpeedInVaccum = 299792458.0;

        [NonSerialized]
        private bool readOnly;
        private double startPosition;
        private double ior;
        private double rbs;
        private double helixFactor;
        private double typicalFiberAttenuation;
        private double minimumFiberAttenuation;
        private double maximumFiberAttenuation;
        private FiberCode fiberCode;
        private FiberTypes fiberTypes;

        // Rows of (wavelength in m, value): index of refraction, Rbs (dB) and attenuations (dB/m).
        private static readonly double[,] iorFiberB = { { 1.25e-6, 1.467751 }, { 1.31e-6, 1.4677 }, { 1.383e-6, 1.467763 }, { 1.41e-6, 1.467816 }, { 1.49e-6, 1.468063 }, { 1.55e-6, 1.468325 }, { 1.625e-6, 1.468734 }, { 1.65e-6, 1.46889 } };
        private static readonly double[,] rbsFiberB = { { 1.25e-6, -78.802 }, { 1.31e-6, -79.445 }, { 1.383e-6, -80.205 }, { 1.41e-6, -80.480 }, { 1.49e-6, -81.280 }, { 1.55e-6, -81.866 }, { 1.625e-6, -82.585 }, { 1.65e-6, -82.821 } };
        private static readonly double[,] minAttenuationFiberB = { { 1.25e-6, 0.0003 }, { 1.31e-6, 0.00025 }, { 1.37e-6, 0.0002 }, { 1.383e-6, 0.0002 }, { 1.41e-6, 0.00015 }, { 1.49e-6, 0.00010 }, { 1.55e-6, 0.00010 }, { 1.625e-6, 0.00010 }, { 1.65e-6, 0.00015 } };
        private static readonly double[,] maxAttenuationFiberB = { { 1.25e-6, 0.001 }, { 1.31e-6, 0.0007 }, { 1.37e-6, 0.001 }, { 1.383e-6, 0.010 }, { 1.41e-6, 0.005 }, { 1.49e-6, 0.00055 }, { 1.55e-6, 0.0005 }, { 1.625e-6, 0.0009 }, { 1.65e-6, 0.0011 } };
        private static readonly double[,] typicalAttenuationFiberB = { { 1.25e-6, 0.0004 }, { 1.31e-6, 0.00035 }, { 1.37e-6, 0.0004 }, { 1.383e-6, 0.0007 }, { 1.41e-6, 0.00045 }, { 1.49e-6, 0.00025 }, { 1.55e-6, 0.0002 }, { 1.625e-6, 0.0002 }, { 1.65e-6, 0.00025 } };
        private static readonly double[,] iorFiberC = { { 850e-9, 1.482 }, { 1.3e-6, 1.477 } };
        private static readonly double[,] rbsFiberC = { { 850e-9, -66.3 }, { 1.3e-6, -73.7 } };
        private static readonly double[,] minAttenuationFiberC = { { 850e-9, 0.0015 }, { 1.3e-6, 0.00025 } };
        private static readonly double[,] maxAttenuationFiberC = { { 850e-9, 0.004 }, { 1.3e-6, 0.0012 } };
        private static readonly double[,] typicalAttenuationFiberC = { { 850e-9, 0.0024 }, { 1.3e-6, 0.0007 } };
        private static readonly double[,] iorFiberD = { { 850e-9, 1.496 }, { 1.3e-6, 1.491 } };
        private static readonly double[,] rbsFiberD = { { 850e-9, -63.1 }, { 1.3e-6, -70.3 } };
        private static readonly double[,] minAttenuationFiberD = { { 850e-9, 0.0015 }, { 1.3e-6, 0.00025 } };
        private static readonly double[,] maxAttenuationFiberD = { { 850e-9, 0.0045 }, { 1.3e-6, 0.0012 } };
        private static readonly double[,] typicalAttenuationFiberD = { { 850e-9, 0.0027 }, { 1.3e-6, 0.0007 } };

        private static readonly PhysicalFiberCharacteristics invariantFiber = new PhysicalFiberCharacteristics(1.55e-6, FiberCode.FiberB) { readOnly = true };

        public PhysicalFiberCharacteristics()
            : this(1.55e-6, FiberCode.FiberB)
        {
        }

        public PhysicalFiberCharacteristics([Unit(Unit.m)] double wavelength, FiberCode fiberCode)
        {
            this.fiberCode = fiberCode;
            this.fiberTypes = fiberCode.ToFiberTypes();
            double[,] iors, rbss, minimums, maximums, typicals;
            switch (fiberCode)
            {
                case FiberCode.FiberC:
                    iors = iorFiberC; rbss = rbsFiberC; minimums = minAttenuationFiberC; maximums = maxAttenuationFiberC; typicals = typicalAttenuationFiberC;
                    break;
                case FiberCode.FiberD:
                    iors = iorFiberD; rbss = rbsFiberD; minimums = minAttenuationFiberD; maximums = maxAttenuationFiberD; typicals = typicalAttenuationFiberD;
                    break;
                default:
                    iors = iorFiberB; rbss = rbsFiberB; minimums = minAttenuationFiberB; maximums = maxAttenuationFiberB; typicals = typicalAttenuationFiberB;
                    break;
            }
            this.ior = Interpolate(iors, wavelength);
            this.rbs = Interpolate(rbss, wavelength);
            this.minimumFiberAttenuation = Interpolate(minimums, wavelength);
            this.maximumFiberAttenuation = Interpolate(maximums, wavelength);
            this.typicalFiberAttenuation = Interpolate(typicals, wavelength);
        }

        // Linear interpolation between the rows around the wavelength, clamped to the first and last rows.
        private static double Interpolate(double[,] values, double wavelength)
        {
            int length = values.GetLength(0);
            if (wavelength <= values[0, 0])
            {
                return values[0, 1];
            }
            for (int i = 1; i < length; i++)
            {
                if (wavelength <= values[i, 0])
                {
                    double ratio = (wavelength - values[i - 1, 0]) / (values[i, 0] - values[i - 1, 0]);
                    return values[i - 1, 1] + ratio * (values[i, 1] - values[i - 1, 1]);
                }
            }
            return values[length - 1, 1];
        }

        /// <summary>The read-only fiber (fiber B at 1550 nm) that offsets and positions are converted with when no measured fiber applies.</summary>
        public static PhysicalFiberCharacteristics InvariantFiber
        {
            get { return invariantFiber; }
        }

        [Unit(Unit.m)]
        public double StartPosition
        {
            get { return this.startPosition; }
            set { this.CheckWritable(); this.startPosition = value; }
        }

        public double Ior
        {
            get { return this.ior; }
            set { this.CheckWritable(); this.ior = value; }
        }

        /// <summary>Backscatter coefficient, in dB (for 1 ns).</summary>
        public double Rbs
        {
            get { return this.rbs; }
            set { this.CheckWritable(); this.rbs = value; }
        }

        /// <summary>The backscatter coefficient as a power ratio.</summary>
        [XmlIgnore]
        public double RbsLinear
        {
            get { return Math.Pow(10.0, this.rbs / 10.0); }
        }

        /// <summary>Helix factor, in percent.</summary>
        public double HelixFactor
        {
            get { return this.helixFactor; }
            set { this.CheckWritable(); this.helixFactor = value; }
        }

        public FiberCode FiberCode
        {
            get { return this.fiberCode; }
            set { this.CheckWritable(); this.fiberCode = value; }
        }

        public FiberTypes FiberTypes
        {
            get { return this.fiberTypes; }
            set { this.CheckWritable(); this.fiberTypes = value; }
        }

        /// <summary>Whether the fiber is a multimode one.</summary>
        [XmlIgnore]
        public bool IsMultiMode
        {
            get { return this.fiberTypes.IsMultiMode() || this.fiberCode == FiberCode.FiberC || this.fiberCode == FiberCode.FiberD; }
        }

        /// <summary>Attenuations in dB/m, read and written together (ChangeFiberAttenuation checks them).</summary>
        public double[] FiberAttenuation
        {
            get { return new[] { this.minimumFiberAttenuation, this.maximumFiberAttenuation, this.typicalFiberAttenuation }; }
            set { this.ChangeFiberAttenuation(value[0], value[1], value[2]); }
        }

        [XmlIgnore]
        public double TypicalFiberAttenuation
        {
            get { return this.typicalFiberAttenuation; }
        }

        [XmlIgnore]
        public double MinimumFiberAttenuation
        {
            get { return this.minimumFiberAttenuation; }
        }

        [XmlIgnore]
        public double MaximumFiberAttenuation
        {
            get { return this.maximumFiberAttenuation; }
        }

        public void ChangeFiberAttenuation(double minimum, double maximum, double typical)
        {
            if (minimum > maximum)
                throw new ArgumentException("Minimum is higher than maximum.", "minimum");
            if (typical < minimum)
                throw new ArgumentException("Typical is lower than minimum.", "typical");
            if (typical > maximum)
                throw new ArgumentException("Typical is higher than maximum.", "typical");
            this.CheckWritable();
            this.minimumFiberAttenuation = minimum;
            this.maximumFiberAttenuation = maximum;
            this.typicalFiberAttenuation = typical;
        }

        /// <summary>Round trip time of flight (s) of the distance (m): light goes there and back at c / ior, slowed by the helix factor.</summary>
        [return: Unit(Unit.s)]
        public double ConvertDistanceToTimeOfFlight([Unit(Unit.m)] double distance)
        {
            return distance / (LightSpeedInVaccum * (100.0 - this.helixFactor) / (200.0 * this.ior));
        }

        [return: Unit(Unit.m)]
        public double ConvertTimeOfFlightToDistance([Unit(Unit.s)] double timeOfFlight)
        {
            return timeOfFlight * LightSpeedInVaccum * (100.0 - this.helixFactor) / (200.0 * this.ior);
        }

        private void CheckWritable()
        {
            if (this.readOnly)
                throw new InvalidOperationException();
        }

        /// <summary>A writable copy, even of the read-only invariant fiber.</summary>
        public virtual object Clone()
        {
            PhysicalFiberCharacteristics clone = (PhysicalFiberCharacteristics)this.MemberwiseClone();
            clone.readOnly = false;
            return clone;
        }
    
        /// <summary>The limits of the index of refraction and helix factor (%) the user may set.</summary>
        public const double MinimumIor = 1.3;
        public const double MaximumIor = 1.7;
        public const double MinimumHelixFactor = 0.0;
        public const double MaximumHelixFactor = 10.0;

        /// <summary>The lowest backscatter coefficient (dB) the user may set at the wavelength (m): 10 dB under the fiber's default.</summary>
        public double GetMinimumRbs([Unit(Unit.m)] double wavelength)
        {
            return new PhysicalFiberCharacteristics(wavelength, this.fiberCode).Rbs - 10.0;
        }

        /// <summary>The highest backscatter coefficient (dB) the user may set at the wavelength (m): 10 dB over the fiber's default.</summary>
        public double GetMaximumRbs([Unit(Unit.m)] double wavelength)
        {
            return new PhysicalFiberCharacteristics(wavelength, this.fiberCode).Rbs + 10.0;
        }

        /// <summary>The length (m) a round trip time of flight (s) covers in a fiber of that index and helix factor (%).</summary>
        [return: Unit(Unit.m)]
        public static double FindLengthByIor(double ior, [Unit(Unit.s)] double timeOfFlight, double helixFactor)
        {
            return timeOfFlight * LightSpeedInVaccum * (100.0 - helixFactor) / (200.0 * ior);
        }

        /// <summary>The index of refraction of a fiber whose length (m) a round trip time of flight (s) covers, at that helix factor (%).</summary>
        public static double FindIorByLength([Unit(Unit.m)] double length, [Unit(Unit.s)] double timeOfFlight, double helixFactor)
        {
            return timeOfFlight * LightSpeedInVaccum * (100.0 - helixFactor) / (200.0 * length);
        }
}
}
