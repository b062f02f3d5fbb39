using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// A PMD measure taken from one end of the fiber by the CD/PMD module, with the characteristics of the fiber
    /// it was taken on, the acquisition settings the module reports and the plan of the measure (states of
    /// polarization per test, number of tests). The prescan, scan and fiber check acquisitions are the
    /// instrument's working data, stored with the measure unless RemoveUnneededData dropped them.
    /// </summary>
    [Serializable]
    public class SingleEndedPmd : PmdMeasure, IPmdNumberOfTest
    {
        private PhysicalFiberCharacteristics physicalFiberCharacteristic = new PhysicalFiberCharacteristics();
        private double bandwidth;
        private double baseClockPeriod;
        private int baseSumBits;
        private int gainMode;
        private double internalModuleReflection;
        private double normalizationExponent;
        private int numberOfAddedSamplesDecimation = 1;
        private int numberOfPhases;
        private double pulse;
        private double pulseSamplingDelay;
        private double rangeStart;
        private double rangeEnd;
        private double repetitionPeriod;
        private double timeFromLaserToOutputConnector;
        private double timeToOutputConnector;
        private double timeToOutputConnectorPy;
        private double typicalAnalogGain;
        private double typicalApdGain;
        private int numberOfSopForPrescan;
        private int numberOfSopPerTest;
        private int numberOfTest = 1;
        private bool polarizationTimeVariationAcquisitionCheck;
        private SinglePulseTraceCollection fiberCheckAcquisitions = new SinglePulseTraceCollection();
        private SopAcquisitionCollection prescanAcquisitions = new SopAcquisitionCollection();
        private Collection<SopAcquisitionCollection> prescanAcquisitionsPolarizationTimeVariation = new Collection<SopAcquisitionCollection>();
        private SopAcquisitionCollection scanAcquisitions = new SopAcquisitionCollection();

        public SingleEndedPmd()
        {
        }

        [CLSCompliant(false)]
        protected SingleEndedPmd(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Streams written before these keys keep the defaults from the next missing key on.
            try
            {
                // PhysicalFiberCharacteristics is not ISerializableInfo: its values are kept flat.
                PhysicalFiberCharacteristics fiber = new PhysicalFiberCharacteristics();
                fiber.FiberCode = (FiberCode)info.GetInt32("fiberCode");
                fiber.FiberTypes = (FiberTypes)info.GetInt32("fiberTypes");
                fiber.Ior = info.GetDouble("ior");
                fiber.Rbs = info.GetDouble("rbs");
                fiber.HelixFactor = info.GetDouble("helixFactor");
                fiber.StartPosition = info.GetDouble("startPosition");
                this.physicalFiberCharacteristic = fiber;
                this.bandwidth = info.GetDouble("bandwidth");
                this.baseClockPeriod = info.GetDouble("baseClockPeriod");
                this.baseSumBits = info.GetInt32("baseSumBits");
                this.gainMode = info.GetInt32("gainMode");
                this.internalModuleReflection = info.GetDouble("internalModuleReflection");
                this.normalizationExponent = info.GetDouble("normalizationExponent");
                this.numberOfAddedSamplesDecimation = info.GetInt32("numberOfAddedSamplesDecimation");
                this.numberOfPhases = info.GetInt32("numberOfPhases");
                this.pulse = info.GetDouble("pulse");
                this.pulseSamplingDelay = info.GetDouble("pulseSamplingDelay");
                this.rangeStart = info.GetDouble("rangeStart");
                this.rangeEnd = info.GetDouble("rangeEnd");
                this.repetitionPeriod = info.GetDouble("repetitionPeriod");
                this.timeFromLaserToOutputConnector = info.GetDouble("timeFromLaserToOutputConnector");
                this.timeToOutputConnector = info.GetDouble("timeToOutputConnector");
                this.timeToOutputConnectorPy = info.GetDouble("timeToOutputConnectorPy");
                this.typicalAnalogGain = info.GetDouble("typicalAnalogGain");
                this.typicalApdGain = info.GetDouble("typicalApdGain");
                this.numberOfSopForPrescan = info.GetInt32("numberOfSopForPrescan");
                this.numberOfSopPerTest = info.GetInt32("numberOfSopPerTest");
                this.numberOfTest = info.GetInt32("numberOfTest");
                this.polarizationTimeVariationAcquisitionCheck = info.GetBoolean("polarizationTimeVariationAcquisitionCheck");
                this.prescanAcquisitions = (SopAcquisitionCollection)info.GetValue("prescanAcquisitions", typeof(SopAcquisitionCollection));
                foreach (SopAcquisitionCollection acquisitions in (SopAcquisitionCollection[])info.GetValue("prescanAcquisitionsPolarizationTimeVariation", typeof(SopAcquisitionCollection[])))
                {
                    this.prescanAcquisitionsPolarizationTimeVariation.Add(acquisitions);
                }
                this.scanAcquisitions = (SopAcquisitionCollection)info.GetValue("scanAcquisitions", typeof(SopAcquisitionCollection));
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
            PhysicalFiberCharacteristics fiber = this.physicalFiberCharacteristic ?? new PhysicalFiberCharacteristics();
            info.AddValue("fiberCode", (int)fiber.FiberCode);
            info.AddValue("fiberTypes", (int)fiber.FiberTypes);
            info.AddValue("ior", fiber.Ior);
            info.AddValue("rbs", fiber.Rbs);
            info.AddValue("helixFactor", fiber.HelixFactor);
            info.AddValue("startPosition", fiber.StartPosition);
            info.AddValue("bandwidth", this.bandwidth);
            info.AddValue("baseClockPeriod", this.baseClockPeriod);
            info.AddValue("baseSumBits", this.baseSumBits);
            info.AddValue("gainMode", this.gainMode);
            info.AddValue("internalModuleReflection", this.internalModuleReflection);
            info.AddValue("normalizationExponent", this.normalizationExponent);
            info.AddValue("numberOfAddedSamplesDecimation", this.numberOfAddedSamplesDecimation);
            info.AddValue("numberOfPhases", this.numberOfPhases);
            info.AddValue("pulse", this.pulse);
            info.AddValue("pulseSamplingDelay", this.pulseSamplingDelay);
            info.AddValue("rangeStart", this.rangeStart);
            info.AddValue("rangeEnd", this.rangeEnd);
            info.AddValue("repetitionPeriod", this.repetitionPeriod);
            info.AddValue("timeFromLaserToOutputConnector", this.timeFromLaserToOutputConnector);
            info.AddValue("timeToOutputConnector", this.timeToOutputConnector);
            info.AddValue("timeToOutputConnectorPy", this.timeToOutputConnectorPy);
            info.AddValue("typicalAnalogGain", this.typicalAnalogGain);
            info.AddValue("typicalApdGain", this.typicalApdGain);
            info.AddValue("numberOfSopForPrescan", this.numberOfSopForPrescan);
            info.AddValue("numberOfSopPerTest", this.numberOfSopPerTest);
            info.AddValue("numberOfTest", this.numberOfTest);
            info.AddValue("polarizationTimeVariationAcquisitionCheck", this.polarizationTimeVariationAcquisitionCheck);
            info.AddValue("prescanAcquisitions", this.prescanAcquisitions);
            SopAcquisitionCollection[] timeVariation = new SopAcquisitionCollection[this.prescanAcquisitionsPolarizationTimeVariation.Count];
            this.prescanAcquisitionsPolarizationTimeVariation.CopyTo(timeVariation, 0);
            info.AddValue("prescanAcquisitionsPolarizationTimeVariation", timeVariation);
            info.AddValue("scanAcquisitions", this.scanAcquisitions);
            info.AddValue("fiberCheckAcquisitions", this.fiberCheckAcquisitions.ToBytes());
        }

        protected SingleEndedPmd(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.physicalFiberCharacteristic = (PhysicalFiberCharacteristics)this.physicalFiberCharacteristic?.Clone();
            this.fiberCheckAcquisitions = (SinglePulseTraceCollection)this.fiberCheckAcquisitions?.Clone();
            this.prescanAcquisitions = (SopAcquisitionCollection)this.prescanAcquisitions?.Clone();
            this.scanAcquisitions = (SopAcquisitionCollection)this.scanAcquisitions?.Clone();
            Collection<SopAcquisitionCollection> timeVariation = new Collection<SopAcquisitionCollection>();
            foreach (SopAcquisitionCollection acquisitions in this.prescanAcquisitionsPolarizationTimeVariation)
            {
                timeVariation.Add((SopAcquisitionCollection)acquisitions?.Clone());
            }
            this.prescanAcquisitionsPolarizationTimeVariation = timeVariation;
        }

        /// <summary>
        /// Drops the working data once the results are computed: the fiber check traces, the prescan and all but
        /// the first numberOfScanAcquisitionsKept states of polarization of the scan.
        /// </summary>
        public void RemoveUnneededData(int numberOfScanAcquisitionsKept)
        {
            this.fiberCheckAcquisitions.Clear();
            this.prescanAcquisitions.Clear();
            this.prescanAcquisitionsPolarizationTimeVariation.Clear();
            while (this.scanAcquisitions.Count > Math.Max(0, numberOfScanAcquisitionsKept))
            {
                this.scanAcquisitions.RemoveAt(this.scanAcquisitions.Count - 1);
            }
        }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristic { get { return this.physicalFiberCharacteristic; } set { this.physicalFiberCharacteristic = value; } }

        public double Bandwidth { get { return this.bandwidth; } set { this.bandwidth = value; } }

        public double BaseClockPeriod { get { return this.baseClockPeriod; } set { this.baseClockPeriod = value; } }

        /// <summary>0 until the first acquisition of the measure has set the acquisition settings.</summary>
        public int BaseSumBits { get { return this.baseSumBits; } set { this.baseSumBits = value; } }

        public int GainMode { get { return this.gainMode; } set { this.gainMode = value; } }

        public double InternalModuleReflection { get { return this.internalModuleReflection; } set { this.internalModuleReflection = value; } }

        public double NormalizationExponent { get { return this.normalizationExponent; } set { this.normalizationExponent = value; } }

        public int NumberOfAddedSamplesDecimation { get { return this.numberOfAddedSamplesDecimation; } set { this.numberOfAddedSamplesDecimation = value; } }

        public int NumberOfPhases { get { return this.numberOfPhases; } set { this.numberOfPhases = value; } }

        public double Pulse { get { return this.pulse; } set { this.pulse = value; } }

        public double PulseSamplingDelay { get { return this.pulseSamplingDelay; } set { this.pulseSamplingDelay = value; } }

        public double RangeStart { get { return this.rangeStart; } set { this.rangeStart = value; } }

        public double RangeEnd { get { return this.rangeEnd; } set { this.rangeEnd = value; } }

        public double RepetitionPeriod { get { return this.repetitionPeriod; } set { this.repetitionPeriod = value; } }

        public double TimeFromLaserToOutputConnector { get { return this.timeFromLaserToOutputConnector; } set { this.timeFromLaserToOutputConnector = value; } }

        public double TimeToOutputConnector { get { return this.timeToOutputConnector; } set { this.timeToOutputConnector = value; } }

        /// <summary>Time to the output connector through the analyzer's Py output.</summary>
        public double TimeToOutputConnectorPy { get { return this.timeToOutputConnectorPy; } set { this.timeToOutputConnectorPy = value; } }

        public double TypicalAnalogGain { get { return this.typicalAnalogGain; } set { this.typicalAnalogGain = value; } }

        public double TypicalApdGain { get { return this.typicalApdGain; } set { this.typicalApdGain = value; } }

        public int NumberOfSopForPrescan { get { return this.numberOfSopForPrescan; } set { this.numberOfSopForPrescan = value; } }

        public int NumberOfSopPerTest { get { return this.numberOfSopPerTest; } set { this.numberOfSopPerTest = value; } }

        public int NumberOfTest { get { return this.numberOfTest; } set { this.numberOfTest = value; } }

        public bool PolarizationTimeVariationAcquisitionCheck { get { return this.polarizationTimeVariationAcquisitionCheck; } set { this.polarizationTimeVariationAcquisitionCheck = value; } }

        /// <summary>The OTDR traces taken to find the fiber end before the measure.</summary>
        public SinglePulseTraceCollection FiberCheckAcquisitions { get { return this.fiberCheckAcquisitions; } set { this.fiberCheckAcquisitions = value; } }

        public SopAcquisitionCollection PrescanAcquisitions { get { return this.prescanAcquisitions; } set { this.prescanAcquisitions = value; } }

        /// <summary>The prescans repeated to check how the polarization varies in time, one collection per repetition.</summary>
        public Collection<SopAcquisitionCollection> PrescanAcquisitionsPolarizationTimeVariation { get { return this.prescanAcquisitionsPolarizationTimeVariation; } }

        public SopAcquisitionCollection ScanAcquisitions { get { return this.scanAcquisitions; } set { this.scanAcquisitions = value; } }
    }
}
