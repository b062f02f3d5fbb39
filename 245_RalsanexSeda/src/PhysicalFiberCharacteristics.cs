/*
 * Describes a fiber's optical properties (index of refraction, Rbs, helix factor, attenuation
 * range) for a fiber code, and uses them to convert between distance and time of flight. The
 * wavelength constructors pick one of three static table sets by fiber code, load it on first use,
 * and interpolate every value at the requested wavelength. Instances can be made read-only: every
 * setter and ChangeFiberAttenuation then throw InvalidOperationException. Clone always returns a
 * writable copy, while ReadOnly returns a frozen one. A shared read-only InvariantFiber with fixed
 * G652d values is built once by the static constructor.
 */
using System;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Seda
{
	[Serializable]
	public class PhysicalFiberCharacteristics
		: ICloneable
	{
		#region Private Fields
        /// <summary>
        /// Not serialized, so a deserialized instance is always writable, even if it was read-only
        /// when saved.
        /// </summary>
        [NonSerialized]
		private bool readOnly;
		private double startPosition;
		private double ior;
		private double rbs;
		private double helixFactor;
        private double typicalFiberAttenuation;
        private double minimumFiberAttenuation;
        private double maximumFiberAttenuation;
        private Kernos.Optical.FiberCode fiberCode;
		/// <summary>
		/// Cache of RbsLinear, where NaN means not yet computed; the Rbs setter resets it to NaN.
		/// </summary>
		[NonSerialized]
		private double rbsLinear = double.NaN;

		/// <summary>
		/// Deserialization skips field initializers, so without this reset the non-serialized cache
		/// would read 0, and RbsLinear would return that as if it were cached.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			rbsLinear = double.NaN;
		}
		/// <summary>
		/// Streams written without this field still deserialize; the field is then left at its
		/// default value.
		/// </summary>
		[OptionalField]
		private FiberTypes fiberTypes;

		/// <summary>
		/// Each table row is {wavelength in m, value}, in ascending wavelength order as
		/// GetInterpolateValue requires. Tables stay null until their LazyLoad method runs.
		/// </summary>
		static double[,] iorFiberB;
		static double[,] rbsFiberB;
		static double[,] minAttenuationFiberB;
		static double[,] maxAttenuationFiberB;
		/// <summary>
		/// Volatile and assigned last in LazyLoadFiberB, so a thread that sees it non-null also
		/// sees the other four B tables; the constructor tests only this field. Two threads may
		/// both run the loader, each assigning arrays with the same contents.
		/// </summary>
		static volatile double[,] typicalAttenuationFiberB;
		
		static double[,] iorFiberC;
		static double[,] rbsFiberC;
		static double[,] minAttenuationFiberC;
		static double[,] maxAttenuationFiberC;
		static volatile double[,] typicalAttenuationFiberC;
			
		static double[,] iorFiberD;
		static double[,] rbsFiberD;
		static double[,] minAttenuationFiberD;
		static double[,] maxAttenuationFiberD;
		static volatile double[,] typicalAttenuationFiberD;

		private static void LazyLoadFiberB()
		{
			iorFiberB = new double[,] { {1.25e-6, 1.467751}, {1.31e-6, 1.4677}, {1.383e-6, 1.467763}, {1.41e-6, 1.467816}, {1.49e-6, 1.468063}, {1.55e-6, 1.468325}, {1.625e-6, 1.468734}, {1.65e-6, 1.46889} };
			rbsFiberB = new double[,] { {1.25e-6, -78.802}, {1.31e-6, -79.445}, {1.383e-6, -80.205}, { 1.41e-6, -80.480 }, { 1.49e-6, -81.280 }, { 1.55e-6, -81.866 }, {1.625e-6, -82.585 }, {1.65e-6, -82.821} };
			minAttenuationFiberB = new double[,] { {1.25e-6, 0.0003}, {1.31e-6, 0.00025}, {1.37e-6, 0.0002}, {1.383e-6, 0.0002}, {1.41e-6, 0.00015}, {1.49e-6, 0.00010}, {1.55e-6, 0.00010}, {1.625e-6, 0.00010}, {1.65e-6, 0.00015} };
			maxAttenuationFiberB = new double[,] { {1.25e-6, 0.001}, {1.31e-6, 0.0007}, {1.37e-6, 0.001}, {1.383e-6, 0.010}, {1.41e-6, 0.005}, {1.49e-6, 0.00055}, {1.55e-6, 0.0005}, {1.625e-6, 0.0009}, {1.65e-6, 0.0011} };
			typicalAttenuationFiberB = new double[,] { {1.25e-6, 0.0004}, {1.31e-6, 0.00035}, {1.37e-6, 0.0004}, {1.383e-6, 0.0007}, {1.41e-6, 0.00045}, {1.49e-6, 0.00025}, {1.55e-6, 0.0002}, {1.625e-6, 0.0002}, {1.65e-6, 0.00025} };
        }

		private static void LazyLoadFiberC()
		{
			iorFiberC = new double[,] { {850e-9, 1.482}, {1.3e-6, 1.477 } };
			rbsFiberC = new double[,] { {850e-9, -66.3}, {1.3e-6, -73.7} };
			minAttenuationFiberC = new double[,] { {850e-9, 0.0015}, { 1.3e-6, 0.00025 } };
			maxAttenuationFiberC = new double[,] { { 850e-9, 0.004 }, { 1.3e-6, 0.0012 } };
			typicalAttenuationFiberC = new double[,] { {850e-9, 0.0024}, {1.3e-6, 0.0007} };
		}

		private static void LazyLoadFiberD()
		{
			iorFiberD = new double[,] { { 850e-9, 1.496 }, { 1.3e-06, 1.491 } };
			rbsFiberD = new double[,] { { 850e-9, -63.1 }, { 1.3e-06, -70.3 } };
			minAttenuationFiberD = new double[,] { {850e-9, 0.0015}, {1.3e-06, 0.00025} };
			maxAttenuationFiberD = new double[,] { { 850e-9, 0.0045 }, { 1.3e-6, 0.0012 } };
			typicalAttenuationFiberD = new double[,] { { 850e-9, 0.0027 }, { 1.3e-6, 0.0007 } };
		}

		private static bool IsEquivalent(double value1, double value2, double epsilon)
		{
			return value1 >= value2 - epsilon && value1 <= value2 + epsilon;
		}
		
		/// <summary>
		/// Scans for the first row whose wavelength is above lambda or within 1e-9 m of it, then
		/// interpolates linearly between that row and the one before. Example on the fiber B ior
		/// table with lambda 1.52e-6: the 1.55e-6 row is found, ratio = (1.52e-6 - 1.55e-6) /
		/// (1.49e-6 - 1.55e-6) = 0.5, and the result is 0.5 * 1.468063 + 0.5 * 1.468325 = 1.468194.
		/// </summary>
		private static double GetInterpolateValue(double[,] values, double lambda)
		{
			double rValue = 0;
			int length = values.GetLength(0);
			int index;
			for (index = 0; index < length; index ++)
			{
				if (IsEquivalent(values[index, 0], lambda, 1e-9) || values[index, 0] > lambda)
				{
					// A lambda at or below the first row's wavelength returns the first value
					// unchanged, with no extrapolation.
					if (index == 0)
					{
						rValue = values[index, 1];
						break;
					}
					else
					{
						double higher = values[index, 0];
						double lower = values[index - 1, 0];
						// Ratio is 1 when lambda equals the lower row and 0 when it equals the
						// higher row, so an exact match on a row returns that row's value.
						double ratio = (lambda - higher) / (lower - higher);
						double lValue = values[index - 1, 1];
						double hValue = values[index, 1];
						rValue = lValue * ratio + hValue * (1 - ratio);
						break;
					}
				}
			}

			// No row reached lambda, so a wavelength beyond the last row is clamped to the last
			// value.
			if (index >= length)
			{
				rValue = values[length - 1, 1];
			}

			return rValue;
		}
		#endregion

		/// <summary>
		/// Runs before any static member is used, so InvariantFiber is ready on first access.
		/// </summary>
		static PhysicalFiberCharacteristics()
		{
			invariantFiber = new PhysicalFiberCharacteristics(true);			
		}

		#region Constructor
		/// <summary>
		/// Sets fixed values directly, without the tables, and marks the instance read-only; only
		/// the static constructor calls it.
		/// </summary>
		private PhysicalFiberCharacteristics(bool invariantFiber) 
		{
			fiberCode = Kernos.Optical.FiberCode.G652d;
			fiberTypes = fiberCode.ToFiberTypes();
			ior = 1.468;
			rbs = -81.866;
			minimumFiberAttenuation = 0.0001;
			maximumFiberAttenuation = 0.0005;
			typicalFiberAttenuation = 0.0002;
			readOnly = true;
		}
		
		/// <summary>
		/// Uses the fiber B tables at 1.55e-6 m, which matches a row exactly, so Ior starts at
		/// 1.468325 and Rbs at -81.866.
		/// </summary>
		public PhysicalFiberCharacteristics() 
			: this(1.55E-6, Kernos.Optical.FiberCode.G652d)
		{
		}		
		
		public PhysicalFiberCharacteristics([Kernos.Unit(Kernos.Unit.m)] double wavelength, Kernos.Optical.FiberCode fiberCode)
		{
			this.fiberCode = fiberCode;
		    fiberTypes = this.fiberCode.ToFiberTypes();
			// G655c uses the C tables, G655d to G655f use the D tables, and every other code,
			// G652d included, uses the B tables.
			switch (fiberCode)
			{
			case Kernos.Optical.FiberCode.G655c:
				if (typicalAttenuationFiberC == null)
					LazyLoadFiberC();
				ior = GetInterpolateValue(iorFiberC, wavelength);
				rbs = GetInterpolateValue(rbsFiberC, wavelength);
				minimumFiberAttenuation = GetInterpolateValue(minAttenuationFiberC, wavelength);
				maximumFiberAttenuation = GetInterpolateValue(maxAttenuationFiberC, wavelength);
				typicalFiberAttenuation = GetInterpolateValue(typicalAttenuationFiberC, wavelength);
				break;
			case Kernos.Optical.FiberCode.G655d:
			case Kernos.Optical.FiberCode.G655e:
			case Kernos.Optical.FiberCode.G655f:
				if (typicalAttenuationFiberD == null)
					LazyLoadFiberD();
				ior = GetInterpolateValue(iorFiberD, wavelength);
				rbs = GetInterpolateValue(rbsFiberD, wavelength);
				minimumFiberAttenuation = GetInterpolateValue(minAttenuationFiberD, wavelength);
				maximumFiberAttenuation = GetInterpolateValue(maxAttenuationFiberD, wavelength);
				typicalFiberAttenuation = GetInterpolateValue(typicalAttenuationFiberD, wavelength);
				break;
			default:
				if (typicalAttenuationFiberB == null)
					LazyLoadFiberB();
				ior = GetInterpolateValue(iorFiberB, wavelength);
				rbs = GetInterpolateValue(rbsFiberB, wavelength);
				minimumFiberAttenuation = GetInterpolateValue(minAttenuationFiberB, wavelength);
				maximumFiberAttenuation = GetInterpolateValue(maxAttenuationFiberB, wavelength);
				typicalFiberAttenuation = GetInterpolateValue(typicalAttenuationFiberB, wavelength);
				break;
			}
		}

		/// <summary>
		/// The chained constructor chooses tables from the converted code and sets fiberTypes from
		/// that code; this line keeps the caller's FiberTypes value instead.
		/// </summary>
		public PhysicalFiberCharacteristics([Kernos.Unit(Kernos.Unit.m)] double wavelength, FiberTypes fiberTypes)
			: this(wavelength, fiberTypes.ToFiberCode())
		{
			this.fiberTypes = fiberTypes;
		}
		#endregion
        #region ICloneable Members
        /// <summary>
        /// The copy is always writable, whatever the source's state, so cloning is how a read-only
        /// fiber such as InvariantFiber gets edited.
        /// </summary>
        public virtual Object Clone()
		{
			PhysicalFiberCharacteristics physicalFiber = (PhysicalFiberCharacteristics)this.MemberwiseClone();
			
			physicalFiber.CloneReferenceMembers();
			physicalFiber.readOnly = false;

			return physicalFiber;
		}
		
		protected virtual void CloneReferenceMembers()
		{
		}
		#endregion
		#region Normal Properties
		public bool IsReadOnly
		{
			get
			{ return readOnly; }
		}	
		
		/// <summary>
		/// Returns the argument itself when it is already read-only; otherwise it returns a frozen
		/// copy and leaves the argument writable.
		/// </summary>
		public static PhysicalFiberCharacteristics ReadOnly(PhysicalFiberCharacteristics physicalFiber)
		{
			if (physicalFiber == null)
				throw new ArgumentNullException("physicalFiber");
			if (physicalFiber.readOnly)
				return physicalFiber;

			PhysicalFiberCharacteristics readOnlyFiber = (PhysicalFiberCharacteristics)physicalFiber.Clone();
			// Must follow Clone, since Clone resets readOnly to false on the copy.
			readOnlyFiber.readOnly = true;
			return readOnlyFiber;
		}
		#endregion
		#region Serialization and Normal Properties
		[DataMember(IsRequired = false)]
		[Kernos.Unit(Kernos.Unit.m)]
		public double StartPosition
		{
			get
			{ return startPosition; }
			set
			{ 
				if (readOnly)
					throw new InvalidOperationException();
				startPosition = value;
			}
		}	
		#endregion

		#region Serialization and Normal properties

		[DataMember(IsRequired = false)]
		public double Ior
		{
			get
			{ return ior; }
			set
			{
				if (readOnly)
					throw new InvalidOperationException();
				ior = value;
			}
		}

		/// <summary>
		/// Bounds offered to callers; the Ior setter does not enforce them.
		/// </summary>
		public static double MinimumIor { get { return 1.0; } }
		public static double MaximumIor { get { return 2.0; } }
		#endregion

		#region Serialization and Normal Properties
		[DataMember(IsRequired = false)]
		[Kernos.Unit(Kernos.Unit.dB)]
		public double Rbs
		{
			get
			{ return rbs; }
			set
			{
				if (readOnly)
					throw new InvalidOperationException();
				rbs = value;
				// Drops the cached linear value so RbsLinear recomputes from the new dB value.
				rbsLinear = double.NaN;
			}
		}	

		/// <summary>
		/// Gets the linear representation of the value retreived by the Rbs property
		/// </summary>
		[XmlIgnore]
		public double RbsLinear
		{
			// Converts dB to linear once and caches the result: an Rbs of -80 gives 10^-8.
			get
			{
				if (double.IsNaN(rbsLinear))
				{
					rbsLinear = Math.Pow(10, rbs / 10);
                }
				return rbsLinear;
			}
		}

		/// <summary>
		/// Ignores this instance's Rbs: it looks up the table value for this fiberCode at the given
		/// wavelength and subtracts 10 dB. For G652d at 1.55e-6 m that gives -81.866 - 10 =
		/// -91.866; GetMaximumRbs adds 10 instead, giving -71.866.
		/// </summary>
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public double GetMinimumRbs(double wavelength)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
			
			return physicalFiber.Rbs - 10.0;
		}
		
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public static double GetMinimumRbs(double wavelength, Kernos.Optical.FiberCode fiberCode)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
					
			return physicalFiber.Rbs - 10.0;
		}
		
		/// <summary>
		/// Goes through the FiberTypes constructor, so the table is chosen by
		/// fiberTypes.ToFiberCode().
		/// </summary>
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public static double GetMinimumRbs(double wavelength, FiberTypes fiberTypes)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
					
			return physicalFiber.Rbs - 10.0;
		}
		
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public double GetMaximumRbs(double wavelength)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
			
			return physicalFiber.Rbs + 10.0;
		}
		
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public static double GetMaximumRbs(double wavelength, Kernos.Optical.FiberCode fiberCode)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
					
			return physicalFiber.Rbs + 10.0;
		}
		
		[return: Kernos.Unit(Kernos.Unit.dB)]
		public static double GetMaximumRbs(double wavelength, FiberTypes fiberTypes)
		{
			PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
					
			return physicalFiber.Rbs + 10.0;
		}
		#endregion
		
		#region Serialization and Normal Properties
		[Kernos.Unit(Kernos.Unit.Percent)]
		[DataMember(IsRequired = false)]
		public double HelixFactor
		{
			get
			{ return helixFactor; }
			set
			{ 
				if (readOnly)
					throw new InvalidOperationException();
				helixFactor = value;
			}
		}
		
		/// <summary>
		/// Percent bounds offered to callers; the HelixFactor setter accepts any value.
		/// </summary>
		[Kernos.Unit(Kernos.Unit.Percent)]
		public static double MinimumHelixFactor { get { return 0.0; } }
		[Kernos.Unit(Kernos.Unit.Percent)]
		public static double MaximumHelixFactor { get { return 10.0; } }
		#endregion

		#region Serialization and Normal Properties
        [DataContract(Name = "OtdrPhysicalFiberCharacteristicsFiberAttenuation")]
        public struct FiberAttenuation
        {
            private double minimum;
            private double typical;
            private double maximum;

            [DataMember(Order = 1)]
            public double Minimum
            {
                get { return minimum; }
                set { minimum = value; }
            }

            [DataMember(Order = 2)]
            public double Typical
            {
                get { return typical; }
                set { typical = value; }
            }

            [DataMember(Order = 3)]
            public double Maximum
            {
                get { return maximum; }
                set { maximum = value; }
            }

            /// <summary>
            /// Matches only another boxed FiberAttenuation with equal minimum, typical and maximum,
            /// using exact double comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is FiberAttenuation)
                {
                    FiberAttenuation fiberAttenution = (FiberAttenuation)obj;
                    if (typical == fiberAttenution.typical && minimum == fiberAttenution.minimum && maximum == fiberAttenution.maximum)
                    {
                        return true;
                    }
                }
                return false;
            }

            public static bool operator ==(FiberAttenuation left, FiberAttenuation right)
            {
                return (left.typical == right.typical && left.minimum == right.minimum && left.maximum == right.maximum);
            }

            public static bool operator !=(FiberAttenuation left, FiberAttenuation right)
            {
                return !(left == right);
            }


            /// <summary>
            /// Hashing typical alone stays consistent with Equals, since equal values always share
            /// typical; values differing only in minimum or maximum share a hash.
            /// </summary>
            public override int GetHashCode()
            {
                return typical.GetHashCode();
            }
        }

		/// <summary>
		/// The getter returns a new struct each time, so changing its fields does not change the
		/// fiber. Assign a whole struct instead, which the setter validates through
		/// ChangeFiberAttenuation.
		/// </summary>
		[DataMember(IsRequired = false)]
        public FiberAttenuation FiberAttenution
		{
			get
            {
                FiberAttenuation attenuation = new FiberAttenuation();
                attenuation.Minimum = minimumFiberAttenuation;
                attenuation.Maximum = maximumFiberAttenuation;
                attenuation.Typical = typicalFiberAttenuation;
                return attenuation;
            }
			set
			{ 
                ChangeFiberAttenuation(value.Minimum, value.Maximum, value.Typical);
            }
		}
		public double TypicalFiberAttenuation
		{
			get
			{ return typicalFiberAttenuation; }
		}	
		public double MinimumFiberAttenuation
		{
			get
			{ return minimumFiberAttenuation; }
		}	
		public double MaximumFiberAttenuation
		{
			get
			{ return maximumFiberAttenuation; }
		}
		#endregion
		#region Methods
        /// <summary>
        /// Requires minimum &lt;= typical &lt;= maximum: (0.0001, 0.0005, 0.0002) passes, while a
        /// typical of 0.0006 throws. Argument checks run before the read-only check, so bad
        /// arguments on a read-only instance raise ArgumentException, not
        /// InvalidOperationException.
        /// </summary>
        public void ChangeFiberAttenuation(double minimum, double maximum, double typical)
        {
			if (minimum > maximum)
				throw new ArgumentException("Minimum is higher than maximum.", "minimum");
			if (typical < minimum)
				throw new ArgumentException("Typical is lower than minimum.", "typical");
			if (typical > maximum)
				throw new ArgumentException("Typical is higher than maximum.", "typical");
			if (readOnly)
				throw new InvalidOperationException();

            typicalFiberAttenuation = typical;
            minimumFiberAttenuation = minimum;
            maximumFiberAttenuation = maximum;
        }	
		#endregion
		
		#region Serialization and Normal Properties		
		[DataMember(IsRequired = false)]
		public Kernos.Optical.FiberCode FiberCode
		{
			get
			{ return fiberCode; }
			set
			{
				if (readOnly)
					throw new InvalidOperationException();
				fiberCode = value;
			}
		}
		[DataMember(IsRequired = false)]
		[SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
		[SuppressMessage("Microsoft.Usage", "CA2230:UseIndexedPropertiesWhereAppropriate")]
		public FiberTypes FiberTypes
		{
			get
			{ return fiberTypes; }
			set
			{
				if (readOnly)
					throw new InvalidOperationException();
				fiberTypes = value; 
			}
		}
		#endregion
		#region Normal Properties	
		/// <summary>
		/// True if the code is in the IsMonoModeFiber list or fiberTypes reports single mode; G652d
		/// is not in that list, so for it the result rests on fiberTypes.
		/// </summary>
		public bool IsMonoMode
		{
			get { return IsMonoModeFiber(fiberCode) || fiberTypes.IsSingleMode(); }
		}
		
		public static bool IsMonoModeFiber(Kernos.Optical.FiberCode fiberCode)
		{
			switch (fiberCode)
			{
				case Kernos.Optical.FiberCode.G652a:
				case Kernos.Optical.FiberCode.G652b:
				case Kernos.Optical.FiberCode.G657a:
					return true;
			}
			return false;
		}
		
		public bool IsMultiMode
		{
			get { return IsMultiModeFiber(fiberCode) || fiberTypes.IsMultiMode(); }
		}
		
		/// <summary>
		/// These are exactly the codes that select the C and D tables in the constructor.
		/// </summary>
		public static bool IsMultiModeFiber(Kernos.Optical.FiberCode fiberCode)
		{
			switch (fiberCode)
			{
			case Kernos.Optical.FiberCode.G655c:
			case Kernos.Optical.FiberCode.G655d:
			case Kernos.Optical.FiberCode.G655e:
			case Kernos.Optical.FiberCode.G655f:
				return true;
			}
			return false;
		}
		#endregion
		#region Physical Constant Static Field
		public const double LightSpeedInVaccum = 299792458.0;
		#endregion
		#region Methods
        [return: Kernos.Unit(Kernos.Unit.s)]
		public double ConvertDistanceToTimeOfFlight([Kernos.Unit(Kernos.Unit.m)] double distance)
		{
			// Inverse of ConvertTimeOfFlightToDistance; divides by the same speed term.
			return distance / (LightSpeedInVaccum * (100.0 - helixFactor) / (200.0 * ior));
		}
		
		[return: Kernos.Unit(Kernos.Unit.m)]
		public double ConvertTimeOfFlightToDistance([Kernos.Unit(Kernos.Unit.s)] double timeOfFlight)
        {
			// Speed is c / ior scaled by (100 - helixFactor) / 100, and the 200 also halves it.
			// Example: ior 1.5, helixFactor 0 and 1e-5 s give 299792458 * 1e-5 * 100 / 300 =
			// 999.308 m.
			return timeOfFlight * LightSpeedInVaccum * (100.0 - helixFactor) / (200.0 * ior);
		}
		
        [return: Kernos.Unit(Kernos.Unit.m)]
		public static double FindLengthByIor(double ior, [Kernos.Unit(Kernos.Unit.s)] double timeOfFlight, [Kernos.Unit(Kernos.Unit.Percent)] double helixFactor)
		{
			return LightSpeedInVaccum * timeOfFlight * (100.0 - helixFactor) / (200.0 * ior);
		}
		
		/// <summary>
		/// Solves the same formula for ior, with length in its place: a length of 999.308 m, 1e-5 s
		/// and helixFactor 0 give 1.5.
		/// </summary>
		public static double FindIorByLength([Kernos.Unit(Kernos.Unit.m)] double length, [Kernos.Unit(Kernos.Unit.s)] double timeOfFlight, [Kernos.Unit(Kernos.Unit.Percent)] double helixFactor)
        {
			return LightSpeedInVaccum * timeOfFlight * (100.0 - helixFactor) / (200.0 * length);
		}
		#endregion

        public static PhysicalFiberCharacteristics InvariantFiber
        {
            get { return invariantFiber; }
        }

        private static readonly PhysicalFiberCharacteristics invariantFiber;
    }
}
