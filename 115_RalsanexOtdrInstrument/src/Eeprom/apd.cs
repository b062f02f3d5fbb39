using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Instrument.Eeprom;
using Ralsanex.Otdr.Events;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Otdr.Instrument.Eeprom.Xml;
using Ralsanex.Otdr.SignalProcessing.SlopeFinders;
using Ralsanex.Otdr.Instrument.Enhancements;
using System.Xml.XPath;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	[Serializable]
	[EepromGuid("{9C55EFE4-5CC6-4166-91BA-B74AF1657F8A}")]
	[EepromField("fiberCode", ModifyFiberCode=true)]
	public class Apd
		: EepromBase, ISerializable
	{		
        private ApdGainCollection apdGainList;
		private byte position = 0;						// Position in main chassis
		private int identifier = 0;
		private double minimumMonitoringFrequency = 0.0;			// in Hz
		private CalibrationStatus powerMeterCalibrationStatus = 0;	// Status = Succesful, Failed, Bad, not performed
		private byte powerMeterTzCode = 0;			// TZCode value
		private byte powerMeterVampCode = 0;		// VampCode value
		private double powerMeterApdGainLow = 0.0;         //Unitless Power factor
		private double powerMeterOffsetCorrection = 0.0;
        private double maximumPowerBeforeOscillation = 0.000090; //90uW
		private double defaultTemperatureCoefficient = 0.0;		// V/C
		private double vbrRatioM4 = 0.0;							// Unitless Power factor
		private double vbrRatioM10 = 0.0;						// Unitless Power factor
		private double vbrRatioM16 = 0.0;						// Unitless Power factor
		private double vbrRatioM25 = 0.0;						// Unitless Power factor
        private double temperatureCoefficient = 0.0;            // V/C
		private double vbr = 0.0;								// V
		private double responseAt1310 = 0.0;					// A/W (responsivity at 1310nm
        private double responseAt850 = 0.2;					    // A/W (responsivity at 850nm
		private double liveFiberThreshold = 0.0;				// W
		private double powerMeterApdGainHigh = 0.0;             // Unitless factor
		private double maximumApdGain = 0.0;					// Max APD gain (Unitless Power factor)
        private double vbrRatioM1 = 0.0;                        // Unitless Power factor
        private double fiberLengthToOutputConnector = 0.0;		// m
        private VapdScale vapdScale = VapdScale.Low;			// The vapd scale setting
        private Kernos.Optical.FiberCode fiberCode = Kernos.Optical.FiberCode.SingleMode1310;	// The fiber code value
        private bool permanentTzConnection;                     // True if the temperature controller is to remain connected to the APD
        /// <summary>
        /// -1 is the default when no saturation current has been stored. Binary layouts before 6
        /// leave it at -1.
        /// </summary>
        private double saturationCurrent = -1;                  // Saturation current before the temperature controller gets shut off.
        private byte outputPort;                                // The number of the optical output port connected to this APD - added to v7 (March2008).

        private bool tecIsPresent;                              //If true the Calibration driver can tell the tempcontroller to perform any action and the tec must be on. added version 8
        private double apdTemperatureTarget;                    //Units = C, tempcontroller target temp. added version 8
        private Thermistor thermistor;                          // added version 8

        private bool oscillationPatchEnable;                    //Version 9, used to indicate when and APD is the driver of an oscillation patched free pulse.

        private double maximumApdTemperature = 45;              // Version 10, APD temperature at which the APD is shut off
        private double deltaTemperatureTecOn = 5;               // Version 10, Amount of temperature rise that can occur before the  APD Tec turns on. This only applies when the Tec is on.
        private double deltaTemperature = 1;               // Version 10, Amount of temperature rise that can occur before the  APD Tec turns on. This only applies when the Tec is off.

        private PonTailingCorrectionCollection ponTailingCorrectionList; // Version 12

        /// <summary>
        /// The defaults below are the values used when a binary layout before 13 is read, or when a
        /// serialized stream ends before these names.
        /// </summary>
        private double gainCurveConstant = 1.78;                    // Used to compute the saturation current from the gain to Vbr ratio.
        private double equivalentInternalResistance = 7.6E+3;       // Equivalent internal resistance.
        private double gainCompressionLimit = 0.002;                // Fractional gain compression limit
        private double fresnelGainCompressionLimit = 0.1;           // Fractional gain compression limit for fresnels
        private double gainCompressionLimitLinearisation = 0.015;   // Fractional gain compression limit (linearization enabled)
        private double fresnelGainCompressionLimitLinearisation = 0.2; // Fractional gain compression limit for fresnels (linearization enabled)

        //--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Create a new generic APD group to initialize all the members and serialize.
		/// </summary>
		public Apd()
		{
			// Both collections start empty, never null. The setters and the binary writers depend
			// on that.
			apdGainList = new ApdGainCollection();
            ponTailingCorrectionList = new PonTailingCorrectionCollection();
		}

        //--------------------------------------------------------------------------------------------------
		/// <summary>
		/// This constructor is required for deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[CLSCompliant(false)]
		protected Apd(ISerializationInfo info, StreamingContext context)
		: base(info, context)
		{
		    // Validate the input
			if (null == info)
			{
				// A null info is rejected before any value is read.
				throw new ArgumentNullException("info");
			}
			// Get the values
            try
            {
                apdGainList = (ApdGainCollection)info.GetValue("apdGainList", typeof(ApdGainCollection));
                position = info.GetByte("position");
                identifier = info.GetInt32("identifier");
                minimumMonitoringFrequency = info.GetDouble("minimumMonitoringFrequency");
                powerMeterCalibrationStatus = (CalibrationStatus)info.GetInt32("powerMeterCalibrationStatus");
                powerMeterTzCode = info.GetByte("powerMeterTzCode");
                powerMeterVampCode = info.GetByte("powerMeterVampCode");
                powerMeterApdGainLow = info.GetDouble("powerMeterApdGainLow");
                powerMeterOffsetCorrection = info.GetDouble("powerMeterOffsetCorrection");
                defaultTemperatureCoefficient = info.GetDouble("defaultTemperatureCoefficient");
                vbrRatioM4 = info.GetDouble("vbrRatioM4");
                vbrRatioM10 = info.GetDouble("vbrRatioM10");
                vbrRatioM16 = info.GetDouble("vbrRatioM16");
                vbrRatioM25 = info.GetDouble("vbrRatioM25");
                temperatureCoefficient = info.GetDouble("temperatureCoefficient");
                vbr = info.GetDouble("vbr");
                responseAt1310 = info.GetDouble("responseAt1310");
                liveFiberThreshold = info.GetDouble("liveFiberThreshold");
                powerMeterApdGainHigh = info.GetDouble("powerMeterApdGainHigh");
                maximumApdGain = info.GetDouble("maximumApdGain");
                vbrRatioM1 = info.GetDouble("vbrRatioM1");
                fiberLengthToOutputConnector = info.GetDouble("fiberLengthToOutputConnector");
                maximumPowerBeforeOscillation = info.GetDouble("maximumPowerBeforeOscillation");
                responseAt850 = info.GetDouble("responseAt850");
                vapdScale = (VapdScale)info.GetInt32("vapdScale");
                fiberCode = (Kernos.Optical.FiberCode)info.GetInt32("fiberCode");
                permanentTzConnection = info.GetBoolean("permanentTzConnection");
                saturationCurrent = info.GetDouble("saturationCurrent");
                outputPort = info.GetByte("outputPort");
                tecIsPresent = info.GetBoolean("tecIsPresent");
                apdTemperatureTarget = info.GetDouble("apdTemperatureTarget");
                thermistor = (Thermistor)info.GetValue("thermistor", typeof(Thermistor));
                oscillationPatchEnable = info.GetBoolean("oscillationPatchEnable");
                maximumApdTemperature = info.GetDouble("maximumApdTemperature");
                deltaTemperatureTecOn = info.GetDouble("deltaTemperatureTecOn");
                deltaTemperature = info.GetDouble("deltaTemperature");
                ponTailingCorrectionList = (PonTailingCorrectionCollection)info.GetValue("ponTailingCorrectionList", typeof(PonTailingCorrectionCollection));
                gainCurveConstant = info.GetDouble("gainCurveConstant");
                equivalentInternalResistance = info.GetDouble("equivalentInternalResistance");
                gainCompressionLimit = info.GetDouble("gainCompressionLimit");
                fresnelGainCompressionLimit = info.GetDouble("fresnelGainCompressionLimit");
                gainCompressionLimitLinearisation = info.GetDouble("gainCompressionLimitLinearisation");
                fresnelGainCompressionLimitLinearisation = info.GetDouble("fresnelGainCompressionLimitLinearisation");
            }
            catch (SerializationException)
            {
            }
            // An older stream may lack the PON list, or stop before reaching it. It is replaced by
            // an empty collection so that later code can rely on it being non-null.
            if (ponTailingCorrectionList == null)
            {
                ponTailingCorrectionList = new PonTailingCorrectionCollection();
            }
		}

        //--------------------------------------------------------------------------------------------------
		/// <summary>
		/// This function is required to be a part of the ISerializable implementation
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [CLSCompliant(false)]	
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
		    // The base class writes its own values first. The names added below must match the
		    // names read in the deserialization constructor exactly, since values are looked up by
		    // name and not by order.
		    base.GetObjectData (info, context);
			// Add the values to serialize
			info.AddValue ("apdGainList", apdGainList);
			info.AddValue ("position", position);
			info.AddValue ("identifier", identifier);
			info.AddValue ("minimumMonitoringFrequency", minimumMonitoringFrequency);
			// The enums are stored as Int32 and are cast back from GetInt32 when read, so the
			// underlying enum values must stay stable.
			info.AddValue ("powerMeterCalibrationStatus", (int)powerMeterCalibrationStatus);
			info.AddValue ("powerMeterTzCode", powerMeterTzCode);
			info.AddValue ("powerMeterVampCode", powerMeterVampCode);
			info.AddValue ("powerMeterApdGainLow", powerMeterApdGainLow);
			info.AddValue ("powerMeterOffsetCorrection", powerMeterOffsetCorrection);
			info.AddValue ("defaultTemperatureCoefficient", defaultTemperatureCoefficient);
			info.AddValue ("vbrRatioM4", vbrRatioM4);
			info.AddValue ("vbrRatioM10", vbrRatioM10);
			info.AddValue ("vbrRatioM16", vbrRatioM16);
			info.AddValue ("vbrRatioM25", vbrRatioM25);
			info.AddValue ("temperatureCoefficient", temperatureCoefficient);
			info.AddValue ("vbr", vbr);
			info.AddValue ("responseAt1310", responseAt1310);
			info.AddValue ("liveFiberThreshold", liveFiberThreshold);
			info.AddValue ("powerMeterApdGainHigh", powerMeterApdGainHigh);
			info.AddValue ("maximumApdGain", maximumApdGain);
			info.AddValue ("vbrRatioM1", vbrRatioM1);
			info.AddValue ("fiberLengthToOutputConnector", fiberLengthToOutputConnector);
			info.AddValue ("maximumPowerBeforeOscillation", maximumPowerBeforeOscillation);
			info.AddValue ("responseAt850", responseAt850);
            info.AddValue("vapdScale", (int)vapdScale);
            info.AddValue("fiberCode", (int)fiberCode);
            info.AddValue("permanentTzConnection", permanentTzConnection);
            info.AddValue("saturationCurrent", saturationCurrent);
            info.AddValue("outputPort", outputPort);
            info.AddValue("tecIsPresent", tecIsPresent);
            info.AddValue("apdTemperatureTarget", apdTemperatureTarget);
            info.AddValue("thermistor", thermistor);
            info.AddValue("oscillationPatchEnable", oscillationPatchEnable);
            info.AddValue("maximumApdTemperature", maximumApdTemperature);
            info.AddValue("deltaTemperatureTecOn", deltaTemperatureTecOn);
            info.AddValue("deltaTemperature", deltaTemperature);
            info.AddValue("ponTailingCorrectionList", ponTailingCorrectionList);
            info.AddValue("gainCurveConstant", gainCurveConstant);
            info.AddValue("equivalentInternalResistance", equivalentInternalResistance);
            info.AddValue("gainCompressionLimit", gainCompressionLimit);
            info.AddValue("fresnelGainCompressionLimit", fresnelGainCompressionLimit);
            info.AddValue("gainCompressionLimitLinearisation", gainCompressionLimitLinearisation);
            info.AddValue("fresnelGainCompressionLimitLinearisation", fresnelGainCompressionLimitLinearisation);
		}

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Clone the references members of this class.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // Call the parent.
            base.CloneReferenceMembers();

            // The thermistor, the gain list and the PON correction list are replaced by clones, so
            // the clone does not share them with this instance. A null thermistor is left null.
            ICloneable cloner = thermistor;
            if (cloner != null)
            {
                thermistor = (Thermistor)cloner.Clone();
            }

            cloner = apdGainList;
            if (cloner != null)
            {
                apdGainList = (ApdGainCollection)cloner.Clone();
            }

            cloner = ponTailingCorrectionList;
            if (cloner != null)
            {
                ponTailingCorrectionList = (PonTailingCorrectionCollection)cloner.Clone();
            }
        }

        //--------------------------------------------------------------------------------------------------
		public ApdGainCollection ApdGainList
		{
			get { return apdGainList ;	}
			set
			{
				// The gain list must never be null. Read, Write and the serialization code use it
				// without a null check.
				if( value == null )
				{
					throw new ArgumentNullException();
				}
			
				apdGainList = value;
			}
		}

        //--------------------------------------------------------------------------------------------------
		public byte Position
		{
			get { return position;	}
			set { position = value; }
		}

        //--------------------------------------------------------------------------------------------------
		public int Identifier
		{
			get { return identifier;	}
			set { identifier = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get or set the minimum monitoring frequency,.
		/// </summary>
		/// <value>Minimum frequency in Hertz</value>
		[Unit(Unit.Hz)]
		public double MinimumMonitoringFrequency
		{
		    get { return minimumMonitoringFrequency;	}
			set { minimumMonitoringFrequency = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public CalibrationStatus PowerMeterCalibrationStatus
		{
		    get { return powerMeterCalibrationStatus;	}
			set { powerMeterCalibrationStatus = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public byte PowerMeterTzCode
		{
		    get { return powerMeterTzCode;	}
			set { powerMeterTzCode = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public byte PowerMeterVampCode
		{
		    get { return powerMeterVampCode;	}
			set { powerMeterVampCode = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double PowerMeterApdGainLow
		{
		    get { return powerMeterApdGainLow;	}
			set { powerMeterApdGainLow = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get or set the monitoring power offset.
		/// </summary>
		/// <value>Offset in decibels</value>
		[Unit(Unit.dB)]
		public double PowerMeterOffsetCorrection
		{
		    get { return powerMeterOffsetCorrection;	}
			set { powerMeterOffsetCorrection = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double DefaultTemperatureCoefficient
		{
		    get { return defaultTemperatureCoefficient;	}
			set { defaultTemperatureCoefficient = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double VbrRatioM4
		{
		    get { return vbrRatioM4;	}
			set { vbrRatioM4 = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double VbrRatioM10
		{
		    get { return vbrRatioM10;	}
			set { vbrRatioM10 = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double VbrRatioM16
		{
		    get { return vbrRatioM16;	}
			set { vbrRatioM16 = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double VbrRatioM25
		{
		    get { return vbrRatioM25;	}
			set { vbrRatioM25 = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double TemperatureCoefficient
		{
		    get { return temperatureCoefficient;	}
			set { temperatureCoefficient = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get or set the Vbr value.
		/// </summary>
		/// <value>Vbr in Volts</value>
		[Unit(Unit.V)]
		public double Vbr
		{
		    get { return vbr;	}
			set { vbr = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double ResponseAt1310
		{
		    get { return responseAt1310;	}
			set { responseAt1310 = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get or set the LiveFiberThreshold value.
		/// </summary>
		/// <value>Power in Watts</value>
		[Unit(Unit.W)]
		public double LiveFiberThreshold
		{
		    get { return liveFiberThreshold;	}
			set { liveFiberThreshold = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double PowerMeterApdGainHigh
		{
		    get { return powerMeterApdGainHigh;	}
			set { powerMeterApdGainHigh = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double MaximumApdGain
		{
		    get { return maximumApdGain;	}
			set { maximumApdGain = value;	}
		}

		//--------------------------------------------------------------------------------------------------
		public double VbrRatioM1
		{
		    get { return vbrRatioM1;	}
			set { vbrRatioM1 = value;	}
		}


		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get or Set the Fiber Length to connector
		/// </summary>
		/// <value>Fiber length in meters</value>
		[Unit(Unit.m)]
		public double FiberLengthToOutputConnector
		{
		    get { return fiberLengthToOutputConnector;	}
			set { fiberLengthToOutputConnector = value;	}
		}

        /// <summary>
        /// Get or Set the maximum power before oscillation occurs.
        /// </summary>
        /// <value>Power in Watts PS-1500</value>
		[Unit(Unit.W)]
        public double MaximumPowerBeforeOscillation
        {
            get { return maximumPowerBeforeOscillation; }
            set { maximumPowerBeforeOscillation = value; }
        }

        /// <summary>
        /// Get or set the APD responsivity at 850nm.
        /// </summary>
        /// <value>Responsivity in Amp/Watt</value>
        public double ResponseAt850
        {
            get { return responseAt850; }
            set { responseAt850 = value; }
        }

        /// <summary>
        /// Get or set the VAPD scale.
        /// </summary>
        public VapdScale VapdScale
        {
            get { return vapdScale; }
            set { vapdScale = value; }
        }

        /// <summary>
        /// Get or set the fiber code.
        /// </summary>
        public Kernos.Optical.FiberCode FiberCode
        {
            get { return fiberCode; }
            set { fiberCode = value; }
        }

        /// <summary>
        /// Get or set a flag indicating whether the temperature controller is to remain connected to the APD.
        /// </summary>
        /// <value>True if the voltage is to remain on the APD</value>
        public bool PermanentTzConnection
        {
            get { return permanentTzConnection; }
            set { permanentTzConnection = value; }
        }

        /// <summary>
        /// Get or set the saturation currentic.
        /// </summary>
        /// <value>Current in Amps</value>
        public double SaturationCurrent
        {
            get { return saturationCurrent; }
            set { saturationCurrent = value; }
        }

        /// <summary>
        /// Get or set the byte indicating the optical output port that this APD is connected to.
        /// </summary>
        /// <value>The number of the output port associated with this APD</value>
        public byte OutputPort
        {
            get { return outputPort; }
            set { outputPort = value; }
        }

		//--------------------------------------------------------------------------------------------------
		public bool TecIsPresent
		{
			/// <summary>
			/// If True the Calibration driver can tell the tempcontroller to perform any action.  Calibration driver will allow GUI to turn Tec on.
			/// </summary>
			get { return tecIsPresent; }
			set { tecIsPresent = value; }
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Temperature Controller target temp, Degree - Celcius
		/// </summary>
		[Unit(Unit.C)]
		public double ApdTemperatureTarget
		{
			get { return apdTemperatureTarget; }
			set { apdTemperatureTarget = value; }
		}			
		
		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// System  Thermistors
		/// </summary>
		public Thermistor Thermistor 
		{
			get { return thermistor; }
			set {thermistor = value; }
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// If True, this APD is used as an oscillation patch during free run mode with the Multi mode 1625 module
		/// </summary>
		public bool OscillationPatchEnable
		{
			get {return oscillationPatchEnable;}
			set {oscillationPatchEnable = value;}
		}

		/// <summary>
		/// This is the temp at which the APD will be shut off because it is considered too high.
		/// </summary>
		[Unit(Unit.C)]
		public double MaximumApdTemperature
		{
			get { return maximumApdTemperature; }
			set { maximumApdTemperature = value; }
		}

		/// <summary>
		/// This is amount of rise that can occur before the TEC is turned on, only applies when the TEC is on.
		/// </summary>
		[Unit(Unit.C)]
        public double DeltaTemperatureTecOn
		{
			get { return deltaTemperatureTecOn; }
			set { deltaTemperatureTecOn = value; }
		}

		/// <summary>
		/// This is amount of rise that can occur before the TEC is turned on, only applies when the TEC is off.
		/// </summary>
		[Unit(Unit.C)]
        public double DeltaTemperature
        {
            get { return deltaTemperature; }
            set { deltaTemperature = value; }
        }

        /// <summary>
        /// The PON Tailing parameters needed for calibrating the PON Tailing feature
        /// </summary>
        public PonTailingCorrectionCollection PonTailingCorrectionList
        {
            get { return ponTailingCorrectionList; }
            set
            {
                // The same non-null rule applies to the PON list. WriteVersion12 and later write
                // it unconditionally.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                ponTailingCorrectionList = value;
            }
        }

        /// <summary>
        /// A constant used in the equation that computes the saturation current.
        /// </summary>
        public double GainCurveConstant
        {
            get { return gainCurveConstant; }
            set { gainCurveConstant = value; }
        }

        /// <summary>
        /// The equivalent internal resistsance used in the equation that computes the saturation current base on Vbr (ohms)
        /// </summary>
        public double EquivalentInternalResistance
        {
            get { return equivalentInternalResistance; }
            set { equivalentInternalResistance = value; }
        }

        /// <summary>
        /// The percentage of gain compression to allow in Real Backscatter (RBS) mode.
        /// This represents the fractional change in the APD gain that is supportable by 
        /// the APD when measuring RBS signals.
        /// </summary>
        public double GainCompressionLimit
        {
            get { return gainCompressionLimit; }
            set { gainCompressionLimit = value; }
        }

        /// <summary>
        /// The percentage of gain compression to allow in Real Backscatter (RBS) mode
        /// when fresnels may be present on the trace.
        /// This represents the fractional change in the APD gain that is supportable by 
        /// the APD when measuring RBS signals.
        /// </summary>
        public double FresnelGainCompressionLimit
        {
            get { return fresnelGainCompressionLimit; }
            set { fresnelGainCompressionLimit = value; }
        }

        /// <summary>
        /// Same as GainCompressionLimit, but used when linearization is applied to the APD gain.
        /// </summary>
        public double GainCompressionLimitLinearisation
        {
            get { return gainCompressionLimitLinearisation; }
            set { gainCompressionLimitLinearisation = value; }
        }

        /// <summary>
        /// Same as FresnelGainCompressionLimit, but used when linearization is applied to the APD gain.
        /// </summary>
        public double FresnelGainCompressionLimitLinearisation
        {
            get { return fresnelGainCompressionLimitLinearisation; }
            set { fresnelGainCompressionLimitLinearisation = value; }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Compute the maximum APD current for linear operation.
        /// </summary>
        /// <param name="apdGain">The APD gain.</param>
        /// <param name="maxRawGainCompressionRatio">The maximum fraction of APD gain compression to allow.</param>
        /// <returns>The maximum APD current for linear operation.</returns>
        public double ComputeMaxLinearApdCurrent(double apdGain, double maxRawGainCompressionRatio)
        {
            // Set the maximum APD gain compression ratio.
            maxRawGainCompressionRatio = Math.Max(0.0002, maxRawGainCompressionRatio);

            // Computer Vr
            double vr = ComputeVr(apdGain);

            // Compute the maximum APD current for linear operation at the specified APD gain.
            double maxApdCurrent = 
                -maxRawGainCompressionRatio *
                (this.vbr - vr) /
                (this.EquivalentInternalResistance * (maxRawGainCompressionRatio - 1.0));

            // return the answer
            return maxApdCurrent;
        }

        /// <summary>
        /// Compute the maximum APD current for linear operation to support
        /// fresnel measurements.
        /// </summary>
        /// <param name="apdGain">The APD gain.</param>
        /// <param name="linearizationApplied">Find out if linearization is aplied.</param>
        /// <returns>The maximum APD current for linear operation.</returns>
        public double ComputeFresnelMaxLinearApdCurrent(ApdGain apdGain, bool linearizationApplied)
        {
            // Compute the gain compression ratio parameters.
            bool gainCompressionIsSupported = 
                this.EquivalentInternalResistance > 0.0 && this.GainCurveConstant > 0.0;

            double maxRawGainCompressionRatio = 0;

            // If the saturation current is not specified, then return the value specified 
            // for the APD gain
            if (gainCompressionIsSupported)
            {
                // Select the proper gain compression limit.
                if (linearizationApplied)
                {
                    // With linearization the default limit is 0.2 instead of 0.1, which allows
                    // about 2.25 times the current of the 0.1 limit at the same gain. The 0.0002
                    // floor applies to both branches.
                    maxRawGainCompressionRatio = 
                        Math.Max(0.0002, this.fresnelGainCompressionLimitLinearisation);
                }
                else
                {
                    maxRawGainCompressionRatio = 
                        Math.Max(0.0002, this.fresnelGainCompressionLimit);
                }

                // Compute Vr
                double vr = ComputeVr(apdGain.Gain);

                // Compute the maximum APD current for linear operation at the specified APD gain.
                double maxApdCurrent = 
                    -maxRawGainCompressionRatio *
                    (this.vbr - vr) /
                    (this.EquivalentInternalResistance * (maxRawGainCompressionRatio - 1.0));

                return maxApdCurrent;
            }
            // Gain compression is not supported.
            else
            {
                // The stored Fresnel current limit of this gain entry is returned unchanged, with
                // no compression ratio applied.
                return apdGain.FresnelLinearityCurrentLimit;
            }
        }

        /// <summary>
        /// Compute the maximum APD current for linear operation to support
        /// RBS measurements.
        /// </summary>
        /// <param name="apdGain">The APD gain.</param>
        /// <param name="linearizationApplied">Find out if linearization is applied.</param>
        /// <returns>The maximum APD current for linear operation.</returns>
        public double ComputeRbsMaxLinearApdCurrent(ApdGain apdGain, bool linearizationApplied)
        {
            // Compute the gain compression ratio parameters.
            bool gainCompressionIsSupported = 
                this.EquivalentInternalResistance > 0.0 && this.GainCurveConstant > 0.0;

            double maxRawGainCompressionRatio = 0;

            // If the saturation current is not specified, then return the value specified 
            // for the APD gain
            if (gainCompressionIsSupported)
            {
                // Select the proper gain compression limit.
                if (linearizationApplied)
                {
                    // The RBS defaults are 0.015 with linearization and 0.002 without. These are
                    // much tighter than the Fresnel limits, so the RBS current limit at a given
                    // gain is lower.
                    maxRawGainCompressionRatio = 
                        Math.Max(0.0002, this.gainCompressionLimitLinearisation);
                }
                else
                {
                    maxRawGainCompressionRatio = 
                        Math.Max(0.0002, this.gainCompressionLimit);
                }

                // Compute Vr
                double vr = ComputeVr(apdGain.Gain);

                // Compute the maximum APD current for linear operation at the specified APD gain.
                double maxApdCurrent = 
                    -maxRawGainCompressionRatio *
                    (this.vbr - vr) /
                    (this.EquivalentInternalResistance * (maxRawGainCompressionRatio - 1.0));

                return maxApdCurrent;
            }
            // Gain compression is not supported.
            else
            {
                // The stored RBS linearity current limit of this gain entry is returned unchanged.
                return apdGain.LinearityCurrentLimit;
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Compute the Vr used to compute the max current.
        /// </summary>
        /// <param name="apdGain"></param>
        /// <returns></returns>
        private double ComputeVr(double apdGain)
        {
            // Compute Vr
            double vr = 
                this.vbr * 
                (Math.Abs(apdGain) * this.GainCurveConstant - 1.0) /
                (Math.Abs(apdGain) * this.GainCurveConstant);

            return vr;
        }

		/// <summary>
		/// Create a new APD from an EepromBinaryReader.
		/// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
		internal Apd( EepromBinaryReader reader )
			: base( reader )
		{
		}

        /// <summary>
		/// Get the binary data format version that will be used to serialize the APD.
		/// </summary>
        protected internal override byte BinaryFormatVersion
        {
            // This must equal the highest case handled in both Read and Write. Raising it without
            // adding a matching ReadVersion and WriteVersion pair would make saving throw
            // UnknownEepromVersionException.
            get { return 13; }
        }

		/// <summary>
		/// Read in the member variables.
		/// </summary>
		/// <param name="reader">The EepromBinaryReader to deserialize from.</param>
		/// <param name="version">The format version to deserialize using.</param>
	    internal override void Read(EepromBinaryReader reader, byte version)
		{
			// Each version has its own reader because fields were inserted into the middle of the
			// layout up to version 6. From version 7 on, each reader calls the previous one and
			// appends its new fields at the end.
			switch (version)
		    {
                case 1:
                    this.ReadVersion1(reader);
                    break;
                
                case 2:
                    this.ReadVersion2(reader);
                    break;

                case 3:
                    this.ReadVersion3(reader);
                    break;

                case 4:
                    this.ReadVersion4(reader);
                    break;

                case 5:
                    this.ReadVersion5(reader);
                    break;

                case 6:
                    this.ReadVersion6(reader);
                    break;

                case 7:
                    this.ReadVersion7(reader);
                    break;

                case 8:
                    this.ReadVersion8(reader);
                    break;

                case 9:
                    this.ReadVersion9(reader);
                    break;

                case 10:
                    this.ReadVersion10(reader);
                    break;

                case 11:
                    this.ReadVersion11(reader);
                    break;

                case 12:
                    this.ReadVersion12(reader);
                    break;

                case 13:
                    this.ReadVersion13(reader);
                    break;

				// A version outside 1 to 13 is rejected rather than guessed, because reading with
				// the wrong layout would misalign every field that follows.
				default:
					throw new UnknownEepromVersionException(false, this.GetType().FullName, version); 
			}

            // An old version may not have a list of Ton Tailing parameters.
            if (this.ponTailingCorrectionList == null)
            {
                this.ponTailingCorrectionList = new PonTailingCorrectionCollection();
            }
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>
		/// Write out the member variables.
		/// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
		/// <param name="version">The format version to deserialize using.</param>
	    internal override void Write(EepromBinaryWriter writer, byte version)
		{
			// Versions 1 and 2 are written in the version 3 layout, and version 5 in the version 6
			// layout. There is no separate writer for those versions.
			switch (version)
            {
                case 1:
                case 2:
                case 3:
                    this.WriteVersion3(writer);
                    break;
                
                case 4:
                    this.WriteVersion4(writer);
                    break;
                
                case 5:
                case 6:
                    this.WriteVersion6(writer);
                    break;

                case 7:
                    this.WriteVersion7(writer);
                    break;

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

				default:
					throw new UnknownEepromVersionException(true, this.GetType().FullName, version); 
			}
		}

        /// <summary>
        /// Version 1 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion1(EepromBinaryReader reader)
        {
            // Version 1 stores the identifier as a single byte. Version 2 and later store it as an
            // Int32.
            this.position = reader.ReadByte();
            this.identifier = reader.ReadByte();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
            // The field order differs from the declaration order, so a writer must follow this
            // sequence exactly to stay readable.
            this.powerMeterTzCode = reader.ReadByte();
            this.powerMeterVampCode = reader.ReadByte();
            this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
            this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
            this.temperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbr = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);

            // The gain collection reads itself and comes last in layouts 1 to 6. Layouts 7 and
            // later append their fields after it.
            this.apdGainList = new ApdGainCollection(reader);

            // Layouts before 13 carry no equivalent internal resistance, so it is derived from the
            // identifier here. Identifiers 100 to 199 get 7.6E+3 ohms and all others get 0. A zero
            // resistance makes the Fresnel and RBS limit methods return the per-gain limits stored
            // in the ApdGain instead of computing one. This block must stay after the identifier
            // is read.
            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
        }

		//--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 2 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
		private void ReadVersion2(EepromBinaryReader reader)
		{
			this.position = reader.ReadByte();
            this.identifier = reader.ReadInt32();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
			this.powerMeterTzCode = reader.ReadByte();
			this.powerMeterVampCode = reader.ReadByte();
			this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
			this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
			this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
			this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
			this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
			this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
			// Version 2 adds vbrRatioM1 before vbrRatioM4. Version 1 does not have it, so it stays
			// 0 there.
			this.vbrRatioM1 = reader.ReadSingle(ApdGainEpsilon);
			this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
			this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
			this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
			this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
			this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
			this.temperatureCoefficient = reader.ReadSingle(1e-05);
			this.vbr = reader.ReadSingle(ApdGainEpsilon);
			this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);

			this.apdGainList = new ApdGainCollection( reader );

            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
		}

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 3 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion3(EepromBinaryReader reader)
        {
            this.position = reader.ReadByte();
            this.identifier = reader.ReadInt32();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
            this.powerMeterTzCode = reader.ReadByte();
            this.powerMeterVampCode = reader.ReadByte();
            this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
            // Version 3 adds the fiber length to the output connector, between the live fiber
            // threshold and the default temperature coefficient.
            this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
            this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbrRatioM1 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
            this.temperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbr = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);

            this.apdGainList = new ApdGainCollection(reader);

            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
        }

		//--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 3 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
		private void WriteVersion3(EepromBinaryWriter writer)
		{
			// Every value is written with the same width as ReadVersion3 reads it. Doubles are
			// narrowed to float, so precision beyond single precision is lost on a round trip.
			writer.Write((byte)this.position);
			writer.Write((int)this.identifier);
			writer.Write((float)this.minimumMonitoringFrequency);
			writer.Write((byte)this.powerMeterTzCode);
			writer.Write((byte)this.powerMeterVampCode);
			writer.Write((float)this.powerMeterApdGainLow);
			writer.Write((float)this.powerMeterApdGainHigh);
			writer.Write((float)this.powerMeterOffsetCorrection);
			writer.Write((byte)this.powerMeterCalibrationStatus);
			writer.Write((float)this.liveFiberThreshold);
			writer.Write((float)this.fiberLengthToOutputConnector);
			writer.Write((float)this.defaultTemperatureCoefficient);
			writer.Write((float)this.vbrRatioM1);
			writer.Write((float)this.vbrRatioM4);
			writer.Write((float)this.vbrRatioM10);
			writer.Write((float)this.vbrRatioM16);
			writer.Write((float)this.vbrRatioM25);
			writer.Write((float)this.maximumApdGain);
			writer.Write((float)this.temperatureCoefficient);
			writer.Write((float)this.vbr);
			writer.Write((float)this.responseAt1310);
			
			((IEepromBinarySave)this.apdGainList).Write( writer );
		}
	
        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 4 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion4(EepromBinaryReader reader)
        {
            this.position = reader.ReadByte();
            this.identifier = reader.ReadInt32();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
            this.powerMeterTzCode = reader.ReadByte();
            this.powerMeterVampCode = reader.ReadByte();
            this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
            this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
            this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbrRatioM1 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
            this.temperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbr = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);
			// Version 4 adds the maximum power before oscillation just before the gain collection.
			// Earlier layouts keep the 90 uW initializer.
			this.maximumPowerBeforeOscillation = reader.ReadSingle(1e-9);
			this.apdGainList = new ApdGainCollection(reader);

            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 4 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion4(EepromBinaryWriter writer)
        {
            writer.Write((byte)this.position);
            writer.Write((int)this.identifier);
            writer.Write((float)this.minimumMonitoringFrequency);
            writer.Write((byte)this.powerMeterTzCode);
            writer.Write((byte)this.powerMeterVampCode);
            writer.Write((float)this.powerMeterApdGainLow);
            writer.Write((float)this.powerMeterApdGainHigh);
            writer.Write((float)this.powerMeterOffsetCorrection);
            writer.Write((byte)this.powerMeterCalibrationStatus);
            writer.Write((float)this.liveFiberThreshold);
            writer.Write((float)this.fiberLengthToOutputConnector);
            writer.Write((float)this.defaultTemperatureCoefficient);
            writer.Write((float)this.vbrRatioM1);
            writer.Write((float)this.vbrRatioM4);
            writer.Write((float)this.vbrRatioM10);
            writer.Write((float)this.vbrRatioM16);
            writer.Write((float)this.vbrRatioM25);
            writer.Write((float)this.maximumApdGain);
            writer.Write((float)this.temperatureCoefficient);
            writer.Write((float)this.vbr);
            writer.Write((float)this.responseAt1310);
			writer.Write((float)this.maximumPowerBeforeOscillation);

            ((IEepromBinarySave)this.apdGainList).Write(writer);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 5 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion5(EepromBinaryReader reader)
        {
            this.position = reader.ReadByte();
            this.identifier = reader.ReadInt32();
            // From version 5 on, the fiber code and the VAPD scale sit right after the identifier,
            // ahead of the monitoring frequency. Any layout before 5 has neither byte, so they
            // keep their field initializers: SingleMode1310 and VapdScale.Low.
            this.fiberCode = GetFiberCode(reader.ReadByte());
            this.vapdScale = (VapdScale)reader.ReadByte();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
            this.powerMeterTzCode = reader.ReadByte();
            this.powerMeterVampCode = reader.ReadByte();
            this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
            this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
            this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbrRatioM1 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
            this.temperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbr = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);
            // Version 5 adds the 850 nm responsivity and the permanent connection flag. Earlier
            // layouts keep a responsivity of 0.2 A/W.
            this.responseAt850 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumPowerBeforeOscillation = reader.ReadSingle(1e-9);
            this.permanentTzConnection = reader.ReadBoolean();
            this.apdGainList = new ApdGainCollection(reader);

            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 6 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion6(EepromBinaryReader reader)
        {
            this.position = reader.ReadByte();
            this.identifier = reader.ReadInt32();
            this.fiberCode = GetFiberCode(reader.ReadByte());
            this.vapdScale = (VapdScale)reader.ReadByte();
            this.minimumMonitoringFrequency = reader.ReadSingle(1e-05);
            this.powerMeterTzCode = reader.ReadByte();
            this.powerMeterVampCode = reader.ReadByte();
            this.powerMeterApdGainLow = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterApdGainHigh = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterOffsetCorrection = reader.ReadSingle(ApdGainEpsilon);
            this.powerMeterCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.liveFiberThreshold = reader.ReadSingle(PulseEpsilon);
            this.fiberLengthToOutputConnector = reader.ReadSingle(ApdGainEpsilon);
            this.defaultTemperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbrRatioM1 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM4 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM10 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM16 = reader.ReadSingle(ApdGainEpsilon);
            this.vbrRatioM25 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumApdGain = reader.ReadSingle(ApdGainEpsilon);
            this.temperatureCoefficient = reader.ReadSingle(1e-05);
            this.vbr = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt1310 = reader.ReadSingle(ApdGainEpsilon);
            this.responseAt850 = reader.ReadSingle(ApdGainEpsilon);
            this.maximumPowerBeforeOscillation = reader.ReadSingle(1e-9);
            this.permanentTzConnection = reader.ReadBoolean();
            // Version 6 adds the saturation current. Earlier layouts keep the initializer of -1.
            this.saturationCurrent = reader.ReadSingle(1e-9);
            this.apdGainList = new ApdGainCollection(reader);

            if (this.identifier >= 100 && this.identifier <= 199)
            {
                this.equivalentInternalResistance = 7.6E+3;
            }
            else
            {
                this.equivalentInternalResistance = 0;
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 6 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion6(EepromBinaryWriter writer)
        {
            writer.Write((byte)this.position);
            writer.Write((int)this.identifier);
            // The fiber code is stored as the byte returned by GetOtdrDataFiberCode and is mapped
            // back by GetFiberCode when read. The two conversions must stay inverse to each other.
            writer.Write((byte)GetOtdrDataFiberCode(this.fiberCode));
            writer.Write((byte)this.vapdScale);
            writer.Write((float)this.minimumMonitoringFrequency);
            writer.Write((byte)this.powerMeterTzCode);
            writer.Write((byte)this.powerMeterVampCode);
            writer.Write((float)this.powerMeterApdGainLow);
            writer.Write((float)this.powerMeterApdGainHigh);
            writer.Write((float)this.powerMeterOffsetCorrection);
            writer.Write((byte)this.powerMeterCalibrationStatus);
            writer.Write((float)this.liveFiberThreshold);
            writer.Write((float)this.fiberLengthToOutputConnector);
            writer.Write((float)this.defaultTemperatureCoefficient);
            writer.Write((float)this.vbrRatioM1);
            writer.Write((float)this.vbrRatioM4);
            writer.Write((float)this.vbrRatioM10);
            writer.Write((float)this.vbrRatioM16);
            writer.Write((float)this.vbrRatioM25);
            writer.Write((float)this.maximumApdGain);
            writer.Write((float)this.temperatureCoefficient);
            writer.Write((float)this.vbr);
            writer.Write((float)this.responseAt1310);
            writer.Write((float)this.responseAt850);
            writer.Write((float)this.maximumPowerBeforeOscillation);
            writer.Write(this.permanentTzConnection);
            writer.Write((float)this.saturationCurrent);
            ((IEepromBinarySave)this.apdGainList).Write(writer);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 7 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion7(EepromBinaryReader reader)
        {
            // Version 7 is the full version 6 layout followed by one byte for the output port.
            this.ReadVersion6(reader);
            this.outputPort = reader.ReadByte();
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 7 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion7(EepromBinaryWriter writer)
        {
            // The writers chain the same way as the readers. Each version appends to the previous
            // layout, so the order of writes here must mirror the order of reads.
            this.WriteVersion6(writer);
            writer.Write(this.outputPort);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 8 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion8(EepromBinaryReader reader)
        {
            this.ReadVersion7(reader);
            this.tecIsPresent = reader.ReadBoolean();
            this.apdTemperatureTarget = reader.ReadSingle(1e-06);
            // The thermistor is cleared first. If the stream says no thermistor was stored, the
            // field ends up null and does not keep a value from before the read.
            this.thermistor = null;
			
            // A boolean marks whether a thermistor follows. Only when it is true does a serialized
            // thermistor come next in the stream.
            if(reader.ReadBoolean())
            {
                this.thermistor = new Thermistor(reader);
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 8 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion8(EepromBinaryWriter writer)
        {
            this.WriteVersion7(writer);
            writer.Write(this.tecIsPresent);
            writer.Write((float)this.apdTemperatureTarget);
            // This presence flag must be written before the thermistor data, because ReadVersion8
            // reads the flag first.
            writer.Write(this.thermistor != null);
			
            if(this.thermistor != null)
            {
                ((IEepromBinarySave)this.thermistor).Write(writer);
            }
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 9 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion9(EepromBinaryReader reader)
        {
            this.ReadVersion8(reader);
            // Version 9 appends a single boolean, the oscillation patch flag.
            this.oscillationPatchEnable = reader.ReadBoolean();
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 9 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion9(EepromBinaryWriter writer)
        {
            this.WriteVersion8(writer);
            writer.Write(this.oscillationPatchEnable);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 10 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion10(EepromBinaryReader reader)
        {
            this.ReadVersion9(reader);
            // Version 10 appends three temperatures as floats. Earlier layouts keep the
            // initializers of 45, 5 and 1.
            this.maximumApdTemperature = reader.ReadSingle(1e-06);
            this.deltaTemperatureTecOn = reader.ReadSingle(1e-06);
            this.deltaTemperature = reader.ReadSingle(1e-06);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 10 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion10(EepromBinaryWriter writer)
        {
            this.WriteVersion9(writer);
            writer.Write((float)this.maximumApdTemperature);
            writer.Write((float)this.deltaTemperatureTecOn);
            writer.Write((float)this.deltaTemperature);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 11 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion11(EepromBinaryReader reader)
        {
            // Version 11 has the same byte layout as version 10.
            this.ReadVersion10(reader);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 11 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion11(EepromBinaryWriter writer)
        {
            // No new fields are written, matching ReadVersion11.
            this.WriteVersion10(writer);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 12 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion12(EepromBinaryReader reader)
        {
            this.ReadVersion11(reader);
            // Version 12 appends the PON correction list, which reads itself from the stream.
            this.ponTailingCorrectionList = new PonTailingCorrectionCollection(reader);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 12 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion12(EepromBinaryWriter writer)
        {
            // The list is written without a null check. The setter and both deserialization paths
            // keep it non-null.
            this.WriteVersion11(writer);
            ((IEepromBinarySave)this.ponTailingCorrectionList).Write(writer);
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 13 binary deserialization
        /// </summary>
        /// <param name="reader">The EepromBinaryReader to deserialize from.</param>
        private void ReadVersion13(EepromBinaryReader reader)
        {
            this.ReadVersion12(reader);
            // Version 13 stores these six values as full doubles, unlike the floats used for the
            // earlier fields.
            this.gainCurveConstant = reader.ReadDouble();
            // Version 13 is the first layout that stores the resistance itself. It replaces the
            // identifier-based value that ReadVersion12 set through the older readers.
            this.equivalentInternalResistance = reader.ReadDouble();
            this.gainCompressionLimit = reader.ReadDouble();
            this.fresnelGainCompressionLimit = reader.ReadDouble();
            this.gainCompressionLimitLinearisation = reader.ReadDouble();
            this.fresnelGainCompressionLimitLinearisation = reader.ReadDouble();
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Version 13 binary serialization
        /// </summary>
        /// <param name="writer">The EepromBinaryWriter to serialize to.</param>
        private void WriteVersion13(EepromBinaryWriter writer)
        {
            this.WriteVersion12(writer);
            // The write order must match ReadVersion13: the gain-curve constant, then the
            // resistance, then the four compression limits.
            writer.Write(this.gainCurveConstant);
            writer.Write(this.equivalentInternalResistance);
            writer.Write(this.gainCompressionLimit);
            writer.Write(this.fresnelGainCompressionLimit);
            writer.Write(this.gainCompressionLimitLinearisation);
            writer.Write(this.fresnelGainCompressionLimitLinearisation);
        }

        //--------------------------------------------------------------------------------------------------
		/// <summary>
        /// Constructor for SerializationInfoWrapper.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected Apd(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        //--------------------------------------------------------------------------------------------------
        /// <summary>
        /// Serialize through a SerializationInfoWrapper.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The standard SerializationInfo is wrapped so that the ISerializationInfo overload
            // writes every value in one place.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
