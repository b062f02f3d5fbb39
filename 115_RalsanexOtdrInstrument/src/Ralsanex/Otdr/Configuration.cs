using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
	namespace Instrument
	{

		/// <summary>
		/// Configures an OTDR instrument.
		/// </summary>
        // If the attribute below is set to true then all the public
        // methods are exported into a COM type library.
        [ComVisible(true)]
		[Serializable, Guid("2796648C-9949-42CA-8BF3-53B61130AC44"), XmlType("OtdrInstrumentConfiguration")]
		public class Configuration : Ralsanex.Kernos.Instrument.Configuration
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public Configuration()
			{
				// New instances start with empty collections; the rest of the class relies on
				// these three never being null.
				physicalEvents = new PhysicalEventCollection();
				physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
				configurationByWavelength = new ConfigurationWavelengthCollection();
			}

			[CLSCompliant(false)]
			protected Configuration(ISerializationInfo info, StreamingContext context)
				: base(info, context)
			{
				// Keys are read in order, and the first missing one raises a
				// SerializationException that is swallowed. Every field after it keeps its
				// field-initializer default: numberOfAverages stays 1, firstConnectorLossTolerance
				// 2.5 and numericFilter true. New keys therefore belong at the end of this list,
				// so older streams still restore everything before them. Fields are assigned
				// directly, so the property setter checks do not run on this path.
				try
				{
					wavelength = info.GetDouble("wavelength");
					range = info.GetDouble("range");
					pulse = info.GetDouble("pulse");
					fiberCode = (FiberCode)info.GetInt32("fiberCode");
					acquisitionTime = (TimeSpan)info.GetValue("acquisitionTime", typeof(TimeSpan));
					numberOfAverages = info.GetInt32("numberOfAverages");
					firstConnectorLossTolerance = info.GetDouble("firstConnectorLossTolerance");
					acquisitionMode = (AcquisitionMode)info.GetInt32("acquisitionMode");
					sourceWavelength = info.GetDouble("sourceWavelength");
					sourceModulation = info.GetBoolean("sourceModulation");
					sourceModulationValue = info.GetDouble("sourceModulationValue");
					sourceBlinkModulation = info.GetBoolean("sourceBlinkModulation");
					sourceBlinkModulationValue = info.GetDouble("sourceBlinkModulationValue");
					vflModulation = info.GetBoolean("vflModulation");
					vflModulationValue = info.GetDouble("vflModulationValue");
					highResolution = info.GetBoolean("highResolution");
					acquisitionOffset = info.GetDouble("acquisitionOffset");
					endOfFiberDefinition = info.GetDouble("endOfFiberDefinition");
					accurateReflectanceInRealTime = info.GetBoolean("accurateReflectanceInRealTime");
					gainModeOption = (GainModeOption)info.GetInt32("gainModeOption");
					customGainMode = info.GetInt32("customGainMode");
					repetitionPeriodOption = (RepetionPeriodOption)info.GetInt32("repetitionPeriodOption");
					customRepetitionPeriod = info.GetDouble("customRepetitionPeriod");
					numericFilter = info.GetBoolean("numericFilter");
					laserDithering = info.GetBoolean("laserDithering");
					samplingResolutionOption = (SamplingResolutionOption)info.GetInt32("samplingResolutionOption");
					customNumberOfPhases = info.GetInt32("customNumberOfPhases");
					customNumberOfAddedSamples = info.GetInt32("customNumberOfAddedSamples");
					realTimeModeAcquisitionTime = (TimeSpan)info.GetValue("realTimeModeAcquisitionTime", typeof(TimeSpan));
					tailingCorrection = info.GetBoolean("tailingCorrection");
					liveFiberPower = info.GetDouble("liveFiberPower");
					physicalEvents = (PhysicalEventCollection)info.GetValue("physicalEvents", typeof(PhysicalEventCollection));
					physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)info.GetValue("physicalFiberCharacteristics", typeof(PhysicalFiberCharacteristicsCollection));
					linearisePipelineOutput = info.GetBoolean("linearisePipelineOutput");
					configurationByWavelength = (ConfigurationWavelengthCollection)info.GetValue("configurationByWavelength", typeof(ConfigurationWavelengthCollection));
				}
				catch (SerializationException)
				{
				}
				// Restores the rule that the three collections are never null, whatever the stream
				// held or wherever the reads stopped. The lookup methods below dereference
				// configurationByWavelength without a check.
				if (physicalEvents == null) physicalEvents = new PhysicalEventCollection();
				if (physicalFiberCharacteristics == null) physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
				if (configurationByWavelength == null) configurationByWavelength = new ConfigurationWavelengthCollection();
			}

			[CLSCompliant(false)]
			public override void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				// Key names must match those read in the deserialization constructor exactly.
				// Write order does not matter, since values are looked up by name. Enums are
				// stored as int and cast back on read.
				base.GetObjectData(info, context);
				info.AddValue("wavelength", wavelength);
				info.AddValue("range", range);
				info.AddValue("pulse", pulse);
				info.AddValue("fiberCode", (int)fiberCode);
				info.AddValue("acquisitionTime", (object)acquisitionTime);
				info.AddValue("numberOfAverages", numberOfAverages);
				info.AddValue("firstConnectorLossTolerance", firstConnectorLossTolerance);
				info.AddValue("acquisitionMode", (int)acquisitionMode);
				info.AddValue("sourceWavelength", sourceWavelength);
				info.AddValue("sourceModulation", sourceModulation);
				info.AddValue("sourceModulationValue", sourceModulationValue);
				info.AddValue("sourceBlinkModulation", sourceBlinkModulation);
				info.AddValue("sourceBlinkModulationValue", sourceBlinkModulationValue);
				info.AddValue("vflModulation", vflModulation);
				info.AddValue("vflModulationValue", vflModulationValue);
				info.AddValue("highResolution", highResolution);
				info.AddValue("acquisitionOffset", acquisitionOffset);
				info.AddValue("endOfFiberDefinition", endOfFiberDefinition);
				info.AddValue("accurateReflectanceInRealTime", accurateReflectanceInRealTime);
				info.AddValue("gainModeOption", (int)gainModeOption);
				info.AddValue("customGainMode", customGainMode);
				info.AddValue("repetitionPeriodOption", (int)repetitionPeriodOption);
				info.AddValue("customRepetitionPeriod", customRepetitionPeriod);
				info.AddValue("numericFilter", numericFilter);
				info.AddValue("laserDithering", laserDithering);
				info.AddValue("samplingResolutionOption", (int)samplingResolutionOption);
				info.AddValue("customNumberOfPhases", customNumberOfPhases);
				info.AddValue("customNumberOfAddedSamples", customNumberOfAddedSamples);
				info.AddValue("realTimeModeAcquisitionTime", (object)realTimeModeAcquisitionTime);
				info.AddValue("tailingCorrection", tailingCorrection);
				info.AddValue("liveFiberPower", liveFiberPower);
				info.AddValue("physicalEvents", (object)physicalEvents);
				info.AddValue("physicalFiberCharacteristics", (object)physicalFiberCharacteristics);
				info.AddValue("linearisePipelineOutput", linearisePipelineOutput);
				info.AddValue("configurationByWavelength", (object)configurationByWavelength);
			}

			/// <summary>
			/// Clones all reference members.
			/// </summary>
			protected override void CloneReferenceMembers()
			{
				base.CloneReferenceMembers();
				// Replaces the collections that the member-wise copy shares with the original by
				// copies of their own. Without this, editing a clone's events or characteristics
				// would change the source. A null field is left null.
				ICloneable cloneable = physicalEvents;
				if (cloneable != null)
				{
					physicalEvents = (PhysicalEventCollection)cloneable.Clone();
				}

				cloneable = physicalFiberCharacteristics;
				if (cloneable != null)
				{
					physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)cloneable.Clone();
				}

				cloneable = configurationByWavelength;
				if (cloneable != null)
				{
					configurationByWavelength = (ConfigurationWavelengthCollection)cloneable.Clone();
				}
			}

			/// <summary>
			/// Wavelength used to acquire a trace, in meter.
			/// </summary>
			[Unit(Unit.m)]
			public double Wavelength
			{
				set {wavelength = value;}
				get {return wavelength;}
			}
			private double wavelength;
			
			/// <summary>
			/// Range, in meter.
			/// </summary>
			[Unit(Unit.m)]
			public double Range
			{
				set {range= value;}
				get {return range;}
			}
			private double range;
			
			/// <summary>
			/// Pulse width, in seconds.
			/// </summary>
			[Unit(Unit.s)]
			public double Pulse{
				set {pulse = value;}
				get {return pulse;}
			}
			private double pulse;
			
			/// <summary>
			/// Fiber code.
			/// </summary>
			public FiberCode FiberCode{
				set {fiberCode = value;}
				get {return fiberCode;}
			}
			private FiberCode fiberCode;

			/// <summary>
			/// XmlSerializer does not write a TimeSpan in xs:duration form, so the TimeSpan
			/// property is ignored and this string carries the value instead. For example, 90
			/// seconds is written as "PT1M30S". XmlConvert.ToTimeSpan throws on text that is not a
			/// valid duration.
			/// </summary>
			[XmlElement("AcquisitionTime", DataType="duration")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string XmlAcquisitionTime
			{
				get { return System.Xml.XmlConvert.ToString(acquisitionTime); }
				set { acquisitionTime = System.Xml.XmlConvert.ToTimeSpan(value); }
			}

			/// <summary>
			/// Acquisition time.
			/// </summary>
			[XmlIgnore]
			public TimeSpan AcquisitionTime{
				set {acquisitionTime = value;}
				get {return acquisitionTime;}
			}
			private TimeSpan acquisitionTime;

			/// <summary>
			/// Number of averages.
			/// </summary>
			public int NumberOfAverages
			{
				set 
				{
					// Zero and negative counts are rejected; 1, the default, is the smallest
					// accepted value. XML loading goes through this setter; binary deserialization
					// does not.
					if (value < 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					numberOfAverages= value;
				}
				get {return numberOfAverages;}
			}
			private int numberOfAverages = 1;

			/// <summary>
			/// Tolerance to first connector loss, in dB.
			/// </summary>
			[Unit(Unit.dB)]
			public double FirstConnectorLossTolerance{
				set 
				{
					// Checked separately because NaN < 0 is false, so NaN would pass the range
					// test below.
					if (Double.IsNaN(value))
					{
						throw new ArgumentException();
					}
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					firstConnectorLossTolerance= value;
				}
				get {return firstConnectorLossTolerance;}
			}
			private double firstConnectorLossTolerance = 2.5;

			/// <summary>
			/// The type of acquisition space used when performing a measurement.
			/// </summary>
			public AcquisitionMode AcquisitionMode
			{
				set { acquisitionMode = value; }
				get { return acquisitionMode; }
			}
			private AcquisitionMode acquisitionMode;

			/// <summary>
			/// Source wavelength, in meter.
			/// </summary>
			[Unit(Unit.m)]
			public double SourceWavelength
			{
				set {sourceWavelength = value;}
				get {return sourceWavelength;}
			}
			private double sourceWavelength;

			/// <summary>
			/// Source modulation status.
			/// </summary>
			public bool SourceModulation
			{
				set {sourceModulation = value;}
				get {return sourceModulation;}
			}
			private bool sourceModulation;

			/// <summary>
			/// Source modulation value.
			/// </summary>
			[Unit(Unit.Hz)]
			public double SourceModulationValue
			{
				set 
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					sourceModulationValue= value;
				}
				get {return sourceModulationValue;}
			}
			private double sourceModulationValue;

			/// <summary>
			/// Source blink modulation status.
			/// </summary>
			public bool SourceBlinkModulation
			{
				set {sourceBlinkModulation= value;}
				get {return sourceBlinkModulation;}
			}
			private bool sourceBlinkModulation;

			/// <summary>
			/// Source blink modulation value.
			/// </summary>
			[Unit(Unit.Hz)]
			public double SourceBlinkModulationValue
			{
				set 
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					sourceBlinkModulationValue= value;
				}
				get {return sourceBlinkModulationValue;}
			}
			private double sourceBlinkModulationValue;

			/// <summary>
			/// Visible Fault Locator modulation status.
			/// </summary>
			public bool VflModulation
			{
				set {vflModulation= value;}
				get {return vflModulation;}
			}
			private bool vflModulation;

			/// <summary>
			/// Visible Fault Locator modulation value.
			/// </summary>
			[Unit(Unit.Hz)]
			public double VflModulationValue
			{
				set 
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					vflModulationValue= value;
				}
				get {return vflModulationValue;}
			}
			private double vflModulationValue;

			/// <summary>
			/// High resolution mode status.
			/// </summary>
			public bool HighResolution
			{
				set {highResolution= value;}
				get {return highResolution;}
			}
			private bool highResolution;

			/// <summary>
			/// Acquisition offset trimming length, in meter.
			/// </summary>
			[Unit(Unit.m)]
			public double AcquisitionOffset
			{
				set
				{
					// NaN is rejected first for the same reason: it would pass the value < 0 test.
					if (Double.IsNaN(value))
					{
						throw new ArgumentException();
					}
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException();
					}
					acquisitionOffset= value;
				}
				get {return acquisitionOffset;}
			}
			private double acquisitionOffset;

			/// <summary>
			/// Gets or sets the end of fiber definition, in decibel
			/// </summary>
			[Unit(Unit.dB)]
			public double EndOfFiberDefinition
			{
				set {endOfFiberDefinition = value;}
				get {return endOfFiberDefinition;}
			}
			private double endOfFiberDefinition = 5;

			/// <summary>
			/// High accuracy reflectance in real time mode status.
			/// </summary>
			public bool AccurateReflectanceInRealTime
			{
				set {accurateReflectanceInRealTime= value;}
				get {return accurateReflectanceInRealTime;}
			}
			private bool accurateReflectanceInRealTime;

			/// <summary>
			/// Gets or sets the gain option.
			/// </summary>
			public GainModeOption GainModeOption
			{ 
				set {gainModeOption = value;}
				get {return gainModeOption;}
			}
			private GainModeOption gainModeOption;

			/// <summary>
			/// Gets or sets a custom gain mode.
			/// </summary>
			/// <remarks>
			/// This property takes effect only in direct instrument access mode.
			/// </remarks>
			public int CustomGainMode
			{
				set {customGainMode = value;}
				get {return customGainMode;}
			}
			private int customGainMode;

			/// <summary>
			/// Gets or sets the repetition period option.
			/// </summary>
			public RepetionPeriodOption RepetitionPeriodOption
			{ 
				set {repetitionPeriodOption = value;}
				get {return repetitionPeriodOption;}
			}
			private RepetionPeriodOption repetitionPeriodOption;

			/// <summary>
			/// Gets or sets a custom repetition period.
			/// </summary>
			/// <remarks>
			/// This value takes effect only if <see cref="RepetitionPeriodOption"/> is <see cref="Instrument.RepetionPeriodOption.Custom"/>.
			/// </remarks>
			[Unit(Unit.s)]
			public double CustomRepetitionPeriod
			{
				set {customRepetitionPeriod = value;}
				get {return customRepetitionPeriod;}
			}
			private double customRepetitionPeriod;

			/// <summary>
			/// Gets or sets the numeric filter state.
			/// </summary>
			public bool NumericFilter
			{ 
				set { numericFilter = value; }
				get { return numericFilter; }
			}
			private bool numericFilter = true;

			/// <summary>
			/// Gets or sets the laser dithering state.
			/// </summary>
			public bool LaserDithering
			{
				set { laserDithering = value; }
				get { return laserDithering; }
			}
			private bool laserDithering = true;

			/// <summary>
			/// Gets or sets the sampling resolution option.
			/// </summary>
			public SamplingResolutionOption SamplingResolutionOption
			{
				set {samplingResolutionOption = value;}
				get {return samplingResolutionOption;}
			}
			private SamplingResolutionOption samplingResolutionOption;

			/// <summary>
			/// Gets the number of phases when custom phases/added samples mode is on.
			/// </summary>
			public int CustomNumberOfPhases
			{
				get {return customNumberOfPhases;}
			}
			/// <summary>
			/// The default pair is (1, 1). SetCustomNumberOfPhases keeps both values at least 1,
			/// though binary deserialization restores them unchecked.
			/// </summary>
			private int customNumberOfPhases = 1;
			
			/// <summary>
			/// Gets the number of added samples when custom phases/added samples mode is on.
			/// </summary>
			public int CustomNumberOfAddedSamples
			{
				get {return customNumberOfAddedSamples;}
			}
			private int customNumberOfAddedSamples = 1;

			/// <summary>
			/// Sets a custom number of phases and number of added samples for the custom phase/added sample sampling resolution mode.
			/// </summary>
			public void SetCustomNumberOfPhases(int numberOfPhases, int numberOfAddedSamples)
			{
				if (numberOfPhases <= 0)
				{
					throw new ArgumentOutOfRangeException("numberOfPhases");
				}
				if (numberOfAddedSamples <= 0)
				{
					throw new ArgumentOutOfRangeException("numberOfAddedSamples");
				}
				// With more than one added sample the phase count is forced to 1, after both
				// arguments have been checked. So (4, 3) stores (1, 3), (4, 1) stores (4, 1), and
				// (0, 3) still throws.
				if(numberOfAddedSamples > 1)
				{
					numberOfPhases = 1;
				}

				customNumberOfPhases = numberOfPhases;
				customNumberOfAddedSamples = numberOfAddedSamples;
			}

            #region Phase added samples structure
            /// <summary>
            /// Represents a number of phases and a number of added samples.
            /// </summary>
            [ComVisible(false)]
            public struct PhasesAddedSamples
            {
                /// <summary>
                /// Creates a new instance.
                /// </summary>
                public PhasesAddedSamples(int numberOfPhases, int numberOfAddedSamples)
                {
                    this.numberOfPhases = numberOfPhases;
                    this.numberOfAddedSamples = numberOfAddedSamples;
                }

                /// <summary>
                /// Gets or sets the number of phases.
                /// </summary>
                public int NumberOfPhases
                {
                    set { numberOfPhases = value; }
                    get { return numberOfPhases; }
                }
                private int numberOfPhases;

                /// <summary>
                /// Gets or sets the number of added samples.
                /// </summary>
                public int NumberOfAddedSamples
                {
                    set { numberOfAddedSamples = value; }
                    get { return numberOfAddedSamples; }
                }
                private int numberOfAddedSamples;

                /// <summary>
                /// Tests whether the two structures are equal.
                /// </summary>
                public override bool Equals(object obj)
                {
                    // Any other type, including null, compares unequal.
                    if (obj is PhasesAddedSamples)
                    {
                        PhasesAddedSamples phasesAddedSamples = (PhasesAddedSamples)obj;
                        if (numberOfPhases == phasesAddedSamples.numberOfPhases
                            && numberOfAddedSamples == phasesAddedSamples.numberOfAddedSamples)
                        {
                            return true;
                        }
                    }
                    return false;
                }

                /// <summary>
                /// Tests whether the two structures are equal.
                /// </summary>
                public static bool operator ==(PhasesAddedSamples left, PhasesAddedSamples right)
                {
                    // Compares the same two fields as Equals; the two must stay in step so that ==
                    // and Equals agree.
                    return left.numberOfPhases == right.numberOfPhases
                        && left.numberOfAddedSamples == right.numberOfAddedSamples;
                }

                /// <summary>
                /// Tests whether the two structures are equal.
                /// </summary>
                public static bool operator !=(PhasesAddedSamples left, PhasesAddedSamples right)
                {
                    return !(left == right);
                }

                /// <summary>
                /// Returns the hash code.
                /// </summary>
                public override int GetHashCode()
                {
                    // Equal pairs give equal hashes, but swapped pairs collide: (2, 3) and (3, 2)
                    // both hash to 1.
                    return numberOfPhases ^ numberOfAddedSamples;
                }

            }
            #endregion // Phase added samples structure

            /// <summary>
			///Gets or sets custom number of phases and number of added samples.
			/// </summary>
			[ComVisible(false)]
			public PhasesAddedSamples CustomPhasesAddedSamples
			{
				// Goes through SetCustomNumberOfPhases, so a value can come back changed: setting
				// (4, 3) reads back as (1, 3). Being read-write, this is the property
				// XmlSerializer writes and reads for the pair; the two get-only properties above
				// are not serialized to XML.
				set {SetCustomNumberOfPhases(value.NumberOfPhases, value.NumberOfAddedSamples);}
				get {return new PhasesAddedSamples(CustomNumberOfPhases, CustomNumberOfAddedSamples);}
			}

			[XmlIgnore]
			public TimeSpan RealTimeModeAcquisitionTime
			{
				get {return realTimeModeAcquisitionTime;}
				set {realTimeModeAcquisitionTime = value;}
			}
			private TimeSpan realTimeModeAcquisitionTime;

			/// <summary>
			/// Same duration mapping as XmlAcquisitionTime, applied to RealTimeModeAcquisitionTime.
			/// </summary>
			[XmlElement("RealTimeModeAcquisitionTime", DataType="duration")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string XmlRealTimeModeAcquisitionTime
			{
				get {return System.Xml.XmlConvert.ToString(realTimeModeAcquisitionTime);}
				set {realTimeModeAcquisitionTime = System.Xml.XmlConvert.ToTimeSpan(value);}
			}

			/// <summary>
			/// Gets or sets the value indicating whether to perform the tailing correction.
			/// </summary>
			public bool TailingCorrection
			{
				get { return tailingCorrection; }
				set { tailingCorrection = value; }
			}
			private bool tailingCorrection = true;

			/// <summary>
			/// Gets or sets the live fiber detection threshold.
			/// </summary>
			[Unit(Unit.W)]
			public double LiveFiberPower
			{
				set {liveFiberPower = value;}
				get {return liveFiberPower;}
			}
			/// <summary>
			/// Defaults to NaN rather than 0, and the setter accepts any value, NaN included.
			/// </summary>
			private double liveFiberPower = Double.NaN;

			/// <summary>
			/// Gets or sets the physical event collection.
			/// </summary>
			/// <remarks>
			/// This property takes effect only in direct instrument access mode.
			/// </remarks>
			public PhysicalEventCollection PhysicalEvents{
				set 
				{
					// Null is rejected to keep the collection non-null, which the constructors
					// also ensure.
					if (value == null)
					{
						throw new ArgumentNullException();
					}
					physicalEvents= value;
				}
				get {return physicalEvents;}
			}
			private PhysicalEventCollection physicalEvents;

			/// <summary>
			/// Gets or sets the physical fiber characteristics collection.
			/// </summary>
			/// <remarks>
			/// This property takes effect only in direct instrument access mode.
			/// </remarks>
			public PhysicalFiberCharacteristicsCollection PhysicalFiberCharacteristics{
				set 
				{
					if (value == null)
					{
						throw new ArgumentNullException();
					}
					physicalFiberCharacteristics= value;
				}
				get {return physicalFiberCharacteristics;}
			}
			private PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics;
			
			/// <summary>
			/// Gets or sets the value indicating whether to chain a linearization filter to the output of the acquisition pipeline.
			/// </summary>
			/// <remarks>
			/// The linearization is performed on the final acquisition result. This option does not
			/// have an influence on the IIR filter placed in the acquisition pipeline that performs
			/// a dynamic range increase, for example. If no other IIR filters are placed after the
			/// one used for the linearization, the linearization does not affect the signal to noise
			/// ratio.
			/// </remarks>
			public bool LinearisePipelineOutput
			{
				get { return linearisePipelineOutput; }
				set { linearisePipelineOutput = value; }
			}
			private bool linearisePipelineOutput;

			/// <summary>
			/// Gets or sets a collection of wavelength-specific configurations.
			/// </summary>
			/// <remarks>
			/// The instrument drivers provides global support for physical fiber
			/// characteristics that are valid for all wavelengths. Additionally to this,
			/// the configuration wavelength collection <see cref="ConfigurationByWavelength"/>
			/// allows the use of physical fiber characteristics that are specific to a wavelength.
			/// </remarks>
			/// <seealso cref="ConfigurationWavelength"/>
			/// <seealso cref="ConfigurationWavelength.PhysicalFiberCharacteristics"/>
			/// <seealso cref="PhysicalEvents"/>
			/// <seealso cref="IsPhysicalNodesDefinition"/>
			public ConfigurationWavelengthCollection ConfigurationByWavelength{
				set 
				{
					if (value == null)
					{
						throw new ArgumentNullException();
					}
					configurationByWavelength= value;
				}
				get {return configurationByWavelength;}
			}
			private ConfigurationWavelengthCollection configurationByWavelength;

			/// <summary>
			/// Tests whether a physical node definition is available for the specified wavelength.
			/// </summary>
			/// <param name="wavelength">The wavelength to be tested.</param>
			/// <returns>Return <b>true</b> if a physical event node definition is in the <see cref="ConfigurationByWavelength"/> for the specified wavelength, otherwise <b>false</b>.</returns>
			public bool IsPhysicalNodesDefinition(double wavelength)
			{
				// configurationByWavelength is never null here, because the constructors and the
				// setter keep it set.
				ConfigurationWavelength con = configurationByWavelength.FindConfiguration(wavelength);
				if (con != null)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Gets the physical fiber characteristics definitions for a specified wavelength.
			/// </summary>
			/// <remarks>
			/// The returned collection is either found in the <see cref="ConfigurationWavelength"/> collection <see cref="ConfigurationByWavelength"/>
			/// or <see cref="PhysicalFiberCharacteristics"/> is returned if no specific definition is found in <see cref="ConfigurationByWavelength"/>.
			/// </remarks>
			public PhysicalFiberCharacteristicsCollection FindPhysicalFiberCharacteristicsForWavelength(double wavelength)
			{
				ConfigurationWavelength con = configurationByWavelength.FindConfiguration(wavelength);
				if (con != null)
				{
					// Returns the stored collection itself, not a copy, so changes made by the
					// caller alter this configuration.
					return con.PhysicalFiberCharacteristics;
				}
				// Used when no wavelength-specific entry matches within WavelengthEpsilon.
				return physicalFiberCharacteristics;
			}

			/// <summary>
			/// Standard ISerializable entry point. It wraps the info so that both paths share the
			/// ISerializationInfo constructor and its key list.
			/// </summary>
			protected Configuration(SerializationInfo info, StreamingContext context)
				: this(new SerializationInfoWrapper(info), context)
			{
			}

			/// <summary>
			/// Standard ISerializable entry point. It forwards to the ISerializationInfo overload,
			/// which writes the base class keys first and then this class's keys.
			/// </summary>
			[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				GetObjectData(new SerializationInfoWrapper(info), context);
			}

			/// <summary>
			/// Represents a wavelength and corresponding specific acquisition settings.
			/// </summary>
			/// <seealso cref="Configuration.ConfigurationByWavelength"/>
			[Serializable()]
			public class ConfigurationWavelength : System.ICloneable, Ralsanex.Kernos.ISerializableInfo, System.Runtime.Serialization.ISerializable
			{
				/// <summary>
				/// Constructor.
				/// </summary>
				public ConfigurationWavelength()
				{
					physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
				}

				/// <summary>
				/// Gets or sets the wavelength that corresponds to the wavelength-specific acquisition settings.
				/// </summary>
				[Unit(Unit.m)]
				public double Wavelength
				{
					get {return wavelength;}
					set {wavelength = value;}
				}
				private double wavelength;

				/// <summary>
				/// Gets or sets the first physical event node of a fiber trace.
				/// </summary>
				/// <seealso cref="Configuration.PhysicalEvents"/>
				[XmlIgnore]
				public PhysicalEventNode FirstPhysicalEventNode
				{
					get {return firstPhysicalEventNode;}
					set {firstPhysicalEventNode = value;}
				}
				private PhysicalEventNode firstPhysicalEventNode;

				/// <summary>
				/// Gets or sets the physical fiber characteristics collection.
				/// </summary>
				/// <seealso cref="Configuration.PhysicalFiberCharacteristics"/>
				/// <seealso cref="PhysicalFiberCharacteristicsGroup"/>
				/// <seealso cref="PhysicalFiberCharacteristicsCollection"/>
				public PhysicalFiberCharacteristicsCollection PhysicalFiberCharacteristics{
					set 
					{
						if (value == null)
						{
							throw new ArgumentNullException();
						}
						physicalFiberCharacteristics= value;
					}
					get {return physicalFiberCharacteristics;}
				}
				private PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics;

				[CLSCompliant(false)]
				protected ConfigurationWavelength(ISerializationInfo info, StreamingContext context)
				{
                    // Same pattern as the outer class: a missing key ends the reads, later fields
                    // keep their defaults, and the collection is recreated below if it was not
                    // read.
                    try
                    {
                        wavelength = info.GetDouble("wavelength");
                        // FirstPhysicalEventNode is XmlIgnore, so it is carried only by this
                        // binary path, and it may be null.
                        firstPhysicalEventNode = (PhysicalEventNode)info.GetValue("firstPhysicalEventNode", typeof(PhysicalEventNode));
                        physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)info.GetValue("physicalFiberCharacteristics", typeof(PhysicalFiberCharacteristicsCollection));
                    }
                    catch (SerializationException)
                    {
                    }
                    if (physicalFiberCharacteristics == null) physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
                    
                }

				[CLSCompliant(false)]
				public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
				{
					info.AddValue("wavelength", wavelength);
					info.AddValue("firstPhysicalEventNode", (object)firstPhysicalEventNode);
					info.AddValue("physicalFiberCharacteristics", (object)physicalFiberCharacteristics);
				}

                [EditorBrowsable(EditorBrowsableState.Never)]
                [OnDeserialized]
                internal void OnDeserialized(StreamingContext context)
                {
                    // handle legacy objects without collection
                    if (physicalFiberCharacteristics == null) physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
                }

				/// <summary>
				/// Creates an exact copy of this object.
				/// </summary>
				public virtual object Clone()
				{
					// MemberwiseClone shares the node and the collection with this instance;
					// CloneReferenceMembers on the copy then gives it its own.
					ConfigurationWavelength copy = (ConfigurationWavelength)MemberwiseClone();
					copy.CloneReferenceMembers();
					return copy;
				}

				/// <summary>
				/// Clones all reference members in a derived class.
				/// </summary>
				protected virtual void CloneReferenceMembers()
				{
					ICloneable cloneable = firstPhysicalEventNode;
					if (cloneable != null)
					{
						firstPhysicalEventNode = (PhysicalEventNode)cloneable.Clone();
					}

					cloneable = physicalFiberCharacteristics;
					if (cloneable != null)
					{
						physicalFiberCharacteristics= (PhysicalFiberCharacteristicsCollection)cloneable.Clone();
					}
				}

				protected ConfigurationWavelength(SerializationInfo info, StreamingContext context)
					: this(new SerializationInfoWrapper(info), context)
				{
				}

				[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
				public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
				{
					GetObjectData(new SerializationInfoWrapper(info), context);
				}
			}

			/// <summary>
			/// A collection of <see cref="ConfigurationWavelength"/> objects.
			/// </summary>
			/// <seealso cref="ConfigurationWavelength"/>
			/// <seealso cref="Configuration.ConfigurationByWavelength"/>
			[Serializable()]
			public class ConfigurationWavelengthCollection : System.Collections.ObjectModel.Collection<ConfigurationWavelength>, System.ICloneable, Ralsanex.Kernos.ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback, System.Runtime.Serialization.ISerializable
			{
				#region Serialisation

				/// <summary>
				/// Constructor.
				/// </summary>
				public ConfigurationWavelengthCollection()
				{
				}

				/// <summary>
				/// Constructor.
				/// </summary>
				public ConfigurationWavelengthCollection(System.Collections.Generic.IList<ConfigurationWavelength> list)
					: base(list)
				{
				}

				[CLSCompliant(false)]
				protected ConfigurationWavelengthCollection(ISerializationInfo info, StreamingContext context)
				{
					if (info == null)
					{
						throw new ArgumentNullException("info");
					}
					// Items are only parked here. The array's elements may not be fully
					// deserialized while this constructor runs, so they are added in
					// OnDeserialization once the whole graph is complete.
					loadedItems = (ConfigurationWavelength[])info.GetValue("items", typeof(ConfigurationWavelength[]));
				}

				protected ConfigurationWavelengthCollection(SerializationInfo info, StreamingContext context)
					: this(new SerializationInfoWrapper(info), context)
				{
				}

				/// <summary>
				/// Completes the deserialization.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never)]
				public virtual void OnDeserialization(object sender)
				{
					// loadedItems is null for collections built by the public constructors, so
					// this is a no-op for them.
					if (loadedItems != null)
					{
						foreach (ConfigurationWavelength phys in loadedItems)
						{
							Add(phys);
						}
						// Cleared so that a second callback does not add the items again.
						loadedItems = null;
					}
				}

				private ConfigurationWavelength[]  loadedItems;

				/// <summary>
				/// Stores the collection objects to a serialization info object.
				/// </summary>
				[CLSCompliant(false)]
				public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
				{
					if (info == null)
					{
						throw new ArgumentNullException("info");
					}
					// The contents are stored as a snapshot array under "items", the key the
					// deserialization constructor reads.
					ConfigurationWavelength[] items = new ConfigurationWavelength[Count];
					CopyTo(items, 0);
					info.AddValue("items", (object)items);
				}

				[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
				public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
				{
					GetObjectData(new SerializationInfoWrapper(info), context);
				}

				#endregion // Serialisation

				/// <summary>
				/// Creates a deep copy.
				/// </summary>
				public virtual object Clone()
				{
					// A fresh collection is built and each entry is cloned, so the copy shares no
					// ConfigurationWavelength with the original.
					ConfigurationWavelengthCollection copy = new ConfigurationWavelengthCollection();
					foreach (ConfigurationWavelength item in Items)
					{
						ICloneable cloneable = item;
						if (cloneable != null)
						{
							copy.Add((ConfigurationWavelength)cloneable.Clone());
						}
						else
						{
							// Reached only for null entries, which are kept as null at the same
							// position.
							copy.Add(item);
						}
					}
					return copy;
				}

				/// <summary>
				/// Finds the <see cref="ConfigurationWavelength"/> for a given wavelength.
				/// </summary>
				/// <param name="wavelength">The wavelength for which to find the <see cref="ConfigurationWavelength"/>.</param>
				/// <returns>The <see cref="ConfigurationWavelength"/> found for a given wavelength.</returns>
				public ConfigurationWavelength FindConfiguration(double wavelength)
				{
					ConfigurationWavelength configurationWavelength = null;
					foreach (ConfigurationWavelength item in this)
					{
						// The loop does not stop at the first hit, so when several entries lie
						// within WavelengthEpsilon the last one in collection order is returned.
						// An empty collection or no match returns null.
						if (Math.Abs(wavelength - item.Wavelength) < WavelengthEpsilon)
						{
							configurationWavelength = item;
						}
					}
					return configurationWavelength;
				}

				/// <summary>
				/// Wavelengths are in meters, so 1e-11 m is 0.01 nm. For example, 1550e-9 and
				/// 1550.005e-9 match (difference 5e-12), while 1550e-9 and 1550.02e-9 do not.
				/// </summary>
				internal const double WavelengthEpsilon = 1e-11;
			}
		}//class Configuration


		/// <summary>
		/// Configures an OTDR instrument.
		/// </summary>
        // If the attribute below is set to true then all the public
        // methods are exported into a COM type library.
        [ComVisible(true)]
		[Serializable, Guid("EC803242-3256-41C6-8020-C9D09F79D864")]
		public class Configuration7000 : Configuration
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public Configuration7000()
			{
			}

			/// <summary>
			/// Adds no fields, so only the base keys are read. The constructor must still exist for
			/// the serializer to rebuild this type.
			/// </summary>
			[CLSCompliant(false)]
			protected Configuration7000(ISerializationInfo info, StreamingContext context)
                : base(info, context)
			{
                // This space intentionally left blank
			}

			[CLSCompliant(false)]
			public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
				base.GetObjectData (info, context);
			}

			/// <summary>
			/// Needed on this concrete type as well, since the serializer looks up the
			/// (SerializationInfo, StreamingContext) constructor on the type it creates.
			/// </summary>
			protected Configuration7000(SerializationInfo info, StreamingContext context)
				: this(new SerializationInfoWrapper(info), context)
			{
			}

			[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				GetObjectData(new SerializationInfoWrapper(info), context);
			}

			/// <summary>
			/// Gets or sets the frequency [Hz] of the channel a tunable module acquires on.
			/// </summary>
			public double Frequency { get; set; }

			/// <summary>
			/// Gets or sets the output port the acquisition uses (1: the MPO input port).
			/// </summary>
			public int OutputPort { get; set; }

		}//class Configuration7000
	}
}
