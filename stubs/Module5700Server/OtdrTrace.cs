// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): the OTDR trace of its last acquisition
// (the fiber check), with its acquisition, its events as the controller's analysis finds them and the fiber it was
// taken on. Each object is handed out once, for its holder to release: the trace and what it holds are new copies at
// each read.
extern alias OtdrDataInterop;
using System;
using System.Collections.Generic;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;
using EventStatus = Ralsanex.Otdr.EventStatus;
using EventType = Ralsanex.Otdr.EventType;

namespace Module5700Server
{
    public class OtdrTrace : ServerObject, ITrace, ISinglePulseTrace, IRawSamples, IAcquisitionSettings
    {
        private readonly List<PhysicalEvent> events;
        private readonly List<FiberSection> fiberSections;
        private readonly List<AcquisitionData> acquisitionDatas;

        public OtdrTrace()
            : this(new List<PhysicalEvent>(), new List<FiberSection>(), new List<AcquisitionData>())
        {
        }

        private OtdrTrace(List<PhysicalEvent> events, List<FiberSection> fiberSections, List<AcquisitionData> acquisitionDatas)
        {
            this.events = events;
            this.fiberSections = fiberSections;
            this.acquisitionDatas = acquisitionDatas;
        }

        public IEventCollection EventTable { get { return new EventCollection(events); } set { } }
        public double DisplayRange { get; set; }
        public double InjectionLevel { get; set; }
        public string Comment { get; set; }
        public IJobInformation JobInformation { get; set; }
        public DateTime Date { get; set; }
        public IModuleInformation ModuleInformation { get; set; }
        public IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get { return new FiberSectionCollection(fiberSections); } set { } }
        public object MonitoringInformation { get; set; }
        public object MonitoringThresholds { get; set; }
        public ISoftwareContext SoftwareContext { get; set; }
        public double RmsNoise { get; set; }
        public double SpansLoss { get; set; }
        public double SpansLength { get; set; }
        public double TotalOrl { get; set; }
        public double SamplingPeriod { get; set; }
        public double[] Samples { get; set; }
        public IAcquisitionDataCollection AcquisitionDatas { get { return new AcquisitionDataCollection(acquisitionDatas, true); } set { } }
        public int NumberOfSamples { get { return RawSamples == null ? 0 : RawSamples.Length; } }
        public double ExpectedInjection { get; set; }
        public double InjectionCorrection { get; set; }
        public double CalibratedFrontEndConnectorLoss { get; set; }
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }
        public double SaturationLevel { get; set; }
        public ushort[] RawSamples { get; set; }
        public double Wavelength { get; set; }
        public double Range { get; set; }
        public double Pulse { get; set; }
        public int Duration { get; set; }
        public int Offset { get; set; }
        public bool RealTime { get; set; }
        public bool HighResolution { get; set; }

        internal void AddEvent(PhysicalEvent physicalEvent)
        {
            events.Add(physicalEvent);
        }

        internal void AddFiberSection(FiberSection section)
        {
            fiberSections.Add(section);
        }

        internal void AddAcquisition(AcquisitionData acquisition)
        {
            acquisitionDatas.Add(acquisition);
        }

        /// <summary>Position (m) of the event flagged end of fiber, 0 without one.</summary>
        internal double FiberEndPosition
        {
            get
            {
                foreach (PhysicalEvent physicalEvent in events)
                {
                    if ((physicalEvent.Status & (int)EventStatus.EndOfFiber) != 0)
                    {
                        return physicalEvent.Position;
                    }
                }
                return 0;
            }
        }

        public OtdrTrace Copy()
        {
            OtdrTrace copy = new OtdrTrace(events, fiberSections, acquisitionDatas);
            copy.DisplayRange = DisplayRange;
            copy.InjectionLevel = InjectionLevel;
            copy.Comment = Comment;
            copy.Date = Date;
            copy.RmsNoise = RmsNoise;
            copy.SpansLoss = SpansLoss;
            copy.SpansLength = SpansLength;
            copy.SamplingPeriod = SamplingPeriod;
            copy.ExpectedInjection = ExpectedInjection;
            copy.RangeStart = RangeStart;
            copy.RangeEnd = RangeEnd;
            copy.SaturationLevel = SaturationLevel;
            copy.RawSamples = RawSamples;
            copy.Wavelength = Wavelength;
            copy.Range = Range;
            copy.Pulse = Pulse;
            copy.Duration = Duration;
            copy.Offset = Offset;
            copy.HighResolution = HighResolution;
            return copy;
        }
    }

    public class EventCollection : ServerObject, IEventCollection
    {
        private readonly List<PhysicalEvent> items;

        internal EventCollection(List<PhysicalEvent> items)
        {
            this.items = items;
        }

        public IEvent this[int Index] { get { return items[Index].Copy(); } }
        public object _NewEnum { get { return items.GetEnumerator(); } }
        public int Count { get { return items.Count; } }
        public void Add(IEvent Event) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public IPhysicalEvent FiberEndEvent { get { return Find(EventStatus.EndOfFiber); } }
        public IPhysicalEvent LaunchLevelEvent { get { return Find(EventStatus.LaunchLevel); } }
        public IPhysicalEvent SpanStartEvent { get { return Find(EventStatus.SpanStart); } }
        public IPhysicalEvent SpanEndEvent { get { return Find(EventStatus.SpanEnd); } }

        private IPhysicalEvent Find(EventStatus status)
        {
            foreach (PhysicalEvent item in items)
            {
                if ((item.Status & (int)status) == (int)status)
                {
                    return item.Copy();
                }
            }
            return null;
        }
    }

    public class PhysicalEvent : ServerObject, IEvent, IPhysicalEvent
    {
        public double Position { get; set; }
        public double Length { get; set; }
        public string Comment { get; set; }
        public EventType Type { get; set; }
        public int Status { get; set; }
        public int SubCursorA { get; set; }
        public int CursorA { get; set; }
        public int CursorB { get; set; }
        public int SubCursorB { get; set; }
        public double Loss { get; set; }
        public double CurveLevel { get; set; }
        public double LocalNoise { get; set; }
        public double Reflectance { get; set; }
        public double PeakReflectionToRbs { get; set; }
        public ISubEventCollection SubEvents { get; set; }

        public PhysicalEvent Copy()
        {
            PhysicalEvent copy = new PhysicalEvent();
            copy.Position = Position;
            copy.Length = Length;
            copy.Comment = Comment;
            copy.Type = Type;
            copy.Status = Status;
            copy.SubCursorA = SubCursorA;
            copy.CursorA = CursorA;
            copy.CursorB = CursorB;
            copy.SubCursorB = SubCursorB;
            copy.Loss = Loss;
            copy.CurveLevel = CurveLevel;
            copy.LocalNoise = LocalNoise;
            copy.Reflectance = Reflectance;
            copy.PeakReflectionToRbs = PeakReflectionToRbs;
            return copy;
        }
    }

    public class FiberSectionCollection : ServerObject, IPhysicalFiberSectionCharacteristicsCollection
    {
        private readonly List<FiberSection> items;

        internal FiberSectionCollection(List<FiberSection> items)
        {
            this.items = items;
        }

        public IPhysicalFiberSectionCharacteristics this[int Index] { get { return items[Index].Copy(); } }
        public object _NewEnum { get { return items.GetEnumerator(); } }
        public int Count { get { return items.Count; } }
        public void Add(IPhysicalFiberSectionCharacteristics Section) { throw new NotSupportedException(); }
        public void RemoveAt(int Index) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
    }

    public class FiberSection : ServerObject, IPhysicalFiberSectionCharacteristics
    {
        public double StartPosition { get; set; }
        public double Ior { get; set; }
        public double Rbs { get; set; }
        public double HelixFactor { get; set; }
        public double TypicalFiberAttenuation { get; private set; }
        public double MinimumFiberAttenuation { get; private set; }
        public double MaximumFiberAttenuation { get; private set; }

        public void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation)
        {
            this.MinimumFiberAttenuation = MinimumFiberAttenuation;
            this.MaximumFiberAttenuation = MaximumFiberAttenuation;
            this.TypicalFiberAttenuation = TypicalFiberAttenuation;
        }

        public FiberSection Copy()
        {
            FiberSection copy = new FiberSection();
            copy.StartPosition = StartPosition;
            copy.Ior = Ior;
            copy.Rbs = Rbs;
            copy.HelixFactor = HelixFactor;
            copy.ChangeFiberAttenuation(MinimumFiberAttenuation, MaximumFiberAttenuation, TypicalFiberAttenuation);
            return copy;
        }
    }
}
