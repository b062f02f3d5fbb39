/*
 * Holds one instrument's settings: a nested CD measurement configuration, a nested PMD measurement
 * configuration, a wavelength range stored in metres, a fiber coupling type, a fiber type and two
 * flags. The frequency properties and SetFrequencyRange do not store frequencies; they convert to
 * and from the stored wavelengths, with the ends swapped. Serialization goes through the
 * ISerializationInfo overloads, and deserialization catches SerializationException so that missing
 * keys leave defaults in place. CloneReferenceMembers gives a copy its own clones of the two
 * nested configurations.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable, Guid("EC803242-3256-41C6-8020-C9D09F79D864"), ComVisible(true)]
	public class Configuration5700 : Configuration
	{
		/// <summary>
		/// The CDMeasure and PmdMeasure setters reject null. Deserialization may replace this
		/// instance with one read from the stream.
		/// </summary>
		private CDMeasureConfiguration cdMeasure = new CDMeasureConfiguration();
		private PmdMeasureConfiguration pmdMeasure = new PmdMeasureConfiguration();
		/// <summary>
		/// Lower end of the range in metres, 0 until a range is set. SetWavelengthRange and
		/// SetFrequencyRange both keep it at or below maximumWavelength, but deserialization copies
		/// stored values without that check.
		/// </summary>
		private double minimumWavelength;
		private double maximumWavelength;
		/// <summary>
		/// Only stored and serialized here; nothing in this class acts on it.
		/// </summary>
		private bool automaticWavelengthRange;
		private FiberCouplingType fiberCouplingType;
		private FiberType fiberType;
		/// <summary>
		/// Defaults to true. A stream that lacks this key keeps that default.
		/// </summary>
		private bool adjustWavelengthRange = true;

		#region Constructors/Destructor

		/// <summary>
		/// Framework entry point for deserialization; it wraps the SerializationInfo and runs the
		/// ISerializationInfo constructor below.
		/// </summary>
		protected Configuration5700(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Assigns fresh nested configurations again, replacing the instances created by the field
		/// initializers.
		/// </summary>
		public Configuration5700()
		{
			this.cdMeasure = new CDMeasureConfiguration();
			this.pmdMeasure = new PmdMeasureConfiguration();
		}

		/// <summary>
		/// cdMeasure and pmdMeasure are each read in their own try block; the other reads share
		/// one. A SerializationException stops reading at the failing key, so earlier fields keep
		/// their stored values and later ones keep their field initializers. The parameterless
		/// constructor does not run here; the field initializers give cdMeasure and pmdMeasure a
		/// default instance.
		/// </summary>
		[CLSCompliant(false)]
		protected Configuration5700(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			try
			{
				this.cdMeasure				= (CDMeasureConfiguration)info.GetValue("cdMeasure", typeof(CDMeasureConfiguration));
			}
			catch(SerializationException) {}
			try
			{
				this.pmdMeasure				= (PmdMeasureConfiguration)info.GetValue("pmdMeasure", typeof(PmdMeasureConfiguration));
			}
			catch(SerializationException) {}
			try
			{
				this.minimumWavelength		= info.GetDouble("minimumWavelength");
				this.maximumWavelength		= info.GetDouble("maximumWavelength");
				this.automaticWavelengthRange				= info.GetBoolean("automaticWavelengthRange");
				// The int is cast to the enum without validation, so a stored number outside the
				// defined values is kept as is.
				this.fiberCouplingType		= (FiberCouplingType)info.GetInt32("fiberCouplingType");
				this.fiberType				= (FiberType)info.GetInt32("fiberType");
				// Example: a stream without this key ends the block here after the five earlier
				// reads succeed, so the flag keeps its initializer value of true.
				this.adjustWavelengthRange	= info.GetBoolean("adjustWavelengthRange");
			}
			catch(SerializationException) {}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// The base class writes its data first into the same info, so the key names below must
			// not clash with the keys the base class uses.
			base.GetObjectData(info, context);

			// The nested objects are stored as values and are rebuilt through their own
			// ISerializable constructors on read.
			info.AddValue("cdMeasure",					this.cdMeasure);
			info.AddValue("pmdMeasure",					this.pmdMeasure);
			info.AddValue("minimumWavelength",			this.minimumWavelength);
			info.AddValue("maximumWavelength",			this.maximumWavelength);
			info.AddValue("automaticWavelengthRange",	this.automaticWavelengthRange);
			// Enums are written as int to match the GetInt32 reads in the deserializing
			// constructor.
			info.AddValue("fiberCouplingType",			(int)this.fiberCouplingType);
			info.AddValue("fiberType",					(int)this.fiberType);
			info.AddValue("adjustWavelengthRange",		this.adjustWavelengthRange);
		}

		/// <summary>
		/// Runs on a copy and replaces the nested configurations with their own clones, so changing
		/// the copy's CD or PMD settings leaves the original untouched.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			this.cdMeasure			= (CDMeasureConfiguration)this.cdMeasure.Clone();
			this.pmdMeasure			= (PmdMeasureConfiguration)this.pmdMeasure.Clone();
		}

		#endregion

		#region Public Methods

		public CDMeasureConfiguration CDMeasure
		{
			get { return this.cdMeasure; }
			set
			{
				// Rejecting null keeps the getter from returning null after a set.
				if(value == null)
				{
					throw new ArgumentNullException();
				}
				this.cdMeasure = value;
			}
		}

		public PmdMeasureConfiguration PmdMeasure
		{
			get { return this.pmdMeasure; }
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException();
				}
				this.pmdMeasure = value;
			}
		}

		/// <summary>
		/// Read-only. Change it through SetWavelengthRange, SetFrequencyRange or MinMaxWavelength,
		/// which keep the two ends consistent.
		/// </summary>
		[Unit(Unit.m)]
		public double MinimumWavelength	{ get { return this.minimumWavelength; } }

		[Unit(Unit.m)]
		public double MaximumWavelength	{ get { return this.maximumWavelength; } }

		/// <summary>
		/// Derived from the maximum wavelength rather than the minimum; SetFrequencyRange swaps the
		/// ends the same way when it stores wavelengths.
		/// </summary>
		[Unit(Unit.Hz)]
		public double MinimumFrequency	{ get { return Kernos.Convert.ToUnit(this.maximumWavelength, Unit.m, Unit.Hz); } }

		/// <summary>
		/// Derived from the minimum wavelength, mirroring MinimumFrequency.
		/// </summary>
		[Unit(Unit.Hz)]
		public double MaximumFrequency	{ get { return Kernos.Convert.ToUnit(this.minimumWavelength, Unit.m, Unit.Hz); } }

		/// <summary>
		/// All three checks run before either field changes, so a rejected call leaves the old
		/// range intact. Example: (1.5e-6, 1.6e-6) is stored; (1.6e-6, 1.5e-6) throws
		/// ArgumentException; equal ends are accepted as a single-wavelength range.
		/// </summary>
		public void SetWavelengthRange([Unit(Unit.m)] double minimumWavelength, [Unit(Unit.m)] double maximumWavelength)
		{
			if(Double.IsInfinity(minimumWavelength) || Double.IsNaN(minimumWavelength))
			{
				throw new ArgumentOutOfRangeException("minimumWavelength");
			}
			if(Double.IsInfinity(maximumWavelength) || Double.IsNaN(maximumWavelength))
			{
				throw new ArgumentOutOfRangeException("maximumWavelength");
			}
			if(minimumWavelength > maximumWavelength)
			{
				throw new ArgumentException("minimumWavelength must be less or equal to maximumWavelength.");
			}
			this.minimumWavelength = minimumWavelength;
			this.maximumWavelength = maximumWavelength;
		}

		/// <summary>
		/// The order check compares the frequencies before conversion. The higher frequency then
		/// becomes the minimum wavelength and the lower one the maximum wavelength, so the stored
		/// wavelengths stay ordered.
		/// </summary>
		public void SetFrequencyRange([Unit(Unit.Hz)] double minimumFrequency, [Unit(Unit.Hz)] double maximumFrequency)
		{
			if(Double.IsInfinity(minimumFrequency) || Double.IsNaN(minimumFrequency))
			{
				throw new ArgumentOutOfRangeException("minimumFrequency");
			}
			if(Double.IsInfinity(maximumFrequency) || Double.IsNaN(maximumFrequency))
			{
				throw new ArgumentOutOfRangeException("maximumFrequency");
			}
			if (minimumFrequency > maximumFrequency)
			{
				throw new ArgumentException("minimumFrequency must be less or equal to maximumFrequency.");
			}
			this.minimumWavelength = Kernos.Convert.ToUnit(maximumFrequency, Unit.Hz, Unit.m);
			this.maximumWavelength = Kernos.Convert.ToUnit(minimumFrequency, Unit.Hz, Unit.m);
		}

		/// <summary>
		/// Lets MinMaxWavelength read or write both ends of the range as one value.
		/// </summary>
		public struct MinMax
		{
			public double Minimum;
			public double Maximum;
		}

		/// <summary>
		/// The getter returns a copy of a struct, so changing its fields does not alter this
		/// configuration. The setter goes through SetWavelengthRange and gets all of its checks.
		/// </summary>
		public MinMax MinMaxWavelength
		{
			get
			{
				MinMax minmax;
				minmax.Minimum = this.MinimumWavelength;
				minmax.Maximum = this.MaximumWavelength;
				return minmax;
			}
			set
			{
				this.SetWavelengthRange(value.Minimum, value.Maximum);
			}
		}

		public bool AutomaticWavelengthRange
		{
			get { return this.automaticWavelengthRange; }
			set { this.automaticWavelengthRange = value; }
		}

		public FiberCouplingType FiberCouplingType
		{
			get { return this.fiberCouplingType; }
			set { this.fiberCouplingType = value; }
		}

		public FiberType FiberType
		{
			get { return this.fiberType; }
			set { this.fiberType = value; }
		}

		public bool AdjustWavelengthRange
		{
			get { return this.adjustWavelengthRange; }
			set { this.adjustWavelengthRange = value; }
		}

		#endregion

		#region Configuration5700.CDMeasureConfiguration

		/// <summary>
		/// Settings for a CD measurement. Defaults come from the field initializers. Serialization
		/// uses the same wrapper pattern as the outer class, and Clone gives a shallow copy that
		/// subclasses can extend.
		/// </summary>
		[Serializable, ComVisible(true), Guid("0249F722-5AF3-4975-8E8A-5F90566074FE")]
		public class CDMeasureConfiguration : ISerializable, ICloneable, ISerializableInfo
		{
			#region Attributes

			private CDMeasureMode mode;
			/// <summary>
			/// Default 8. The setter allows 0 but rejects negative values.
			/// </summary>
			private int numberOfPoints = 8;
			/// <summary>
			/// Pulse width in seconds (see Pulse); the default is 12.5 ns.
			/// </summary>
			private double pulse = 12.5E-9;
			private double length = 350;
			/// <summary>
			/// In metres; the default is 100 km.
			/// </summary>
			private double fiberLength = 100000;
			private int gainMode = 1;
			private int numberOfPhases = 16;
			private int numberOfAddedSamples = 1;
			private int numberOfAverages = 1000;
			private CDEquationFit fitType;
			/// <summary>
			/// In metres, 0 by default. Neither this field nor the last wavelength is checked
			/// against the other.
			/// </summary>
			private double analysisRangeFirstWavelength;
			private double analysisRangeLastWavelength;

			#endregion

			#region Constructors/Destructor

			protected CDMeasureConfiguration(SerializationInfo info, StreamingContext context)
				: this(new SerializationInfoWrapper(info), context) {}

			[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				this.GetObjectData(new SerializationInfoWrapper(info), context);
			}

			public CDMeasureConfiguration() {}

			[CLSCompliant(false)]
			protected CDMeasureConfiguration(ISerializationInfo info, StreamingContext context)
			{
				try
				{
					// One try block covers all twelve reads, in this order. Example: a stream that
					// lacks only the two analysisRange keys keeps the ten values read before them
					// and leaves both wavelengths at 0.
					this.numberOfPoints				= info.GetInt32("numberOfPoints");
					this.mode						= (CDMeasureMode)info.GetInt32("mode");
					this.pulse						= info.GetDouble("pulse");
					this.length						= info.GetDouble("length");
					this.fiberLength				= info.GetDouble("fiberLength");
					this.gainMode					= info.GetInt32("gainMode");
					this.numberOfPhases				= info.GetInt32("numberOfPhases");
					this.numberOfAddedSamples		= info.GetInt32("numberOfAddedSamples");
					this.numberOfAverages			= info.GetInt32("numberOfAverages");
					// Like mode, the int is cast to the enum without validation.
					this.fitType					= (CDEquationFit)info.GetInt32("fitType");
					this.analysisRangeFirstWavelength = info.GetDouble("analysisRangeFirstWavelength");
					this.analysisRangeLastWavelength = info.GetDouble("analysisRangeLastWavelength");
				}
				catch(SerializationException) {}
			}

			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				info.AddValue("numberOfPoints",				this.numberOfPoints);
				info.AddValue("mode",						(int)this.mode);
				info.AddValue("pulse",						this.pulse);
				info.AddValue("length",						this.length);
				info.AddValue("fiberLength",				this.fiberLength);
				info.AddValue("gainMode",					this.gainMode);
				info.AddValue("numberOfPhases",				this.numberOfPhases);
				info.AddValue("numberOfAddedSamples",		this.numberOfAddedSamples);
                info.AddValue("numberOfAverages",			this.numberOfAverages);
                info.AddValue("fitType",					(int)this.fitType);
				info.AddValue("analysisRangeFirstWavelength", this.analysisRangeFirstWavelength);
				info.AddValue("analysisRangeLastWavelength", this.analysisRangeLastWavelength);
			}

			/// <summary>
			/// MemberwiseClone copies every field of this object. CloneReferenceMembers then runs
			/// on the copy, so a subclass can override it to replace references that would
			/// otherwise be shared. The return value is marshalled to COM as IDispatch.
			/// </summary>
			[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
			public virtual object Clone()
			{
				CDMeasureConfiguration copy = (CDMeasureConfiguration)this.MemberwiseClone();
				copy.CloneReferenceMembers();
				return copy;
			}

			protected virtual void CloneReferenceMembers() {}

			#endregion

			#region Public Methods

			/// <summary>
			/// Accepts 0 and rejects negative values. The deserializing constructor does not apply
			/// these setter checks.
			/// </summary>
			public int NumberOfPoints
			{
				get { return this.numberOfPoints; }
				set
				{
					if(value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfPoints = value;
				}
			}

			public CDMeasureMode Mode
			{
				get { return this.mode; }
				set { this.mode = value; }
			}

			[Unit(Unit.s)]
			public double Pulse
			{
				get { return this.pulse; }
				set { this.pulse = value; }
			}

			[Unit(Unit.m)]
			public double Length
			{
				get { return this.length; }
				set { this.length = value; }
			}

			[Unit(Unit.m)]
			public double FiberLength
			{
				get { return this.fiberLength; }
				set { this.fiberLength = value; }
			}

			public int GainMode
			{
				get { return this.gainMode; }
				set { this.gainMode = value; }
			}

			/// <summary>
			/// Must be at least 1, so 0 is rejected here, unlike NumberOfPoints.
			/// </summary>
			public int NumberOfPhases
			{
				get { return this.numberOfPhases; }
				set
				{
					if(value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfPhases = value;
				}
			}

			public int NumberOfAddedSamples
			{
				get { return this.numberOfAddedSamples; }
				set
				{
					if(value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfAddedSamples = value;
				}
			}

			/// <summary>
			/// At least 1; the default is 1000.
			/// </summary>
			public int NumberOfAverages
			{
				get { return this.numberOfAverages; }
				set
				{
					if(value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfAverages = value;
				}
			}

			public CDEquationFit FitType
			{
				get { return this.fitType; }
				set	{ this.fitType = value; }
			}

			[Unit(Unit.m)]
			public double AnalysisRangeFirstWavelength
			{
				get { return this.analysisRangeFirstWavelength; }
				set { this.analysisRangeFirstWavelength = value; }
			}

			[Unit(Unit.m)]
			public double AnalysisRangeLastWavelength
			{
				get { return this.analysisRangeLastWavelength; }
				set { this.analysisRangeLastWavelength = value; }
			}

			#endregion
		}

		#endregion

		#region Configuration5700.PmdMeasureConfiguration

		/// <summary>
		/// Settings for a PMD measurement, built with the same pattern as CDMeasureConfiguration:
		/// defaults in field initializers, one tolerant try block when reading, and Clone as a
		/// shallow copy.
		/// </summary>
		[Serializable, Guid("84E719F7-9D8F-4104-8AD8-23771068D21F"), ComVisible(true)]
		public class PmdMeasureConfiguration : ISerializable, ICloneable, ISerializableInfo
		{
			#region Attributes

			/// <summary>
			/// Default 200; the setter accepts 0.
			/// </summary>
			private int numberOfSop = 200;
			private int numberOfLambdaPerSop = 2;
			/// <summary>
			/// In hertz; the default is 20 GHz.
			/// </summary>
			private double frequencyStep = 20E+09;
			private PmdMeasureMode mode;
			/// <summary>
			/// In seconds; the default is 1 µs.
			/// </summary>
			private double pulse = 1E-6;
			private double length = 550;
			private double fiberLength = 100000;
			private int gainMode = 1;
			private int numberOfPhases = 1;
			private int numberOfAddedSamples = 1;
			private int numberOfTest = 1;
			private bool clearScanDataAfterProcessing;
			private bool polarizationTimeVariationAcquisitionCheck;

			#endregion

			#region Constructors/Destructor

			protected PmdMeasureConfiguration(SerializationInfo info, StreamingContext context)
				: this(new SerializationInfoWrapper(info), context) {}

			[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				this.GetObjectData(new SerializationInfoWrapper(info), context);
			}

			public PmdMeasureConfiguration() {}

			[CLSCompliant(false)]
			protected PmdMeasureConfiguration(ISerializationInfo info, StreamingContext context)
			{
				try
				{
					// The reads run in field declaration order. A missing key stops the block, so
					// the two flags read last are the first to fall back to false.
					this.numberOfSop					= info.GetInt32("numberOfSop");
					this.numberOfLambdaPerSop			= info.GetInt32("numberOfLambdaPerSop");
					this.frequencyStep					= info.GetDouble("frequencyStep");
					// The int is cast to the enum without validation.
					this.mode							= (PmdMeasureMode)info.GetInt32("mode");
					this.pulse							= info.GetDouble("pulse");
					this.length							= info.GetDouble("length");
					this.fiberLength					= info.GetDouble("fiberLength");
					this.gainMode						= info.GetInt32("gainMode");
					this.numberOfPhases					= info.GetInt32("numberOfPhases");
					this.numberOfAddedSamples			= info.GetInt32("numberOfAddedSamples");
					this.numberOfTest					= info.GetInt32("numberOfTest");
					this.clearScanDataAfterProcessing	= info.GetBoolean("clearScanDataAfterProcessing");
					this.polarizationTimeVariationAcquisitionCheck	= info.GetBoolean("polarizationTimeVariationAcquisitionCheck");
				}
				catch(SerializationException) {}
			}

			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				info.AddValue("numberOfSop",					this.numberOfSop);
				info.AddValue("numberOfLambdaPerSop",			this.numberOfLambdaPerSop);
				info.AddValue("frequencyStep",					this.frequencyStep);
				info.AddValue("mode",							(int)this.mode);
				info.AddValue("pulse",							this.pulse);
				info.AddValue("length",							this.length);
				info.AddValue("fiberLength",					this.fiberLength);
				info.AddValue("gainMode",						this.gainMode);
				info.AddValue("numberOfPhases",					this.numberOfPhases);
				info.AddValue("numberOfAddedSamples",			this.numberOfAddedSamples);
				info.AddValue("numberOfTest",					this.numberOfTest);
				info.AddValue("clearScanDataAfterProcessing",	this.clearScanDataAfterProcessing);
				info.AddValue("polarizationTimeVariationAcquisitionCheck", this.polarizationTimeVariationAcquisitionCheck);
			}

			[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
			public virtual object Clone()
			{
				// Shallow copy of all fields; CloneReferenceMembers on the copy is the hook for
				// subclasses.
				PmdMeasureConfiguration copy = (PmdMeasureConfiguration)this.MemberwiseClone();
				copy.CloneReferenceMembers();
				return copy;
			}

			protected virtual void CloneReferenceMembers() {}

			#endregion

			#region Public Methods

			public int NumberOfSop
			{
				get { return this.numberOfSop; }
				set
				{
					if(value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfSop = value;
				}
			}

			/// <summary>
			/// Like NumberOfSop, this accepts 0 and rejects negative values.
			/// </summary>
			public int NumberOfLambdaPerSop
			{
				get { return this.numberOfLambdaPerSop; }
				set
				{
					if(value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfLambdaPerSop = value;
				}
			}

			[Unit(Unit.Hz)]
			public double FrequencyStep
			{
				get { return this.frequencyStep; }
				set { this.frequencyStep = value; }
			}

			public PmdMeasureMode Mode
			{
				get { return this.mode; }
				set { this.mode = value; }
			}

			[Unit(Unit.s)]
			public double Pulse
			{
				get { return this.pulse; }
				set { this.pulse = value; }
			}

			[Unit(Unit.m)]
			public double Length
			{
				get { return this.length; }
				set { this.length = value; }
			}

			[Unit(Unit.m)]
			public double FiberLength
			{
				get { return this.fiberLength; }
				set { this.fiberLength = value; }
			}

			public int GainMode
			{
				get { return this.gainMode; }
				set { this.gainMode = value; }
			}

			public int NumberOfPhases
			{
				get { return this.numberOfPhases; }
				set
				{
					if(value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfPhases = value;
				}
			}

			public int NumberOfAddedSamples
			{
				get { return this.numberOfAddedSamples; }
				set
				{
					if(value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfAddedSamples = value;
				}
			}

			/// <summary>
			/// Rejects 0 and negative values, so the smallest accepted value is 1.
			/// </summary>
			public int NumberOfTest
			{
				get { return this.numberOfTest; }
				set
				{
					if(value <= 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					this.numberOfTest = value;
				}
			}

			public bool ClearScanDataAfterProcessing
			{
				get { return this.clearScanDataAfterProcessing; }
				set { this.clearScanDataAfterProcessing = value; }
			}

			public bool PolarizationTimeVariationAcquisitionCheck
			{
				get { return this.polarizationTimeVariationAcquisitionCheck; }
				set { this.polarizationTimeVariationAcquisitionCheck = value; }
			}

			#endregion
		}

		#endregion
	}
}
