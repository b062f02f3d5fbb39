using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	using Ralsanex.Kernos.Optical;

	/// <summary>
	/// This class represents the LaserEeprom.
	/// </summary>
	[Serializable()]
	[EepromFieldAttribute("fiberCode", ModifyFiberCode = true)]
	[EepromGuidAttribute("{23B6EC63-0F33-4CB2-B578-1A2D5CB7F923}")]
	public class Laser : EepromBase, System.Runtime.Serialization.ISerializable
	{
		#region Private variables

		private PulseCollection pulses;
		private FresnelCorrectionCollection fresnelCorrectionList;
		private int identifier;
		private double nominalWavelength;
		private double maxDutyCycle;
		private double cwModeDutyCycle;
		private double cwModePulse;
		private double iop;
		private double exactWavelength;
		private double vFoward;
		private CalibrationStatus vFowardCalibrationStatus;
		private double peakPower;
		private double typicalLaserReflectance;
		private bool tecPresent;
		private short tecDacCode;
		private CalibrationStatus incidentApdPowerCalibrationStatus;
		private byte apdPosition;
		private double pulseRiseTime;
		private double pulseFallTime;
		private double typicalSpeckleNoise;
		private double maxPulseWidth;
		/// <summary>
		/// Defaults on these fields matter. They are the values kept when an older binary layout or
		/// serialized stream does not contain the field.
		/// </summary>
		private FiberCode fiberCode = FiberCode.MultimodeGradeIndex;
		private CalibrationStatus pulseCalibrationStatus;
		private PowerLevel powerLevel;
		private ConnectorType connectorType = ConnectorType.PC;
		private double fiberLengthToOutputConnector = 15.0;
		private int currentDitherNumberOfSteps;
		private double currentDitherUnderdrive = 1.0;
		private double currentDitherOverdrive = 1.0;
		private double laserResistance;
		private double ith;
		private double currentReferencePulseWidth = 1.0e-6;
		private double overdriveCurrentRatioAtRefPulse = 1.0;
		private double overdriveCurrentRatioSlope;
		private double maximumIop = 4.0;
		private double fiberCInjectionLevelCorrection;
		private double thermistorNominalResistance = 10000.0;
		private double thermistorNominalTemperature = 25.0;
		private double thermistorBeta = 3950.0;
		private double temperatureDitherStartPoint = 25.0;
		private double temperatureDitherStepSize;
		private byte temperatureDitherNumberOfSteps;
		private double temperatureDitherStepTime;
		private double wavelengthVsTemperatureCoefficient;
		private byte outputPort;
		private OptimizationSequenceType optimizationSequenceType;
		private PortType portType;
		private CalibrationStatus haltTestStatus = CalibrationStatus.NotApplicable;
		private TailingCorrection tailingCorrection;
		private double tecPwmDutyCycleLowBound = 0.49;
		private double tecPwmDutyCycleHighBound = 0.51;
		private double powerCheckupValue;
		private double powerCheckupPulse;
		private double speckleNoise1ns;

		/// <summary>Initializes a new instance of the
		/// Laser class.</summary>
		public Laser()
		{
			this.pulses = new PulseCollection();
			this.fresnelCorrectionList = new FresnelCorrectionCollection();
		}

		/// <summary>
		/// Initialize a new instance of the Laser class.
		/// </summary>
		/// <param name="info">The serialization info object that contains all the
		/// information to make a deep copy.</param>
		/// <param name="context">The streaming context for the serialization.</param>
		[CLSCompliant(false)]
		protected Laser(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			if (null == info)
				throw new System.ArgumentNullException("info");

			// Keys are read in the order they were added. A stream produced before a key existed
			// throws on that key. Every field after it then keeps its initializer value, such as
			// 15.0 m or a beta of 3950, or zero. New keys must therefore be appended at the end,
			// both here and in GetObjectData.
			try
			{
				// The collections are taken from the serialized graph as they are.
				// CloneReferenceMembers replaces them afterwards when a clone is made.
				this.pulses = (PulseCollection) info.GetValue("pulses", typeof(PulseCollection));
				this.fresnelCorrectionList = (FresnelCorrectionCollection) info.GetValue("fresnelCorrectionList", typeof(FresnelCorrectionCollection));
				this.identifier = info.GetInt32("identifier");
				this.nominalWavelength = info.GetDouble("nominalWavelength");
				this.maxDutyCycle = info.GetDouble("maxDutyCycle");
				this.cwModeDutyCycle = info.GetDouble("cwModeDutyCycle");
				this.cwModePulse = info.GetDouble("cwModePulse");
				this.iop = info.GetDouble("iop");
				this.exactWavelength = info.GetDouble("exactWavelength");
				this.vFoward = info.GetDouble("vFoward");
				this.vFowardCalibrationStatus = (CalibrationStatus) info.GetInt32("vFowardCalibrationStatus");
				this.peakPower = info.GetDouble("peakPower");
				this.typicalLaserReflectance = info.GetDouble("typicalLaserReflectance");
				this.tecPresent = info.GetBoolean("tecPresent");
				this.tecDacCode = info.GetInt16("tecDacCode");
				this.incidentApdPowerCalibrationStatus = (CalibrationStatus) info.GetInt32("incidentApdPowerCalibrationStatus");
				this.apdPosition = info.GetByte("apdPosition");
				this.pulseRiseTime = info.GetDouble("pulseRiseTime");
				this.pulseFallTime = info.GetDouble("pulseFallTime");
				this.typicalSpeckleNoise = info.GetDouble("typicalSpeckleNoise");
				this.maxPulseWidth = info.GetDouble("maxPulseWidth");
				this.fiberCode = (FiberCode) info.GetInt32("fiberCode");
				this.pulseCalibrationStatus = (CalibrationStatus) info.GetInt32("pulseCalibrationStatus");
				this.powerLevel = (PowerLevel) info.GetInt32("powerLevel");
				this.connectorType = (ConnectorType) info.GetInt32("connectorType");
				this.fiberLengthToOutputConnector = info.GetDouble("fiberLengthToOutputConnector");
				this.currentDitherNumberOfSteps = info.GetInt32("currentDitherNumberOfSteps");
				this.currentDitherUnderdrive = info.GetDouble("currentDitherUnderdrive");
				this.currentDitherOverdrive = info.GetDouble("currentDitherOverdrive");
				this.laserResistance = info.GetDouble("laserResistance");
				this.ith = info.GetDouble("ith");
				this.currentReferencePulseWidth = info.GetDouble("currentReferencePulseWidth");
				this.overdriveCurrentRatioAtRefPulse = info.GetDouble("overdriveCurrentRatioAtRefPulse");
				this.overdriveCurrentRatioSlope = info.GetDouble("overdriveCurrentRatioSlope");
				this.maximumIop = info.GetDouble("maximumIop");
				this.fiberCInjectionLevelCorrection = info.GetDouble("fiberCInjectionLevelCorrection");
				this.thermistorNominalResistance = info.GetDouble("thermistorNominalResistance");
				this.thermistorNominalTemperature = info.GetDouble("thermistorNominalTemperature");
				this.thermistorBeta = info.GetDouble("thermistorBeta");
				this.temperatureDitherStartPoint = info.GetDouble("temperatureDitherStartPoint");
				this.temperatureDitherStepSize = info.GetDouble("temperatureDitherStepSize");
				this.temperatureDitherNumberOfSteps = info.GetByte("temperatureDitherNumberOfSteps");
				this.temperatureDitherStepTime = info.GetDouble("temperatureDitherStepTime");
				this.wavelengthVsTemperatureCoefficient = info.GetDouble("wavelengthVsTemperatureCoefficient");
				this.outputPort = info.GetByte("outputPort");
				this.optimizationSequenceType= (OptimizationSequenceType) info.GetInt32("optimizationSequenceType");
				this.portType = (PortType) info.GetInt32("portType");
				this.haltTestStatus = (CalibrationStatus) info.GetInt32("haltTestStatus");
				this.tailingCorrection = (TailingCorrection) info.GetValue("tailingCorrection", typeof(TailingCorrection));
				this.tecPwmDutyCycleLowBound = info.GetDouble("tecPwmDutyCycleLowBound");
				this.tecPwmDutyCycleHighBound = info.GetDouble("tecPwmDutyCycleHighBound");
				this.powerCheckupValue = info.GetDouble("powerCheckupValue");
				this.powerCheckupPulse = info.GetDouble("powerCheckupPulse");
				this.speckleNoise1ns = info.GetDouble("speckleNoise1ns");
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
				// Do nothing. it's ok to have a serialization exception.
			}
		}

		/// <summary>
		/// Get object data to provide a deep clone.
		/// </summary>
		/// <param name="info">The serialization info object that contains all the
		/// information to make a deep copy.</param>
		/// <param name="context">The streaming context for the serialization.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base class writes its own values first. Key names must stay identical to those
			// read in the protected constructor, because a renamed key silently cuts off reading
			// at that point.
			base.GetObjectData(info, context);
			
			// The order of these calls matches the read order in the constructor. Keep new keys
			// last so that older readers stop as late as possible.
			info.AddValue("pulses", this.pulses);
			info.AddValue("fresnelCorrectionList", this.fresnelCorrectionList);
			info.AddValue("identifier", this.identifier);
			info.AddValue("nominalWavelength", this.nominalWavelength);
			info.AddValue("maxDutyCycle", this.maxDutyCycle);
			info.AddValue("cwModeDutyCycle", this.cwModeDutyCycle);
			info.AddValue("cwModePulse", this.cwModePulse);
			info.AddValue("iop", this.iop);
			info.AddValue("exactWavelength", this.exactWavelength);
			info.AddValue("vFoward", this.vFoward);
			// Enums are stored as int and cast back on read, so renumbering any of these enums
			// changes the meaning of values already stored.
			info.AddValue("vFowardCalibrationStatus", (int) this.vFowardCalibrationStatus);
			info.AddValue("peakPower", this.peakPower);
			info.AddValue("typicalLaserReflectance", this.typicalLaserReflectance);
			info.AddValue("tecPresent", this.tecPresent);
			info.AddValue("tecDacCode", this.tecDacCode);
			info.AddValue("incidentApdPowerCalibrationStatus", (int) this.incidentApdPowerCalibrationStatus);
			info.AddValue("apdPosition", this.apdPosition);
			info.AddValue("pulseRiseTime", this.pulseRiseTime);
			info.AddValue("pulseFallTime", this.pulseFallTime);
			info.AddValue("typicalSpeckleNoise", this.typicalSpeckleNoise);
			info.AddValue("maxPulseWidth", this.maxPulseWidth);
			info.AddValue("fiberCode", (int) this.fiberCode);
			info.AddValue("pulseCalibrationStatus", (int) this.pulseCalibrationStatus);
			info.AddValue("powerLevel", (int) this.powerLevel);
			info.AddValue("connectorType", (int) this.connectorType);
			info.AddValue("fiberLengthToOutputConnector", this.fiberLengthToOutputConnector);
			info.AddValue("currentDitherNumberOfSteps", this.currentDitherNumberOfSteps);
			info.AddValue("currentDitherUnderdrive", this.currentDitherUnderdrive);
			info.AddValue("currentDitherOverdrive", this.currentDitherOverdrive);
			info.AddValue("laserResistance", this.laserResistance);
			info.AddValue("ith", this.ith);
			info.AddValue("currentReferencePulseWidth", this.currentReferencePulseWidth);
			info.AddValue("overdriveCurrentRatioAtRefPulse", this.overdriveCurrentRatioAtRefPulse);
			info.AddValue("overdriveCurrentRatioSlope", this.overdriveCurrentRatioSlope);
			info.AddValue("maximumIop", this.maximumIop);
			info.AddValue("fiberCInjectionLevelCorrection", this.fiberCInjectionLevelCorrection);
			info.AddValue("thermistorNominalResistance", this.thermistorNominalResistance);
			info.AddValue("thermistorNominalTemperature", this.thermistorNominalTemperature);
			info.AddValue("thermistorBeta", this.thermistorBeta);
			info.AddValue("temperatureDitherStartPoint", this.temperatureDitherStartPoint);
			info.AddValue("temperatureDitherStepSize", this.temperatureDitherStepSize);
			info.AddValue("temperatureDitherNumberOfSteps", this.temperatureDitherNumberOfSteps);
			info.AddValue("temperatureDitherStepTime", this.temperatureDitherStepTime);
			info.AddValue("wavelengthVsTemperatureCoefficient", this.wavelengthVsTemperatureCoefficient);
			info.AddValue("outputPort", this.outputPort);
			info.AddValue("optimizationSequenceType", (int) this.optimizationSequenceType);
			info.AddValue("portType", (int) this.portType);
			info.AddValue("haltTestStatus", (int) this.haltTestStatus);
			info.AddValue("tailingCorrection", this.tailingCorrection);
			info.AddValue("tecPwmDutyCycleLowBound", this.tecPwmDutyCycleLowBound);
			info.AddValue("tecPwmDutyCycleHighBound", this.tecPwmDutyCycleHighBound);
			info.AddValue("powerCheckupValue", this.powerCheckupValue);
			info.AddValue("powerCheckupPulse", this.powerCheckupPulse);
			info.AddValue("speckleNoise1ns", this.speckleNoise1ns);
		}

		/// <summary>
		/// Used to re-clone two objects references during cloning process
		/// not done in the copy constructor of the serialization
  		/// (basically this copies the first value and a second
		/// instance of the first object gets cloned in the serialization process) 
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			// After the serialization copy, both collections are cloned again so that the copy and
			// the source never share a PulseCollection or FresnelCorrectionCollection instance. A
			// null collection is left as null.
			base.CloneReferenceMembers();

			ICloneable clone = this.pulses;

			if(null != clone)
				this.pulses = (PulseCollection)clone.Clone();

			clone = this.fresnelCorrectionList;

			if(null != clone)
				this.fresnelCorrectionList = (FresnelCorrectionCollection)clone.Clone();
			
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets an instance of the PulseCollection class that provides the
		/// pulses for a particular laser.
		/// </summary>
		public PulseCollection Pulses
		{
			get
			{
				return this.pulses;
			}
			set
			{
				// Both collections are never null after construction or binary reading. The
				// setters keep that rule because Read, Write and GeneratePulse dereference them
				// without checks.
				if (null == value)
					throw new System.ArgumentNullException();
				this.pulses = value;
			}
		}

		/// <summary>
		/// Gets an instance of the FresnelCorrectionCollection class that provides the
		/// fresnel corrections for a particular laser.
		/// </summary>
		public FresnelCorrectionCollection FresnelCorrectionList
		{
			get
			{
				return this.fresnelCorrectionList;
			}
			set
			{
				if (null == value)
					throw new System.ArgumentNullException();
				this.fresnelCorrectionList = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier that uniquely identifies a particular
		/// laser.
		/// </summary>
		public int Identifier
		{
			get
			{
				return this.identifier;
			}
			set
			{
				this.identifier = value;
			}
		}

		/// <summary>
		/// Gets or sets the nominal wavelength of the laser.
		/// </summary>
		[Unit(Unit.m)]
		public double NominalWavelength
		{
			get
			{
				return this.nominalWavelength;
			}
			set
			{
				this.nominalWavelength = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser maximum duty cycle (9.3.3).
		/// </summary>
		public double MaxDutyCycle
		{
			get
			{
				return this.maxDutyCycle;
			}
			set
			{
				this.maxDutyCycle = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser CW Mode Duty Cycle (9.3.3). 
		/// </summary>
		public double CwModeDutyCycle
		{
			get
			{
				return this.cwModeDutyCycle;
			}
			set
			{
				this.cwModeDutyCycle = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser CW Mode Pulse (9.3.3).
		/// </summary>
		[Unit(Unit.s)]
		public double CwModePulse
		{
			get
			{
				return this.cwModePulse;
			}
			set
			{
				this.cwModePulse = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser Current max output (Imax) (9.3.3).
		/// </summary>
		[Unit(Unit.A)]
		public double Iop
		{
			get
			{
				return this.iop;
			}
			set
			{
				this.iop = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser exact wavelength (9.3.3).
		/// </summary>
		[Unit(Unit.m)]
		public double ExactWavelength
		{
			get
			{
				return this.exactWavelength;
			}
			set
			{
				this.exactWavelength = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser forward voltage, Vf (9.3.3).
		/// </summary>
		[Unit(Unit.V)]
		public double VFoward
		{
			get
			{
				return this.vFoward;
			}
			set
			{
				this.vFoward = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser forward voltage status.
		/// </summary>
		public CalibrationStatus VFowardCalibrationStatus
		{
			get
			{
				return this.vFowardCalibrationStatus;
			}
			set
			{
				this.vFowardCalibrationStatus = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser peak power (9.3.3).
		/// </summary>
		[Unit(Unit.W)]
		public double PeakPower
		{
			get
			{
				return this.peakPower;
			}
			set
			{
				this.peakPower = value;
			}
		}

		/// <summary>
		/// Gets or sets the typical laser reflectance.
		/// </summary>
		[Unit(Unit.dB)]
		public double TypicalLaserReflectance
		{
			get
			{
				return this.typicalLaserReflectance;
			}
			set
			{
				this.typicalLaserReflectance = value;
			}
		}

		/// <summary>
		/// Gets or sets whether there is a TEC.
		/// </summary>
		public bool TecPresent
		{
			get
			{
				return this.tecPresent;
			}
			set
			{
				this.tecPresent = value;
			}
		}

		/// <summary>
		/// Gets or sets the TEC allowed DAC code for this laser.
		/// If this field is 0, then the tec data is to be assume from
		/// the insturment's fragment.
		/// </summary>
		public short TecDacCode
		{
			get
			{
				return this.tecDacCode;
			}
			set
			{
				this.tecDacCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the incident APD power calibration status.
		/// </summary>
		public CalibrationStatus IncidentApdPowerCalibrationStatus
		{
			get
			{
				return this.incidentApdPowerCalibrationStatus;
			}
			set
			{
				this.incidentApdPowerCalibrationStatus = value;
			}
		}

		/// <summary>
		/// Gets or sets the APD position.
		/// </summary>
		public byte ApdPosition
		{
			get
			{
				return this.apdPosition;
			}
			set
			{
				this.apdPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser diode rise time.  See section 9.8.4c.
		/// </summary>
		[Unit(Unit.s)]
		public double PulseRiseTime
		{
			get
			{
				return this.pulseRiseTime;
			}
			set
			{
				this.pulseRiseTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser diode fall time. (rise time in opposite direction,
		/// same as diode rise time).  See section 9.8.4c.
		/// </summary>
		[Unit(Unit.s)]
		public double PulseFallTime
		{
			get
			{
				return this.pulseFallTime;
			}
			set
			{
				this.pulseFallTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the typical attenuation corresponding to speckle noise at 1/2 (or 180 degrees phase difference)
		/// as defined by the task force definition.  With the NST analytical method, the working definition of speckle noise
		/// is as follows:  All variations from the true curve that are less than 1.5 dB in 10 meters are considered speckle
		/// noise.  We use 5 meters in the variable computations and allow variations up to 3 dB in power.
		/// </summary>
		[Unit(Unit.dB)]
		public double TypicalSpeckleNoise
		{
			get
			{
				return this.typicalSpeckleNoise;
			}
			set
			{
				this.typicalSpeckleNoise = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum pulse width (9.3.3).
		/// </summary>
		[Unit(Unit.s)]
		public double MaxPulseWidth
		{
			get
			{
				return this.maxPulseWidth;
			}
			set
			{
				this.maxPulseWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the fiber code of the laser. (Matches module,
		/// beyond this it is just information).
		/// </summary>
		public FiberCode FiberCode
		{
			get
			{
				return this.fiberCode;
			}
			set
			{
				this.fiberCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the pulse height calibration status.
		/// </summary>
		public CalibrationStatus PulseCalibrationStatus
		{
			get
			{
				return this.pulseCalibrationStatus;
			}
			set
			{
				this.pulseCalibrationStatus = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser's power level (i.e. High or Low).
		/// </summary>
		public PowerLevel PowerLevel
		{
			get
			{
				return this.powerLevel;
			}
			set
			{
				this.powerLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets the connector type
		/// </summary>
		public ConnectorType ConnectorType
		{
			get
			{
				return this.connectorType;
			}
			set
			{
				this.connectorType = value;
			}
		}

		/// <summary>
		/// Gets or sets the fiber length to output connector.  This is not a reference to the fragment,
		/// because in our implementation, the fragment is to be used for internal fiber length, whereas
		/// this value will be used to determine length to output connector.
		/// </summary>
		[Unit(Unit.m)]
		public double FiberLengthToOutputConnector
		{
			get
			{
				return this.fiberLengthToOutputConnector;
			}
			set
			{
				this.fiberLengthToOutputConnector = value;
			}
		}

		/// <summary>
		/// Gets or sets the current dither number of steps.
		/// </summary>
		public int CurrentDitherNumberOfSteps
		{
			get
			{
				return this.currentDitherNumberOfSteps;
			}
			set
			{
				this.currentDitherNumberOfSteps = value;
			}
		}

		/// <summary>
		/// Gets or sets the current dither underdrive.
		/// </summary>
		public double CurrentDitherUnderdrive
		{
			get
			{
				return this.currentDitherUnderdrive;
			}
			set
			{
				this.currentDitherUnderdrive = value;
			}
		}

		/// <summary>
		/// Gets or sets the current dither overdrive ratio.
		/// </summary>
		public double CurrentDitherOverdrive
		{
			get
			{
				return this.currentDitherOverdrive;
			}
			set
			{
				this.currentDitherOverdrive = value;
			}
		}

		/// <summary>
		/// Gets or sets the laser resistance.
		/// </summary>
		public double LaserResistance
		{
			get
			{
				return this.laserResistance;
			}
			set
			{
				this.laserResistance = value;
			}
		}

		/// <summary>
		/// Gets or sets the Ith.
		/// </summary>
		[Unit(Unit.A)]
		public double Ith
		{
			get
			{
				return this.ith;
			}
			set
			{
				this.ith = value;
			}
		}


		/// <summary>Gets or sets the current reference pulse width (sec).</summary>
		[Unit(Unit.s)]
		public double CurrentReferencePulseWidth
		{
			get
			{
				return this.currentReferencePulseWidth;
			}
			set
			{
				this.currentReferencePulseWidth = value;
			}
		}

		/// <summary>Gets or sets the overdrive current ratio at the reference pulse value.</summary>
		public double OverdriveCurrentRatioAtRefPulse
		{
			get
			{
				return this.overdriveCurrentRatioAtRefPulse;
			}
			set
			{
				this.overdriveCurrentRatioAtRefPulse = value;
			}
		}

		/// <summary>Gets or sets the overdrive current ratio slope.</summary>
		public double OverdriveCurrentRatioSlope
		{
			get
			{
				return this.overdriveCurrentRatioSlope;
			}
			set
			{
				this.overdriveCurrentRatioSlope = value;
			}
		}

		/// <summary>Gets or sets the maximum iop.</summary>
		[Unit(Unit.A)]
		public double MaximumIop
		{
			get
			{
				return this.maximumIop;
			}
			set
			{
				this.maximumIop = value;
			}
		}

		/// <summary>
		/// Gets or sets The full-launch to encircled flux launch (%dB).
		/// </summary>
		[Unit(Unit.dB)]
		public double FiberCInjectionLevelCorrection
		{
			get
			{
				return this.fiberCInjectionLevelCorrection;
			}
			set
			{
				this.fiberCInjectionLevelCorrection = value;
			}
		}


		/// <summary>Gets or sets the thermistor nominal resistance.</summary>
		public double ThermistorNominalResistance
		{
			get
			{
				return this.thermistorNominalResistance;
			}
			set
			{
				this.thermistorNominalResistance = value;
			}
		}

		/// <summary>Gets or sets the thermistor nominal temperature.</summary>
		[Unit(Unit.C)]
		public double ThermistorNominalTemperature
		{
			get
			{
				return this.thermistorNominalTemperature;
			}
			set
			{
				this.thermistorNominalTemperature = value;
			}
		}

		/// <summary>Gets or sets the thermistor BETA.</summary>
		public double ThermistorBeta
		{
			get
			{
				return this.thermistorBeta;
			}
			set
			{
				this.thermistorBeta = value;
			}
		}

		/// <summary>Gets or sets the temperature dither start point.</summary>
		[Unit(Unit.C)]
		public double TemperatureDitherStartPoint
		{
			get
			{
				return this.temperatureDitherStartPoint;
			}
			set
			{
				this.temperatureDitherStartPoint = value;
			}
		}

		/// <summary>Gets or sets the temperature dither step size.</summary>
		[Unit(Unit.C)]
		public double TemperatureDitherStepSize
		{
			get
			{
				return this.temperatureDitherStepSize;
			}
			set
			{
				this.temperatureDitherStepSize = value;
			}
		}

		/// <summary>Gets or sets the temperature dither number of steps.</summary>
		public byte TemperatureDitherNumberOfSteps
		{
			get
			{
				return this.temperatureDitherNumberOfSteps;
			}
			set
			{
				this.temperatureDitherNumberOfSteps = value;
			}
		}

		/// <summary>Gets or sets the temperature dither step time.</summary>
		[Unit(Unit.s)]
		public double TemperatureDitherStepTime
		{
			get
			{
				return this.temperatureDitherStepTime;
			}
			set
			{
				this.temperatureDitherStepTime = value;
			}
		}

		/// <summary>Gets or sets the wavelength vs temperatre coefficient.</summary>
		public double WavelengthVsTemperatureCoefficient
		{
			get
			{
				return this.wavelengthVsTemperatureCoefficient;
			}
			set
			{
				this.wavelengthVsTemperatureCoefficient = value;
			}
		}

		/// <summary>Gets or sets the output port.</summary>
		public byte OutputPort
		{
			get
			{
				return this.outputPort;
			}
			set
			{
				this.outputPort = value;
			}
		}

		/// <summary>Gets or sets the optimization sequence type.</summary>
		public OptimizationSequenceType OptimizationSequenceType
		{
			get
			{
				return this.optimizationSequenceType;
			}
			set
			{
				this.optimizationSequenceType = value;
			}
		}

		/// <summary>Gets or sets the port type.</summary>
		public PortType PortType
		{
			get
			{
				return this.portType;
			}
			set
			{
				this.portType = value;
			}
		}

		/// <summary>Gets or sets the halt test status.</summary>
		public CalibrationStatus HaltTestStatus
		{
			get
			{
				return this.haltTestStatus;
			}
			set
			{
				this.haltTestStatus = value;
			}
		}

		/// <summary>Gets or sets the tailing correction.</summary>
		public TailingCorrection TailingCorrection
		{
			get
			{
				return this.tailingCorrection;
			}
			set
			{
				this.tailingCorrection = value;
			}
		}

		/// <summary>Gets or sets the TEC PWM dutycycle low bound.</summary>
		[Unit(Unit.Percent)]
		public double TecPwmDutyCycleLowBound
		{
			get
			{
				return this.tecPwmDutyCycleLowBound;
			}
			set
			{
				this.tecPwmDutyCycleLowBound = value;
			}
		}

		/// <summary>Gets or sets the TEC PWM dutycycle high bound.</summary>
		[Unit(Unit.Percent)]
		public double TecPwmDutyCycleHighBound
		{
			get
			{
				return this.tecPwmDutyCycleHighBound;
			}
			set
			{
				this.tecPwmDutyCycleHighBound = value;
			}
		}

		[Unit(Unit.W)]
		public double PowerCheckupValue
		{
			get
			{
				return this.powerCheckupValue;
			}
			set
			{
				this.powerCheckupValue = value;
			}
		}

		[Unit(Unit.s)]
		public double PowerCheckupPulse
		{
			get
			{
				return this.powerCheckupPulse;
			}
			set
			{
				this.powerCheckupPulse = value;
			}
		}

		[Unit(Unit.dB)]
		public double SpeckleNoise1ns
		{
			get
			{
				return this.speckleNoise1ns;
			}
			set
			{
				this.speckleNoise1ns = value;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Computes the iop for a given laser pulse.
		/// </summary>
		/// <param name="pulseWidth">The pulse width for which to compute
		/// the iop.</param>
		/// <param name="laserDithering">Whether the laser is (or will be) dithering.</param>
		/// <returns>The Ip value (current) for the laser pulse.</returns>
		public double ComputeIopForGivenPulse([Unit(Unit.s)]double pulseWidth, bool laserDithering)
		{
			// First, compute the laser's current based on this pulse.
			double	laserCurrent = this.Ith + 
				this.OverdriveCurrentRatioAtRefPulse * (1.0 + this.OverdriveCurrentRatioSlope * System.Math.Log10(pulseWidth / this.CurrentReferencePulseWidth)) * (this.Iop - this.Ith);

			// If we are (going to be) dithering, then reduce the max iop to account for the overdrive.
			double	overdriveRatio = 1.0;
			// The overdrive only limits the current when dithering is requested and at least one
			// dither step is configured. With zero steps the ratio stays at 1.0 and the cap is
			// MaximumIop itself.
			if (laserDithering && this.CurrentDitherNumberOfSteps > 0)
			{
				overdriveRatio = this.CurrentDitherOverdrive;
			}

			// If the computed laser current is greater than the maximum allowable iop taking overdrive	into account
			// for then currently being used dither, the limit it to the maximum allowable iop.
			double	newIop = System.Math.Min(laserCurrent, this.MaximumIop / overdriveRatio);

			// Example: Ith 0.1 A, Iop 1.1 A, ratio at the reference 1.0, slope 0.5, reference
			// width 1 µs, pulse 10 µs. Log10(10) = 1, so the current is 0.1 + 1.5 × 1.0 = 1.6 A.
			// With MaximumIop 4 A and a dither overdrive of 2, the cap is 2 A, so 1.6 A is
			// returned. pulseWidth must be positive, because Log10 of zero or a negative ratio
			// gives no usable current.
			return newIop;
		}

		/// <summary>Generates a pulse of the given width from the calibrated pulses, interpolating
		/// the incident APD power between the adjacent pulses when needed.</summary>
		/// <param name="pulseWidth">The pulse width, to be used to create a copy with accurate pulse width.</param>
		/// <returns>The pulse metadata.</returns>
		public Pulse GeneratePulse(double pulseWidth)
		{
			Pulse lowerPulse, upperPulse, matchingPulse;

			// FindAdjacentPulses fills the out parameters: an exact match if one exists, otherwise
			// the nearest narrower and wider calibrated pulses. Each of these can be null.
			this.Pulses.FindAdjacentPulses(pulseWidth, out lowerPulse, out upperPulse, out matchingPulse);
			
			if(matchingPulse != null)
			{
				// An exact match is cloned so that setting Width below never changes the
				// calibrated pulse held in Pulses.
				matchingPulse = (Pulse) matchingPulse.Clone();
			}
			else
			if((lowerPulse != null) && (upperPulse != null))
			{
				// The upper pulse is cloned as the template, so every field other than
				// IncidentApdPower and Width comes from the wider neighbour.
				matchingPulse = (Pulse) upperPulse.Clone();
				
				// Dithering is passed as false for all three currents, so the interpolation uses
				// the undithered current model and is not capped by CurrentDitherOverdrive.
				double Ip1 = this.ComputeIopForGivenPulse(lowerPulse.Width, false);
				double Ip2 = this.ComputeIopForGivenPulse(upperPulse.Width, false);
				
				double IntegratedPower = this.ComputeIopForGivenPulse(pulseWidth, false);
				
				// This is the slope of incident APD power against pulse width between the two
				// calibrated pulses. It assumes the two widths differ, because equal widths divide
				// by zero.
				double rise = (upperPulse.IncidentApdPower - lowerPulse.IncidentApdPower)/(upperPulse.Width - lowerPulse.Width);
				double currentSlope = (Ip2 - Ip1)/(upperPulse.Width - lowerPulse.Width);

				// b1 and b2 are the intercepts at zero width of the power line and the current
				// line, so rise * w + b1 and currentSlope * w + b2 evaluate both lines at any
				// width w.
				double b1 = lowerPulse.IncidentApdPower -rise * lowerPulse.Width;
				double b2 = Ip1 - currentSlope * lowerPulse.Width;
 
				// The APD power is interpolated linearly between the two calibrated pulses, then
				// scaled by the model current at this width over the linearly interpolated
				// current. Example: lower 1 µs at 10, upper 2 µs at 20, so rise = 1e7 per second
				// and b1 = 0, giving 15 at 1.5 µs. If the model current there is 1.05 while the
				// straight line gives 1.00, the result is 15 × 1.05 = 15.75.
				matchingPulse.IncidentApdPower = ( rise * pulseWidth + b1) * (IntegratedPower / ( currentSlope * pulseWidth + b2));

			}
			else
			if(upperPulse != null)
			{
				// With only a wider neighbour there is nothing to interpolate against, so its data
				// is used unchanged apart from the width.
				matchingPulse = (Pulse) upperPulse.Clone();
			}
			else
			{
				if (lowerPulse == null)
					throw new System.InvalidOperationException("The laser has no calibrated pulses.");
				matchingPulse = (Pulse) lowerPulse.Clone();
			}

			// Width is always overwritten with the requested value, including for an exact match
			// and for the one-sided cases, so the result reports the width the caller asked for.
			matchingPulse.Width = pulseWidth;
			return matchingPulse;
		}


		/// <summary>
		/// Gets the estimated power for the pulse of a specific width.  The results
		/// are based on the fact that the iop of the calibrated pulse is the highest
		/// power, and will be the limiting factor as it were if the derived current
		/// for the given pulse width exceeds this.
		/// </summary>
		/// <param name="pulseWidth">The pulse width for which we want the derived power of the pulse.</param>
		/// <returns>The estimated power.</returns>
		public double GetEstimatedPulsePower(double pulseWidth)
		{
            // Compute the derived current for the pulse width.
            double  derivedCurrent = this.ith + this.overdriveCurrentRatioAtRefPulse *
				(1.0 + this.overdriveCurrentRatioSlope * System.Math.Log10(pulseWidth / this.currentReferencePulseWidth)) *
				(this.iop - this.ith);
    
            // If the derived current is greater than the max iop, limit it to the max.
            if (derivedCurrent > this.maximumIop)
            {
                // Unlike ComputeIopForGivenPulse, this cap ignores dither overdrive. A dithering
                // laser can therefore be estimated at a higher current than it will be driven
                // with.
                derivedCurrent = this.maximumIop;
            }

            // Given the derived current, calculate the approximate power of the pulse, using the relationship
            // of (derivedCurrent - ith) / (iop - ith).
            double powerFactor = (derivedCurrent - this.ith) / (this.iop - this.ith);
            // The power is scaled linearly by how far the derived current sits above threshold,
            // relative to the calibrated Iop. Using the figures above, 1.6 A gives (1.6 − 0.1) /
            // (1.1 − 0.1) = 1.5 × PeakPower. At the reference width with a ratio of 1.0 the factor
            // is exactly 1. Iop equal to Ith divides by zero.
            return this.PeakPower * powerFactor;
		}

		#endregion
		
		#region Protected properties

		/// <summary>
		/// Gets the format version of data.  Overrides the same described in EepromBase.
		/// </summary>
		protected internal override byte BinaryFormatVersion
		{
			get
			{
				// This must equal the highest case handled in both Read and Write. Raising it
				// without adding a ReadVersionN/WriteVersionN pair makes new data throw
				// UnknownEepromVersionException.
				return 15;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Laser"/> class.
		/// </summary>
		/// <param name="reader">The reader.</param>
		internal Laser(EepromBinaryReader reader)
			: base(reader)
		{
		}

		#endregion
	
		#region Internal methods

		/// <summary>
		/// Reads the specified data from binary to member variables.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="version">The version.</param>
		internal override void Read(EepromBinaryReader reader, byte version)
		{
			// Each version has its own byte layout, so the version byte decides which fields exist
			// and in what order. Versions 1 to 3 and 7 to 8 share a reader that branches
			// internally.
			switch(version)
			{
				case 1:
				case 2:
				case 3:
					this.ReadVersion1_2_3(reader, version);
					break;
				
				case 4:
					ReadVersion4(reader);
					break;

				case 5:
					ReadVersion5(reader);
					break;

				case 6:
					ReadVersion6(reader);
					break;

				case 7:
				case 8:
					ReadVersion7_8(reader, version);
					break;

				case 9:
					ReadVersion9(reader);
					break;

				case 10:
					ReadVersion10(reader);
					break;

				case 11:
					ReadVersion11(reader);
					break;

				case 12:
					ReadVersion12(reader);
					break;

				case 13:
					ReadVersion13(reader);
					break;

				case 14:
					ReadVersion14(reader);
					break;

				case 15:
					ReadVersion15(reader);
					break;

				// An unknown version is not guessed at, because reading it with the wrong layout
				// would misalign every later field.
				default:
					throw new UnknownEepromVersionException(
						false,
						this.GetType().FullName,
						version);
			}
		}

		/// <summary>
		/// Writes the member variables to binary format for saving to EEPROM.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="version">The version.</param>
		internal override void Write(EepromBinaryWriter writer, byte version)
		{
			// Writing does not mirror reading. Versions 1 to 5 are all written in the version 5
			// layout, and versions 6 to 8 in the version 8 layout.
			switch (version)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					this.WriteVersion5(writer);
					break;
				case 6:
				case 7:
				case 8:
					this.WriteVersion8(writer);
					break;

				case 9:
					this.WriteVersion9(writer);
					break;

				case 10:
					this.WriteVersion10(writer);
					break;

				case 11:
					this.WriteVersion11(writer);
					break;

				case 12:
					this.WriteVersion12(writer);
					break;

				case 13:
					this.WriteVersion13(writer);
					break;

				case 14:
					this.WriteVersion14( writer );
					break;

				case 15:
					WriteVersion15( writer );
					break;

				default:
					throw new UnknownEepromVersionException(
						true, 
						GetType().FullName, 
						version);
			}
		}

		#endregion

		#region Private methods

		/// <summary>Reads the version1_2_3.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="version">The version.</param>
		private void ReadVersion1_2_3(EepromBinaryReader reader, byte version)
		{
			// The first version stored the identifier as a byte, so load it
			// as an int32 otherwise.
			if (version == 1)
				this.identifier = reader.ReadByte();
			else		// Otherwise it is the same as version 2.
				this.identifier = reader.ReadInt32();

			// Every float is read with a tolerance, and is written back as a float. Values
			// therefore round-trip only to single precision. The tolerance depends on each field's
			// magnitude, such as picoseconds for rise and fall times.
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			// The stored byte goes through GetFiberCode, and writers use GetOtdrDataFiberCode. The
			// stored numbering therefore differs from the FiberCode enum, and the two mappings
			// must stay inverse.
			this.fiberCode = GetFiberCode(reader.ReadByte());
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			
			// Only version 3 stores pulseCalibrationStatus in this layout. For versions 1 and 2 it
			// keeps its default.
			if (version == 3)
				this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();

			// The collections follow the scalar fields in every layout. Both read from the same
			// reader, so each must consume exactly its own bytes.
			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);

			// The optimisation sequence is only stored from version 11 onward. For older data
			// every fiber code other than the three multimode codes gets Start10KmThenOptimize,
			// and multimode keeps the default.
			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

			// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}
	
		/// <summary>Reads the version4.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion4(EepromBinaryReader reader)
		{
			this.identifier = reader.ReadInt32();
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.fiberCode = GetFiberCode(reader.ReadByte());
			// From version 4 onward, power level and connector type follow the fiber code byte.
			// Earlier layouts leave them at their defaults (connector PC).
			this.powerLevel = (PowerLevel) reader.ReadByte();
			this.connectorType= (ConnectorType) reader.ReadByte();
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);

			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

				// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}

		/// <summary>Reads the version5.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion5(EepromBinaryReader reader)
		{
			this.identifier = reader.ReadInt32();
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.fiberCode = GetFiberCode(reader.ReadByte());
			this.powerLevel = (PowerLevel) reader.ReadByte();
			this.connectorType= (ConnectorType) reader.ReadByte();
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			// Version 5 inserts fiberLengthToOutputConnector before the collections. Older layouts
			// keep the 15 m default.
			this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);

			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

				// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}
	
		/// <summary>Writes the version5.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion5(EepromBinaryWriter writer)
		{
			// This layout must match ReadVersion5 field for field, because it is also used to
			// write versions 1 to 4.
			writer.Write(this.identifier);
			writer.Write((float) this.nominalWavelength);
			writer.Write((byte) GetOtdrDataFiberCode(this.fiberCode));
			writer.Write((byte) this.powerLevel);
			writer.Write((byte) this.connectorType);
			writer.Write((float) this.typicalSpeckleNoise);
			writer.Write((float) this.maxDutyCycle);
			writer.Write((float) this.maxPulseWidth);
			writer.Write((float) this.cwModeDutyCycle);
			writer.Write((float) this.cwModePulse);
			writer.Write((float) this.iop);
			writer.Write((float) this.exactWavelength);
			writer.Write((float) this.vFoward);
			writer.Write((byte) this.vFowardCalibrationStatus);
			writer.Write((float) this.peakPower);
			writer.Write((float) this.typicalLaserReflectance);
			writer.Write(this.tecPresent);
			writer.Write(this.tecDacCode);
			writer.Write((byte) this.incidentApdPowerCalibrationStatus);
			writer.Write(this.apdPosition);
			writer.Write((float) this.pulseRiseTime);
			writer.Write((float) this.pulseFallTime);
			writer.Write((byte) this.pulseCalibrationStatus);
			writer.Write((float) this.fiberLengthToOutputConnector);
			((IEepromBinarySave) this.pulses).Write(writer);
			((IEepromBinarySave) this.fresnelCorrectionList).Write(writer);
		}

		/// <summary>Reads the version6.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion6(EepromBinaryReader reader)
		{
			this.identifier = reader.ReadInt32();
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.fiberCode = GetFiberCode(reader.ReadByte());
			this.powerLevel = (PowerLevel) reader.ReadByte();
			this.connectorType= (ConnectorType) reader.ReadByte();
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
			// Version 6 adds the three current dither fields. Older data keeps 0 steps and ratios
			// of 1.0, which means ComputeIopForGivenPulse never applies overdrive to it.
			this.currentDitherNumberOfSteps = reader.ReadInt32();
			this.currentDitherUnderdrive = reader.ReadSingle(0.000001);
			this.currentDitherOverdrive = reader.ReadSingle(0.000001);
			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);

			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

				// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}
	
		/// <summary>Reads the version7 8.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="version">The version.</param>
		private void ReadVersion7_8(EepromBinaryReader reader, byte version)
		{
			this.identifier = reader.ReadInt32();
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.fiberCode = GetFiberCode(reader.ReadByte());
			this.powerLevel = (PowerLevel) reader.ReadByte();
			this.connectorType= (ConnectorType) reader.ReadByte();
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
			this.currentDitherNumberOfSteps = reader.ReadInt32();
			this.currentDitherUnderdrive = reader.ReadSingle(0.000001);
			this.currentDitherOverdrive = reader.ReadSingle(0.000001);
			// Version 7 adds the current model inputs. Older data keeps Ith 0, a 1 µs reference
			// width, a ratio of 1.0 and a slope of 0, so the derived current equals Iop for any
			// width.
			this.laserResistance = reader.ReadSingle(0.000001);
			this.ith = reader.ReadSingle(0.00000001);
			this.currentReferencePulseWidth = reader.ReadSingle(WavelengthEpsilon);
			this.overdriveCurrentRatioAtRefPulse = reader.ReadSingle(0.000001);
			this.overdriveCurrentRatioSlope = reader.ReadSingle(0.000001);

			// Only version 8 stores maximumIop. Version 7 data keeps the 4 A default.
			if (version == 8)
				this.maximumIop = reader.ReadSingle(0.00001);

			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);

			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

				// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}
	
		/// <summary>Writes the version8.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion8(EepromBinaryWriter writer)
		{
			// This layout always includes maximumIop, and it is used for versions 6 and 7 as well
			// as 8.
			writer.Write(this.identifier);
			writer.Write((float) this.nominalWavelength);
			writer.Write((byte) GetOtdrDataFiberCode(this.fiberCode));
			writer.Write((byte) this.powerLevel);
			writer.Write((byte) this.connectorType);
			writer.Write((float) this.typicalSpeckleNoise);
			writer.Write((float) this.maxDutyCycle);
			writer.Write((float) this.maxPulseWidth);
			writer.Write((float) this.cwModeDutyCycle);
			writer.Write((float) this.cwModePulse);
			writer.Write((float) this.iop);
			writer.Write((float) this.exactWavelength);
			writer.Write((float) this.vFoward);
			writer.Write((byte) this.vFowardCalibrationStatus);
			writer.Write((float) this.peakPower);
			writer.Write((float) this.typicalLaserReflectance);
			writer.Write(this.tecPresent);
			writer.Write(this.tecDacCode);
			writer.Write((byte) this.incidentApdPowerCalibrationStatus);
			writer.Write(this.apdPosition);
			writer.Write((float) this.pulseRiseTime);
			writer.Write((float) this.pulseFallTime);
			writer.Write((byte) this.pulseCalibrationStatus);
			writer.Write((float) this.fiberLengthToOutputConnector);
			writer.Write(this.currentDitherNumberOfSteps);
			writer.Write((float) this.currentDitherUnderdrive);
			writer.Write((float) this.currentDitherOverdrive);
			writer.Write((float) this.laserResistance);
			writer.Write((float) this.ith);
			writer.Write((float) this.currentReferencePulseWidth);
			writer.Write((float) this.overdriveCurrentRatioAtRefPulse);
			writer.Write((float) this.overdriveCurrentRatioSlope);
			writer.Write((float) this.maximumIop);
			((IEepromBinarySave) this.pulses).Write(writer);
			((IEepromBinarySave) this.fresnelCorrectionList).Write(writer);
		}

		/// <summary>Reads the version9.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion9(EepromBinaryReader reader)
		{
			this.identifier = reader.ReadInt32();
			this.nominalWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.fiberCode = GetFiberCode(reader.ReadByte());
			this.powerLevel = (PowerLevel) reader.ReadByte();
			this.connectorType= (ConnectorType) reader.ReadByte();
			this.typicalSpeckleNoise = reader.ReadSingle(ApdGainEpsilon);
			this.maxDutyCycle = reader.ReadSingle(0.00001);
			this.maxPulseWidth = reader.ReadSingle(PulseEpsilon);
			this.cwModeDutyCycle = reader.ReadSingle(0.00001);
			this.cwModePulse = reader.ReadSingle(PulseEpsilon);
			this.iop = reader.ReadSingle(0.00001);
			this.exactWavelength = reader.ReadSingle(WavelengthEpsilon);
			this.vFoward = reader.ReadSingle(ApdGainEpsilon);
			this.vFowardCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.peakPower = reader.ReadSingle(0.00001);
			this.typicalLaserReflectance = reader.ReadSingle(0.01);
			this.tecPresent = reader.ReadBoolean();
			this.tecDacCode = reader.ReadInt16();
			this.incidentApdPowerCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.apdPosition = reader.ReadByte();
			this.pulseRiseTime = reader.ReadSingle(0.000000000001);
			this.pulseFallTime = reader.ReadSingle(0.000000000001);
			this.pulseCalibrationStatus = (CalibrationStatus) reader.ReadByte();
			this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
			this.currentDitherNumberOfSteps = reader.ReadInt32();
			this.currentDitherUnderdrive = reader.ReadSingle(0.000001);
			this.currentDitherOverdrive = reader.ReadSingle(0.000001);
			this.laserResistance = reader.ReadSingle(0.000001);
			this.ith = reader.ReadSingle(0.00000001);
			this.currentReferencePulseWidth = reader.ReadSingle(WavelengthEpsilon);
			this.overdriveCurrentRatioAtRefPulse = reader.ReadSingle(0.000001);
			this.overdriveCurrentRatioSlope = reader.ReadSingle(0.000001);
			this.maximumIop = reader.ReadSingle(0.00001);
			// Version 9 adds the injection level correction after maximumIop and before the
			// collections.
			this.fiberCInjectionLevelCorrection = reader.ReadSingle(0.01);
			this.pulses = new PulseCollection(reader);
			this.fresnelCorrectionList = new FresnelCorrectionCollection(reader);
			
			if ( (this.fiberCode != FiberCode.MultimodeGradeIndex) &&
				(this.fiberCode != FiberCode.Multimode50Micron) &&
				(this.fiberCode != FiberCode.MultimodeStepIndex) )
			{
				this.optimizationSequenceType = OptimizationSequenceType.Start10KmThenOptimize;
			}

				// initialize the new field.
			this.speckleNoise1ns = this.typicalSpeckleNoise;
		}
	
		/// <summary>Writes the version9.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion9(EepromBinaryWriter writer)
		{
			writer.Write(this.identifier);
			writer.Write((float) this.nominalWavelength);
			writer.Write((byte) GetOtdrDataFiberCode(this.fiberCode));
			writer.Write((byte) this.powerLevel);
			writer.Write((byte) this.connectorType);
			writer.Write((float) this.typicalSpeckleNoise);
			writer.Write((float) this.maxDutyCycle);
			writer.Write((float) this.maxPulseWidth);
			writer.Write((float) this.cwModeDutyCycle);
			writer.Write((float) this.cwModePulse);
			writer.Write((float) this.iop);
			writer.Write((float) this.exactWavelength);
			writer.Write((float) this.vFoward);
			writer.Write((byte) this.vFowardCalibrationStatus);
			writer.Write((float) this.peakPower);
			writer.Write((float) this.typicalLaserReflectance);
			writer.Write(this.tecPresent);
			writer.Write(this.tecDacCode);
			writer.Write((byte) this.incidentApdPowerCalibrationStatus);
			writer.Write(this.apdPosition);
			writer.Write((float) this.pulseRiseTime);
			writer.Write((float) this.pulseFallTime);
			writer.Write((byte) this.pulseCalibrationStatus);
			writer.Write((float) this.fiberLengthToOutputConnector);
			writer.Write(this.currentDitherNumberOfSteps);
			writer.Write((float) this.currentDitherUnderdrive);
			writer.Write((float) this.currentDitherOverdrive);
			writer.Write((float) this.laserResistance);
			writer.Write((float) this.ith);
			writer.Write((float) this.currentReferencePulseWidth);
			writer.Write((float) this.overdriveCurrentRatioAtRefPulse);
			writer.Write((float) this.overdriveCurrentRatioSlope);
			writer.Write((float) this.maximumIop);
			writer.Write((float) this.fiberCInjectionLevelCorrection);
			((IEepromBinarySave) this.pulses).Write(writer);
			((IEepromBinarySave) this.fresnelCorrectionList).Write(writer);
		}

		/// <summary>Reads the version10.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion10(EepromBinaryReader reader)
		{
			// From version 10 onward, each reader first reads the previous version in full and
			// then reads its appended fields. The version 9 collections therefore sit in the
			// middle of the stream, not at the end.
			this.ReadVersion9(reader);
			this.thermistorNominalResistance = reader.ReadSingle(ApdGainEpsilon);
			this.thermistorNominalTemperature = reader.ReadSingle(ApdGainEpsilon);
			this.thermistorBeta = reader.ReadSingle(ApdGainEpsilon);
			this.temperatureDitherStartPoint = reader.ReadSingle(ApdGainEpsilon);
			this.temperatureDitherStepSize = reader.ReadSingle(ApdGainEpsilon);
			this.temperatureDitherNumberOfSteps = reader.ReadByte();
			this.temperatureDitherStepTime = reader.ReadSingle(ApdGainEpsilon);
			// The tolerance is far smaller than for the other floats because this coefficient is
			// stored in very small units.
			this.wavelengthVsTemperatureCoefficient = reader.ReadSingle(0.000000000000001);
		}
	
		/// <summary>Writes the version10.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion10(EepromBinaryWriter writer)
		{
			// Writers chain in the same way as readers, so WriteVersionN and ReadVersionN must
			// append the same fields in the same order.
			this.WriteVersion9(writer);
			writer.Write((float) this.thermistorNominalResistance);
			writer.Write((float) this.thermistorNominalTemperature);
			writer.Write((float) this.thermistorBeta);
			writer.Write((float) this.temperatureDitherStartPoint);
			writer.Write((float) this.temperatureDitherStepSize);
			writer.Write(this.temperatureDitherNumberOfSteps);
			writer.Write((float) this.temperatureDitherStepTime);
			writer.Write((float) this.wavelengthVsTemperatureCoefficient);
		}

		/// <summary>Reads the version11.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion11(EepromBinaryReader reader)
		{
			this.ReadVersion10(reader);
			this.outputPort = reader.ReadByte();
			// From version 11 onward the stored value replaces the value derived from the fiber
			// code in the older readers.
			this.optimizationSequenceType = (OptimizationSequenceType) reader.ReadByte();
		}

		/// <summary>Writes the version11.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion11(EepromBinaryWriter writer)
		{
			this.WriteVersion10(writer);
			writer.Write(outputPort);
			writer.Write((byte) this.optimizationSequenceType);
		}

		/// <summary>Reads the version12.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion12(EepromBinaryReader reader)
		{
			this.ReadVersion11(reader);
			this.portType = (PortType) reader.ReadByte();
			this.haltTestStatus = (CalibrationStatus) reader.ReadByte();
			// A flag byte is written before the optional tailing correction. When it is false
			// nothing follows, and tailingCorrection stays null.
			bool hasTailingCorrection = reader.ReadBoolean();
			if (hasTailingCorrection)
			{
				this.tailingCorrection = new TailingCorrection(reader);
			}
		}


		/// <summary>Writes the version12.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion12(EepromBinaryWriter writer)
		{
			this.WriteVersion11(writer);
			writer.Write((byte) this.portType);
			writer.Write((byte) this.haltTestStatus);
			// The flag written here must agree with the block that follows, so the null test is
			// made the same way both times.
			writer.Write(this.tailingCorrection != null);
			if (this.tailingCorrection != null)
				((IEepromBinarySave) this.tailingCorrection).Write(writer);
		}

		/// <summary>Reads the version13.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion13(EepromBinaryReader reader)
		{
			this.ReadVersion12(reader);
			// Older data keeps the default bounds of 0.49 and 0.51.
			this.tecPwmDutyCycleLowBound = reader.ReadSingle(0.000001);
			this.tecPwmDutyCycleHighBound = reader.ReadSingle(0.000001);
		}

		/// <summary>Writes the version13.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion13(EepromBinaryWriter writer)
		{
			this.WriteVersion12(writer);
			writer.Write((float) this.tecPwmDutyCycleLowBound);
			writer.Write((float) this.tecPwmDutyCycleHighBound);
		}

		/// <summary>Reads the version14.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion14(EepromBinaryReader reader)
		{
			this.ReadVersion13(reader);
			this.powerCheckupValue = reader.ReadSingle( 0.000000001 );
			this.powerCheckupPulse = reader.ReadSingle( PulseEpsilon );
		}

		/// <summary>Writes the version14.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion14(EepromBinaryWriter writer)
		{
			this.WriteVersion13(writer);
			writer.Write((float) this.powerCheckupValue);
			writer.Write((float) this.powerCheckupPulse);
		}

		/// <summary>Reads the version15.</summary>
		/// <param name="reader">The reader.</param>
		private void ReadVersion15(EepromBinaryReader reader)
		{
			this.ReadVersion14(reader);
			// Only here is speckleNoise1ns read from storage. It overwrites the copy of
			// typicalSpeckleNoise that the chained version 9 reader made.
			this.speckleNoise1ns = reader.ReadSingle( ApdGainEpsilon );
		}

		/// <summary>Writes the version15.</summary>
		/// <param name="writer">The writer.</param>
		private void WriteVersion15(EepromBinaryWriter writer)
		{
			this.WriteVersion14(writer);
			writer.Write((float) this.speckleNoise1ns);
		}

		#endregion

		/// <summary>
		/// The runtime's serialization calls this constructor. It wraps the framework
		/// SerializationInfo so that all field reading happens in the ISerializationInfo
		/// constructor, and the two paths cannot drift apart.
		/// </summary>
		protected Laser(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context) { }

		/// <summary>
		/// The runtime writes through this overload. It forwards to the ISerializationInfo overload
		/// with the same wrapper type that the deserialization constructor uses, so keys written
		/// here are the keys read back there.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { this.GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context); }
	}
}
