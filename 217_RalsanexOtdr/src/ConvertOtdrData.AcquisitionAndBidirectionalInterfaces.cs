/*
 * Declares managed views of COM objects for acquisition data, acquisition settings, bidirectional
 * traces, fibers and events, thresholds, ADC patch data, binary blocks and custom IDs, nested
 * inside ConvertOtdrData and visible only within this assembly. Each interface is bound to its COM
 * counterpart by the Guid it carries, and calls go through vtable slots taken from the declared
 * member order, so the order is part of the contract. Several interfaces repeat an earlier
 * interface's members in the same order and add new ones after them, so the shared part lines up
 * slot for slot. Properties typed as other interfaces link these objects into one navigable graph.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr
{
    static partial class ConvertOtdrData
    {
        /// <summary>
        /// Binds to the COM interface with this Guid through a plain IUnknown vtable. Slots 0 to 2
        /// belong to QueryInterface, AddRef and Release, and every accessor below takes the next
        /// slot in order. All 67 members have getters and 60 also have setters, so they fill 127
        /// slots, running from slot 3 to slot 129.
        /// </summary>
        [ComImport]
        [Guid("CDC4379A-4D9E-422F-916E-D925EFA869E2")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionData7
        {
            /// <summary>
            /// A read/write property takes two slots, getter then setter. GainMode's getter is at
            /// slot 3 and its setter at slot 4, so member k (counted from zero, while every member
            /// before it is read/write) has its getter at slot 3 + 2k.
            /// </summary>
            int GainMode { get; set; }
            /// <summary>
            /// Array properties on a COM interface marshal by default as SAFEARRAYs. Each read
            /// therefore gives the caller a newly marshalled managed float array, so repeated reads
            /// in a loop repeat that cost.
            /// </summary>
            float[] SummedOffsetSamples { get; set; }
            float[] SummedSamples { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double BaseClockPeriod { get; set; }
            double NominalPulseWidth { get; set; }
            double CalibratedPulseWidth { get; set; }
            double PulseRiseTime { get; set; }
            double PulseFallTime { get; set; }
            double Bandwidth { get; set; }
            double TypicalApdGain { get; set; }
            double TypicalAnalogGain { get; set; }
            double NominalWavelength { get; set; }
            double ExactWavelength { get; set; }
            double InternalModuleReflection { get; set; }
            int NumberOfAverages { get; set; }
            int BaseSumBits { get; set; }
            double NormalizationExponent { get; set; }
            double NormalizationGainAppliedForStitch { get; set; }
            double TimeToOutputConnector { get; set; }
            double UsedPortionStart { get; set; }
            double UsedPortionEnd { get; set; }
            double UnfilteredRawDataRmsNoise { get; set; }
            double HighBandwidthFilteredRawDataRmsNoise { get; set; }
            double LowBandwidthFilteredRawDataRmsNoise { get; set; }
            double FresnelCorrection { get; set; }
            double SaturationLevelLinear { get; set; }
            double PulseSamplingDelay { get; set; }
            int NumberOfPhases { get; set; }
            int NumberOfAddedSamplesDecimation { get; set; }
            double HighBandwidthFilter { get; set; }
            double LowBandwidthFilter { get; set; }
            double FilterTransitionPosition { get; set; }
            double StitchComputationStart { get; set; }
            double StitchComputationEnd { get; set; }
            double ExpectedInjectionLinear { get; set; }
            double SpeckleNoiseFor10nsPulse { get; set; }
            /// <summary>
            /// These four properties have getters only and take one slot each. DeltaT is member 38,
            /// and every member before it is read/write, so its getter is at slot 3 + 2·38 = 79.
            /// Adding a setter here would move every later slot by one.
            /// </summary>
            double DeltaT { get; }
            double NormalizationFactor { get; }
            double SaturationLevel { get; }
            double ExpectedInjection { get; }
            /// <summary>
            /// RepetitionPeriod comes after the four one-slot getters at slots 79 to 82, so its
            /// getter is at slot 83 and its setter at slot 84.
            /// </summary>
            double RepetitionPeriod { get; set; }
            int ExcludedOffsetZoneStart { get; set; }
            int ExcludedOffsetZoneEnd { get; set; }
            /// <summary>
            /// Three more getter-only properties, one slot each. They are what bring the slot count
            /// below twice the member count.
            /// </summary>
            double HighBandwidthFilteredRmsNoise { get; }
            double LowBandwidthFilteredRmsNoise { get; }
            double UnfilteredRmsNoise { get; }
            double TimeFromLaserToOutputConnector { get; set; }
            double AnalysisDynamicRange { get; set; }
            double TransitionLevelForRecoveryCheck { get; set; }
            /// <summary>
            /// Returns another COM interface pointer, which the runtime wraps in a runtime callable
            /// wrapper. The wrapper holds a reference to the underlying object for as long as it
            /// lives.
            /// </summary>
            IAdcPatch AdcPatch { get; set; }
            double MaximumPowerBeforeOscillationLinear { get; set; }
            IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
            float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }
            ITailingCorrection TailingCorrection { get; set; }
            double FresnelSaturationLevelLinear { get; set; }
            IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }
            /// <summary>
            /// By default a bool on a COM interface marshals as VARIANT_BOOL, not as a 4-byte Win32
            /// BOOL.
            /// </summary>
            bool ApdLinearisationApplied { get; set; }
            AcquisitionDataLocalErrorType LocalErrorType { get; set; }
            double OffsetMean { get; set; }
            /// <summary>
            /// These two byte properties are carried through unchanged, and their values are not
            /// interpreted here.
            /// </summary>
            byte TzCode { get; set; }
            byte VampCode { get; set; }
            float[] SummedInternalSamples { get; set; }
            double TimeToOutputConnectorInternalSamples { get; set; }
            double SaturationMaskingDuration { get; set; }
            double SaturationMaskingRatio { get; set; }
        }

        /// <summary>
        /// Repeats all 67 members of IAcquisitionData7 in the same order, then adds two more.
        /// Because of that, slots 3 to 129 match IAcquisitionData7 exactly, and the new accessors
        /// take slots 130 to 133.
        /// </summary>
        [ComImport]
        [Guid("6A66CB8B-7F64-4FE0-86AA-B6B2D0AD0FB4")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionData8
        {
            /// <summary>
            /// Inserting or reordering anything in this shared part would shift the two added
            /// members away from slots 130 to 133. Calls would then reach the wrong native accessor
            /// without any error.
            /// </summary>
            int GainMode { get; set; }
            float[] SummedOffsetSamples { get; set; }
            float[] SummedSamples { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double BaseClockPeriod { get; set; }
            double NominalPulseWidth { get; set; }
            double CalibratedPulseWidth { get; set; }
            double PulseRiseTime { get; set; }
            double PulseFallTime { get; set; }
            double Bandwidth { get; set; }
            double TypicalApdGain { get; set; }
            double TypicalAnalogGain { get; set; }
            double NominalWavelength { get; set; }
            double ExactWavelength { get; set; }
            double InternalModuleReflection { get; set; }
            int NumberOfAverages { get; set; }
            int BaseSumBits { get; set; }
            double NormalizationExponent { get; set; }
            double NormalizationGainAppliedForStitch { get; set; }
            double TimeToOutputConnector { get; set; }
            double UsedPortionStart { get; set; }
            double UsedPortionEnd { get; set; }
            double UnfilteredRawDataRmsNoise { get; set; }
            double HighBandwidthFilteredRawDataRmsNoise { get; set; }
            double LowBandwidthFilteredRawDataRmsNoise { get; set; }
            double FresnelCorrection { get; set; }
            double SaturationLevelLinear { get; set; }
            double PulseSamplingDelay { get; set; }
            int NumberOfPhases { get; set; }
            int NumberOfAddedSamplesDecimation { get; set; }
            double HighBandwidthFilter { get; set; }
            double LowBandwidthFilter { get; set; }
            double FilterTransitionPosition { get; set; }
            double StitchComputationStart { get; set; }
            double StitchComputationEnd { get; set; }
            double ExpectedInjectionLinear { get; set; }
            double SpeckleNoiseFor10nsPulse { get; set; }
            double DeltaT { get; }
            double NormalizationFactor { get; }
            double SaturationLevel { get; }
            double ExpectedInjection { get; }
            double RepetitionPeriod { get; set; }
            int ExcludedOffsetZoneStart { get; set; }
            int ExcludedOffsetZoneEnd { get; set; }
            double HighBandwidthFilteredRmsNoise { get; }
            double LowBandwidthFilteredRmsNoise { get; }
            double UnfilteredRmsNoise { get; }
            double TimeFromLaserToOutputConnector { get; set; }
            double AnalysisDynamicRange { get; set; }
            double TransitionLevelForRecoveryCheck { get; set; }
            IAdcPatch AdcPatch { get; set; }
            double MaximumPowerBeforeOscillationLinear { get; set; }
            IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
            float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }
            ITailingCorrection TailingCorrection { get; set; }
            double FresnelSaturationLevelLinear { get; set; }
            IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }
            bool ApdLinearisationApplied { get; set; }
            AcquisitionDataLocalErrorType LocalErrorType { get; set; }
            double OffsetMean { get; set; }
            byte TzCode { get; set; }
            byte VampCode { get; set; }
            float[] SummedInternalSamples { get; set; }
            double TimeToOutputConnectorInternalSamples { get; set; }
            double SaturationMaskingDuration { get; set; }
            double SaturationMaskingRatio { get; set; }
            /// <summary>
            /// These two properties are the only additions over IAcquisitionData7.
            /// ReflectanceOscillationDuration has slots 130 and 131, and
            /// ReflectanceOscillationRatio has 132 and 133.
            /// </summary>
            double ReflectanceOscillationDuration { get; set; }
            double ReflectanceOscillationRatio { get; set; }
        }

        /// <summary>
        /// Repeats all 69 members of IAcquisitionData8 in order and adds four read/write
        /// properties, 73 members in all. That gives 127 + 4 + 8 = 139 member slots, so the last
        /// slot is 141.
        /// </summary>
        [ComImport]
        [Guid("D1613DDD-F810-4110-B779-C6426D4E0C0A")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionData9
        {
            /// <summary>
            /// This prefix must stay identical to IAcquisitionData8, member for member and accessor
            /// for accessor. The four properties at the end depend on it for their slot numbers.
            /// </summary>
            int GainMode { get; set; }
            float[] SummedOffsetSamples { get; set; }
            float[] SummedSamples { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double BaseClockPeriod { get; set; }
            double NominalPulseWidth { get; set; }
            double CalibratedPulseWidth { get; set; }
            double PulseRiseTime { get; set; }
            double PulseFallTime { get; set; }
            double Bandwidth { get; set; }
            double TypicalApdGain { get; set; }
            double TypicalAnalogGain { get; set; }
            double NominalWavelength { get; set; }
            double ExactWavelength { get; set; }
            double InternalModuleReflection { get; set; }
            int NumberOfAverages { get; set; }
            int BaseSumBits { get; set; }
            double NormalizationExponent { get; set; }
            double NormalizationGainAppliedForStitch { get; set; }
            double TimeToOutputConnector { get; set; }
            double UsedPortionStart { get; set; }
            double UsedPortionEnd { get; set; }
            double UnfilteredRawDataRmsNoise { get; set; }
            double HighBandwidthFilteredRawDataRmsNoise { get; set; }
            double LowBandwidthFilteredRawDataRmsNoise { get; set; }
            double FresnelCorrection { get; set; }
            double SaturationLevelLinear { get; set; }
            double PulseSamplingDelay { get; set; }
            int NumberOfPhases { get; set; }
            int NumberOfAddedSamplesDecimation { get; set; }
            double HighBandwidthFilter { get; set; }
            double LowBandwidthFilter { get; set; }
            double FilterTransitionPosition { get; set; }
            double StitchComputationStart { get; set; }
            double StitchComputationEnd { get; set; }
            double ExpectedInjectionLinear { get; set; }
            double SpeckleNoiseFor10nsPulse { get; set; }
            double DeltaT { get; }
            double NormalizationFactor { get; }
            double SaturationLevel { get; }
            double ExpectedInjection { get; }
            double RepetitionPeriod { get; set; }
            int ExcludedOffsetZoneStart { get; set; }
            int ExcludedOffsetZoneEnd { get; set; }
            double HighBandwidthFilteredRmsNoise { get; }
            double LowBandwidthFilteredRmsNoise { get; }
            double UnfilteredRmsNoise { get; }
            double TimeFromLaserToOutputConnector { get; set; }
            double AnalysisDynamicRange { get; set; }
            double TransitionLevelForRecoveryCheck { get; set; }
            IAdcPatch AdcPatch { get; set; }
            double MaximumPowerBeforeOscillationLinear { get; set; }
            IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
            float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }
            ITailingCorrection TailingCorrection { get; set; }
            double FresnelSaturationLevelLinear { get; set; }
            IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }
            bool ApdLinearisationApplied { get; set; }
            AcquisitionDataLocalErrorType LocalErrorType { get; set; }
            double OffsetMean { get; set; }
            byte TzCode { get; set; }
            byte VampCode { get; set; }
            float[] SummedInternalSamples { get; set; }
            double TimeToOutputConnectorInternalSamples { get; set; }
            double SaturationMaskingDuration { get; set; }
            double SaturationMaskingRatio { get; set; }
            double ReflectanceOscillationDuration { get; set; }
            double ReflectanceOscillationRatio { get; set; }
            /// <summary>
            /// These four properties are new in this interface. ApdVbr's getter is at slot 134 and
            /// ApdId's setter at slot 141.
            /// </summary>
            double ApdVbr { get; set; }
            double ApdGainCurveConstant { get; set; }
            double ApdRs { get; set; }
            int ApdId { get; set; }
        }

        /// <summary>
        /// Wraps an indexable, enumerable COM collection of acquisition data. Count, Add, RemoveAt
        /// and Clear are called through this interface, and the collection's own implementation
        /// enforces any index range.
        /// </summary>
        [ComImport]
        [Guid("42995B74-BD0F-4BF1-AC31-892E005DACCF")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionDataCollection
        {
            /// <summary>
            /// The indexer is exposed to COM as a get accessor taking an int parameter. Only the
            /// getter is declared, so elements are replaced through RemoveAt and Add, not by
            /// assignment.
            /// </summary>
            IAcquisitionData this[int Index] { get; }
            /// <summary>
            /// The enumerator is returned untyped and marshalled as a raw IUnknown. A caller that
            /// wants to iterate must query it for an enumeration interface itself.
            /// </summary>
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }
            /// <summary>
            /// The argument is marshalled in only, as a COM interface pointer to the acquisition
            /// data object.
            /// </summary>
            void Add([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionData AcquisitionData);
            void RemoveAt(int Index);
            void Clear();
            /// <summary>
            /// Searches by an integer mode and returns the result as a COM interface pointer. This
            /// declaration does not say what comes back when no element matches.
            /// </summary>
            [return: MarshalAs(UnmanagedType.Interface)]
            IAcquisitionData FindAcquisitionData(int Mode);
        }

        /// <summary>
        /// Holds the settings that describe an acquisition request as seven read/write properties,
        /// taking slots 3 to 16. Wavelength's getter is at slot 3 and HighResolution's setter at
        /// slot 16.
        /// </summary>
        [ComImport]
        [Guid("2D42A150-F3F3-421D-A854-9B9CCEEE7FD1")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionSettings
        {
            double Wavelength { get; set; }
            double Range { get; set; }
            double Pulse { get; set; }
            /// <summary>
            /// Duration and Offset are integers, while Wavelength, Range and Pulse are doubles.
            /// Assigning a fractional value to either integer property needs an explicit conversion
            /// on the managed side.
            /// </summary>
            int Duration { get; set; }
            int Offset { get; set; }
            bool RealTime { get; set; }
            bool HighResolution { get; set; }
        }

        /// <summary>
        /// Groups two single-direction fibers with the collection of bidirectional traces built
        /// from them.
        /// </summary>
        [ComImport]
        [Guid("5AE8E6BF-0570-4CE1-A672-5E1C73F466F1")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalFiber
        {
            IBidirectionalTraceCollection BidirectionalTraces { get; set; }
            IFiber FiberAB { get; set; }
            IFiber FiberBA { get; set; }
        }

        /// <summary>
        /// The same collection shape as the acquisition data collection, without a find method.
        /// RemoveAt explicitly marks its index as input only.
        /// </summary>
        [ComImport]
        [Guid("88652538-ED5A-4644-9B33-F9AF340482EE")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalFiberCollection
        {
            IBidirectionalFiber this[int Index] { get; }
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }
            void Add([In] IBidirectionalFiber BidirectionalFiber);
            void RemoveAt([In] int Index);
            void Clear();
        }

        /// <summary>
        /// Pairs an event seen in the A-to-B direction with its counterpart seen from B to A, and
        /// adds mean values for the pair.
        /// </summary>
        [ComImport]
        [Guid("BD03033D-F4DF-4D46-BE20-646AC643D4CE")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalFiberSection
        {
            IEvent EventAB { get; set; }
            IEvent EventBA { get; set; }
            double MeanPosition { get; set; }
            double MeanLength { get; set; }
            string Comment { get; set; }
            /// <summary>
            /// MeanAttenuation is getter-only and sits between Comment and MeanLoss, so it takes
            /// one slot and MeanLoss's getter directly follows it. Giving it a setter would move
            /// MeanLoss's accessors.
            /// </summary>
            double MeanAttenuation { get; }
            double MeanLoss { get; set; }
        }

        /// <summary>
        /// Like the fiber section pairing, but it also carries the event type, an integer status
        /// and the highest reflectance.
        /// </summary>
        [ComImport]
        [Guid("A28FE50F-985A-490A-9656-F9EAD3E3ACAF")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalPhysicalEvent
        {
            IEvent EventAB { get; set; }
            IEvent EventBA { get; set; }
            double MeanPosition { get; set; }
            double MeanLength { get; set; }
            string Comment { get; set; }
            EventType Type { get; set; }
            int Status { get; set; }
            double MeanLoss { get; set; }
            double HighestReflectance { get; set; }
        }

        /// <summary>
        /// Pairs the A-to-B and B-to-A traces with a bidirectional event table, a tolerance and a
        /// date.
        /// </summary>
        [ComImport]
        [Guid("BA892DC2-CFE7-4888-B7F6-470821B4F05F")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalTrace
        {
            ITrace TraceAB { get; set; }
            ITrace TraceBA { get; set; }
            IBidirectionalEventCollection EventTable { get; set; }
            double Tolerance { get; set; }
            /// <summary>
            /// A DateTime on a COM interface marshals by default as an OLE Automation DATE, a
            /// double counting days. Values outside the range that DATE can represent cannot
            /// round-trip.
            /// </summary>
            DateTime Date { get; set; }
        }

        /// <summary>
        /// Repeats IBidirectionalTrace's five members in the same order and adds four after them.
        /// The first ten member slots therefore match the earlier interface, and the additions
        /// start at slot 13.
        /// </summary>
        [ComImport]
        [Guid("16064DEA-C7A8-4E87-ACC9-C7955D0FF489")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalTrace2
        {
            ITrace TraceAB { get; set; }
            ITrace TraceBA { get; set; }
            IBidirectionalEventCollection EventTable { get; set; }
            double Tolerance { get; set; }
            DateTime Date { get; set; }
            /// <summary>
            /// Typed as IBasicThreshold, not IBasicThreshold2, so the object assigned here must
            /// support the IBasicThreshold Guid.
            /// </summary>
            IBasicThreshold Thresholds { get; set; }
            /// <summary>
            /// Uses a flags type nested in SinglePulseTrace, so individual missing-data bits can be
            /// combined and tested with bitwise operations.
            /// </summary>
            SinglePulseTrace.MissingDataFlags MissingData { get; set; }
            bool IncludeSpanStart { get; set; }
            bool IncludeSpanEnd { get; set; }
        }

        /// <summary>
        /// Same collection shape as the other bidirectional collections, with an int indexer and an
        /// untyped enumerator.
        /// </summary>
        [ComImport]
        [Guid("23E02E03-C21D-455D-B60E-C6DC6D33F860")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalTraceCollection
        {
            IBidirectionalTrace this[int Index] { get; }
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }
            void Add([In] IBidirectionalTrace BidirectionalTrace);
            void RemoveAt(int Index);
            void Clear();
        }

        /// <summary>
        /// Carries a raw byte payload as a single read/write property.
        /// </summary>
        [ComImport]
        [Guid("E2D500B9-CA77-496B-8A51-87337A1C57C5")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBinaryBlock
        {
            /// <summary>
            /// Both accessors state SAFEARRAY of VT_UI1 marshalling explicitly, so the bytes cross
            /// as a one-dimensional unsigned-byte SAFEARRAY. The setter's argument is marshalled in
            /// only.
            /// </summary>
            byte[] BinaryBlock { [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] [param: In] set; }
        }

        /// <summary>
        /// Dual interface: its vtable starts after the seven IUnknown and IDispatch slots, so
        /// Wavelength's getter is at slot 7. The DispIds are what late-bound callers use through
        /// IDispatch.
        /// </summary>
        [ComImport]
        [Guid("32F2AE75-0706-4150-8302-A31ACA64C8EB")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IBasicThreshold2
        {
            /// <summary>
            /// Repeats IBasicThreshold's eleven members in order with the same DispIds, so callers
            /// using either binding agree on those members.
            /// </summary>
            [DispId(0x60020000)]
            double Wavelength { get; set; }
            [DispId(0x60020002)]
            EFiberCode FiberCode { get; set; }
            [DispId(0x60020004)]
            IThresholdValue ConnectorLoss { get; set; }
            [DispId(0x60020006)]
            IThresholdValue FiberSectionAttenuation { get; set; }
            [DispId(0x60020008)]
            IThresholdValue Reflectance { get; set; }
            [DispId(0x6002000a)]
            IThresholdValue SpanLength { get; set; }
            [DispId(0x6002000c)]
            IThresholdValue SpanLoss { get; set; }
            [DispId(0x6002000e)]
            IThresholdValue SpanOrl { get; set; }
            [DispId(0x60020010)]
            IThresholdValue SpliceLoss { get; set; }
            [DispId(0x60020012)]
            IThresholdValue MaximumSpanLength { get; set; }
            [DispId(0x60020014)]
            IThresholdValue MinimumSpanLoss { get; set; }
            /// <summary>
            /// These last two members are the additions over IBasicThreshold, and they carry
            /// DispIds from a different block than the shared eleven. MinimumFiberSectionLength is
            /// a plain double, whereas most of the other limits are IThresholdValue objects.
            /// </summary>
            [DispId(0x60030000)]
            double MinimumFiberSectionLength { get; set; }
            [DispId(0x60030002)]
            IThresholdValue SpanAverageLoss { get; set; }
        }

        /// <summary>
        /// The base threshold set: a wavelength, a fiber code and nine limits, each held as an
        /// IThresholdValue object. As a dual interface its getters and setters begin at vtable slot
        /// 7.
        /// </summary>
        [ComImport]
        [Guid("EC4FCD6E-C219-4168-BF79-61A61FFDA056")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IBasicThreshold
        {
            [DispId(0x60020000)]
            double Wavelength { get; set; }
            [DispId(0x60020002)]
            EFiberCode FiberCode { get; set; }
            [DispId(0x60020004)]
            IThresholdValue ConnectorLoss { get; set; }
            [DispId(0x60020006)]
            IThresholdValue FiberSectionAttenuation { get; set; }
            [DispId(0x60020008)]
            IThresholdValue Reflectance { get; set; }
            [DispId(0x6002000a)]
            IThresholdValue SpanLength { get; set; }
            [DispId(0x6002000c)]
            IThresholdValue SpanLoss { get; set; }
            [DispId(0x6002000e)]
            IThresholdValue SpanOrl { get; set; }
            [DispId(0x60020010)]
            IThresholdValue SpliceLoss { get; set; }
            [DispId(0x60020012)]
            IThresholdValue MaximumSpanLength { get; set; }
            [DispId(0x60020014)]
            IThresholdValue MinimumSpanLoss { get; set; }
        }

        /// <summary>
        /// Repeats IAdcPatch's four members with matching DispIds and adds two doubles. Code bound
        /// to the older Guid keeps working, and code bound to this one sees all six.
        /// </summary>
        [ComImport]
        [Guid("B03F1732-ADAD-491A-9120-AAC9C8793297")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IAdcPatch2
        {
            [DispId(0x60020000)]
            double AdcPipelinePatchDurationToApply { get; set; }
            [DispId(0x60020002)]
            double AdcPipelinePatchFilterBandwidth { get; set; }
            [DispId(0x60020004)]
            int AdcPipelinePatchTriggerLevel { get; set; }
            /// <summary>
            /// A string on a COM interface marshals by default as a BSTR. The runtime allocates and
            /// frees the native copy on each get and set.
            /// </summary>
            [DispId(0x60020006)]
            string AdcModel { get; set; }
            /// <summary>
            /// These two members are the additions over IAdcPatch, and they use DispIds from a
            /// separate block.
            /// </summary>
            [DispId(0x60030000)]
            double RelativeGlitchAmplitude { get; set; }
            [DispId(0x60030002)]
            double HighSnrMaximumTraceDistortion { get; set; }
        }

        /// <summary>
        /// The four-member ADC patch interface returned by the acquisition data AdcPatch property.
        /// It is dual, so its accessors begin at slot 7 and are also reachable by DispId.
        /// </summary>
        [ComImport]
        [Guid("BB1195D7-7AD4-44B7-AA91-AD5C254A067D")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IAdcPatch
        {
            [DispId(0x60020000)]
            double AdcPipelinePatchDurationToApply { get; set; }
            [DispId(0x60020002)]
            double AdcPipelinePatchFilterBandwidth { get; set; }
            [DispId(0x60020004)]
            int AdcPipelinePatchTriggerLevel { get; set; }
            [DispId(0x60020006)]
            string AdcModel { get; set; }
        }

        /// <summary>
        /// The plain bidirectional event, with the two directional events plus mean position,
        /// length and comment. MeanPosition and MeanLength mark their setter values as input only.
        /// </summary>
        [ComImport]
        [Guid("A44C435D-CC92-4370-A083-F578146283AB")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalEvent
        {
            IEvent EventAB { get; set; }
            IEvent EventBA { get; set; }
            double MeanPosition { get; [param: In] set; }
            double MeanLength { get; [param: In] set; }
            string Comment { get; set; }
        }

        /// <summary>
        /// Collection of bidirectional events held in a trace's event table. Only Add and Clear
        /// change its contents, so single entries are not removed by index.
        /// </summary>
        [ComImport]
        [Guid("2F860E99-4B70-4EF3-9497-6ECBC61F3FEC")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IBidirectionalEventCollection
        {
            IBidirectionalEvent this[int Index] { get; }
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }
            void Add([In] IBidirectionalEvent Event);
            void Clear();
        }

        /// <summary>
        /// A dual interface holding a name, a string value and an integer level. Its three
        /// read/write properties fill vtable slots 7 to 12 and are reachable by DispId.
        /// </summary>
        [ComImport]
        [Guid("57E12A43-7B1A-4BC8-9F95-13675EE132C5")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface ICustomID
        {
            [DispId(0x60020000)]
            string Name { get; set; }
            [DispId(0x60020002)]
            string Value { get; set; }
            [DispId(0x60020004)]
            int Level { get; set; }
        }
    }
}
