using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// A chromatic dispersion measure taken from one end of the fiber by the CD/PMD module; its relative group delays
    /// are analysed by Ralsanex.Otdr.SignalProcessing.CDAnalysis. Beside the CDMeasure results it keeps the
    /// acquisition settings the module reports, the fiber characteristics and the custom identifiers of the test.
    /// </summary>
    [Serializable]
    public class SingleEndedCD : CDMeasure
    {
        private double wavelength;
        private double settingAcquisitionRangeFirstWavelength;
        private double settingAcquisitionRangeLastWavelength;
        private bool automaticWavelengthRangeSelection;
        private double apdTemperature;
        private double moduleTemperature;
        private double tbfTemperature;
        private double bandwidth;
        private double baseClockPeriod;
        private int baseSumBits;
        private int gainMode;
        private double internalModuleReflection;
        private double normalizationExponent;
        private int numberOfAddedSamplesDecimation = 1;
        private int numberOfPhases;
        private double peakToAsePowerRatio;
        private double pulse;
        private double pulseSamplingDelay;
        private double rangeStart;
        private double rangeEnd;
        private double repetitionPeriod;
        private double timeFromLaserToOutputConnector;
        private double timeToOutputConnector;
        private double typicalAnalogGain;
        private double typicalApdGain;
        private FiberType fiberType;
        private PhysicalFiberCharacteristics physicalFiberCharacteristic = new PhysicalFiberCharacteristics();
        private CustomIDConfigurationCollection customIDConfigurationList = new CustomIDConfigurationCollection();
        // The instrument's working data: the fiber check traces and the acquisitions the dispersion was computed from.
        // They are stored with the measure unless RemoveUnneededData dropped them.
        private CDAcquisitionDataCollection cdAcquisitionDatas = new CDAcquisitionDataCollection();
        private SinglePulseTraceCollection fiberCheckAcquisitions = new SinglePulseTraceCollection();

        public SingleEndedCD()
        {
        }

        [CLSCompliant(false)]
        protected SingleEndedCD(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Streams written before these keys keep the defaults from the next missing key on.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.settingAcquisitionRangeFirstWavelength = info.GetDouble("settingAcquisitionRangeFirstWavelength");
                this.settingAcquisitionRangeLastWavelength = info.GetDouble("settingAcquisitionRangeLastWavelength");
                this.automaticWavelengthRangeSelection = info.GetBoolean("automaticWavelengthRangeSelection");
                this.apdTemperature = info.GetDouble("apdTemperature");
                this.moduleTemperature = info.GetDouble("moduleTemperature");
                this.tbfTemperature = info.GetDouble("tbfTemperature");
                this.bandwidth = info.GetDouble("bandwidth");
                this.baseClockPeriod = info.GetDouble("baseClockPeriod");
                this.baseSumBits = info.GetInt32("baseSumBits");
                this.gainMode = info.GetInt32("gainMode");
                this.internalModuleReflection = info.GetDouble("internalModuleReflection");
                this.normalizationExponent = info.GetDouble("normalizationExponent");
                this.numberOfAddedSamplesDecimation = info.GetInt32("numberOfAddedSamplesDecimation");
                this.numberOfPhases = info.GetInt32("numberOfPhases");
                this.peakToAsePowerRatio = info.GetDouble("peakToAsePowerRatio");
                this.pulse = info.GetDouble("pulse");
                this.pulseSamplingDelay = info.GetDouble("pulseSamplingDelay");
                this.rangeStart = info.GetDouble("rangeStart");
                this.rangeEnd = info.GetDouble("rangeEnd");
                this.repetitionPeriod = info.GetDouble("repetitionPeriod");
                this.timeFromLaserToOutputConnector = info.GetDouble("timeFromLaserToOutputConnector");
                this.timeToOutputConnector = info.GetDouble("timeToOutputConnector");
                this.typicalAnalogGain = info.GetDouble("typicalAnalogGain");
                this.typicalApdGain = info.GetDouble("typicalApdGain");
                this.fiberType = (FiberType)info.GetInt32("fiberType");
                this.customIDConfigurationList = (CustomIDConfigurationCollection)info.GetValue("customIDConfigurationList", typeof(CustomIDConfigurationCollection));
                // PhysicalFiberCharacteristics is not ISerializableInfo: its values are kept flat.
                PhysicalFiberCharacteristics fiber = new PhysicalFiberCharacteristics();
                fiber.FiberCode = (FiberCode)info.GetInt32("fiberCode");
                fiber.FiberTypes = (FiberTypes)info.GetInt32("fiberTypes");
                fiber.Ior = info.GetDouble("ior");
                fiber.Rbs = info.GetDouble("rbs");
                fiber.HelixFactor = info.GetDouble("helixFactor");
                fiber.StartPosition = info.GetDouble("startPosition");
                this.physicalFiberCharacteristic = fiber;
                this.cdAcquisitionDatas = (CDAcquisitionDataCollection)info.GetValue("cdAcquisitionDatas", typeof(CDAcquisitionDataCollection));
                this.fiberCheckAcquisitions = SinglePulseTraceCollection.FromBytes((byte[])info.GetValue("fiberCheckAcquisitions", typeof(byte[])));
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("wavelength", this.wavelength);
            info.AddValue("settingAcquisitionRangeFirstWavelength", this.settingAcquisitionRangeFirstWavelength);
            info.AddValue("settingAcquisitionRangeLastWavelength", this.settingAcquisitionRangeLastWavelength);
            info.AddValue("automaticWavelengthRangeSelection", this.automaticWavelengthRangeSelection);
            info.AddValue("apdTemperature", this.apdTemperature);
            info.AddValue("moduleTemperature", this.moduleTemperature);
            info.AddValue("tbfTemperature", this.tbfTemperature);
            info.AddValue("bandwidth", this.bandwidth);
            info.AddValue("baseClockPeriod", this.baseClockPeriod);
            info.AddValue("baseSumBits", this.baseSumBits);
            info.AddValue("gainMode", this.gainMode);
            info.AddValue("internalModuleReflection", this.internalModuleReflection);
            info.AddValue("normalizationExponent", this.normalizationExponent);
            info.AddValue("numberOfAddedSamplesDecimation", this.numberOfAddedSamplesDecimation);
            info.AddValue("numberOfPhases", this.numberOfPhases);
            info.AddValue("peakToAsePowerRatio", this.peakToAsePowerRatio);
            info.AddValue("pulse", this.pulse);
            info.AddValue("pulseSamplingDelay", this.pulseSamplingDelay);
            info.AddValue("rangeStart", this.rangeStart);
            info.AddValue("rangeEnd", this.rangeEnd);
            info.AddValue("repetitionPeriod", this.repetitionPeriod);
            info.AddValue("timeFromLaserToOutputConnector", this.timeFromLaserToOutputConnector);
            info.AddValue("timeToOutputConnector", this.timeToOutputConnector);
            info.AddValue("typicalAnalogGain", this.typicalAnalogGain);
            info.AddValue("typicalApdGain", this.typicalApdGain);
            info.AddValue("fiberType", (int)this.fiberType);
            info.AddValue("customIDConfigurationList", this.customIDConfigurationList);
            PhysicalFiberCharacteristics fiber = this.physicalFiberCharacteristic ?? new PhysicalFiberCharacteristics();
            info.AddValue("fiberCode", (int)fiber.FiberCode);
            info.AddValue("fiberTypes", (int)fiber.FiberTypes);
            info.AddValue("ior", fiber.Ior);
            info.AddValue("rbs", fiber.Rbs);
            info.AddValue("helixFactor", fiber.HelixFactor);
            info.AddValue("startPosition", fiber.StartPosition);
            info.AddValue("cdAcquisitionDatas", this.cdAcquisitionDatas);
            info.AddValue("fiberCheckAcquisitions", this.fiberCheckAcquisitions.ToBytes());
        }

        protected SingleEndedCD(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.physicalFiberCharacteristic = (PhysicalFiberCharacteristics)this.physicalFiberCharacteristic?.Clone();
            this.customIDConfigurationList = (CustomIDConfigurationCollection)this.customIDConfigurationList?.Clone();
            this.cdAcquisitionDatas = (CDAcquisitionDataCollection)this.cdAcquisitionDatas?.Clone();
            this.fiberCheckAcquisitions = (SinglePulseTraceCollection)this.fiberCheckAcquisitions?.Clone();
        }

        /// <summary>
        /// Drops the acquisitions and fiber check traces once the results are computed (the application keeps
        /// them only when asked to keep intermediate data).
        /// </summary>
        public void RemoveUnneededData()
        {
            this.cdAcquisitionDatas.Clear();
            this.fiberCheckAcquisitions.Clear();
        }

        /// <summary>Wavelength of the reported results, in meters.</summary>
        public double Wavelength { get { return this.wavelength; } set { this.wavelength = value; } }

        public double SettingAcquisitionRangeFirstWavelength { get { return this.settingAcquisitionRangeFirstWavelength; } set { this.settingAcquisitionRangeFirstWavelength = value; } }

        public double SettingAcquisitionRangeLastWavelength { get { return this.settingAcquisitionRangeLastWavelength; } set { this.settingAcquisitionRangeLastWavelength = value; } }

        public bool AutomaticWavelengthRangeSelection { get { return this.automaticWavelengthRangeSelection; } set { this.automaticWavelengthRangeSelection = value; } }

        public double ApdTemperature { get { return this.apdTemperature; } set { this.apdTemperature = value; } }

        public double ModuleTemperature { get { return this.moduleTemperature; } set { this.moduleTemperature = value; } }

        public double TbfTemperature { get { return this.tbfTemperature; } set { this.tbfTemperature = value; } }

        public double Bandwidth { get { return this.bandwidth; } set { this.bandwidth = value; } }

        public double BaseClockPeriod { get { return this.baseClockPeriod; } set { this.baseClockPeriod = value; } }

        public int BaseSumBits { get { return this.baseSumBits; } set { this.baseSumBits = value; } }

        public int GainMode { get { return this.gainMode; } set { this.gainMode = value; } }

        public double InternalModuleReflection { get { return this.internalModuleReflection; } set { this.internalModuleReflection = value; } }

        public double NormalizationExponent { get { return this.normalizationExponent; } set { this.normalizationExponent = value; } }

        public int NumberOfAddedSamplesDecimation { get { return this.numberOfAddedSamplesDecimation; } set { this.numberOfAddedSamplesDecimation = value; } }

        public int NumberOfPhases { get { return this.numberOfPhases; } set { this.numberOfPhases = value; } }

        public double PeakToAsePowerRatio { get { return this.peakToAsePowerRatio; } set { this.peakToAsePowerRatio = value; } }

        public double Pulse { get { return this.pulse; } set { this.pulse = value; } }

        public double PulseSamplingDelay { get { return this.pulseSamplingDelay; } set { this.pulseSamplingDelay = value; } }

        public double RangeStart { get { return this.rangeStart; } set { this.rangeStart = value; } }

        public double RangeEnd { get { return this.rangeEnd; } set { this.rangeEnd = value; } }

        public double RepetitionPeriod { get { return this.repetitionPeriod; } set { this.repetitionPeriod = value; } }

        public double TimeFromLaserToOutputConnector { get { return this.timeFromLaserToOutputConnector; } set { this.timeFromLaserToOutputConnector = value; } }

        public double TimeToOutputConnector { get { return this.timeToOutputConnector; } set { this.timeToOutputConnector = value; } }

        public double TypicalAnalogGain { get { return this.typicalAnalogGain; } set { this.typicalAnalogGain = value; } }

        public double TypicalApdGain { get { return this.typicalApdGain; } set { this.typicalApdGain = value; } }

        public override FiberType FiberType { get { return this.fiberType; } set { this.fiberType = value; } }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristic { get { return this.physicalFiberCharacteristic; } set { this.physicalFiberCharacteristic = value; } }

        public override CustomIDConfigurationCollection CustomIDConfigurationList { get { return this.customIDConfigurationList; } set { this.customIDConfigurationList = value; } }

        /// <summary>The acquisitions of the measure, one per wavelength.</summary>
        public CDAcquisitionDataCollection CDAcquisitionDatas { get { return this.cdAcquisitionDatas; } set { this.cdAcquisitionDatas = value; } }

        /// <summary>The OTDR traces taken to find the fiber end before the measure.</summary>
        public SinglePulseTraceCollection FiberCheckAcquisitions { get { return this.fiberCheckAcquisitions; } set { this.fiberCheckAcquisitions = value; } }
    }
}
