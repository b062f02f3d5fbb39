/*
 * Declares managed views of COM interfaces on native trace objects, so managed code can read and
 * write trace data through runtime-callable wrappers. Each interface has a fixed GUID, which the
 * runtime passes to QueryInterface when a COM object is cast to that interface. IUnknown-based
 * interfaces bind members by vtable slot in declaration order, and the dual ones also carry
 * DispIds for late-bound calls. Each numbered interface redeclares its predecessor's members in
 * the same order and appends new ones, because a ComImport interface does not take vtable slots
 * from a C# base interface. The marshaling attributes fix the wire types: BSTR text, SAFEARRAY
 * samples, and interface pointers for nested objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Model;
using Ralsanex.Otdr.MiFormat;
using Ralsanex.Otdr.Raster;

namespace Ralsanex.Otdr
{
    internal static partial class ConvertOtdrData
    {
        /// <summary>
        /// Each get and set accessor takes one vtable slot in declaration order, starting after the
        /// three IUnknown methods. Inserting, removing or reordering a property here shifts every
        /// later slot, so calls would land on the wrong native method.
        /// </summary>
        [ComImport, Guid("561DEE7F-F002-432B-B7DC-C52213075F2F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISoftwareContext
        {
            /// <summary>
            /// The return attribute covers only the getter. The setter's string uses the default
            /// COM interop string marshaling for interface methods, which is also a BSTR.
            /// </summary>
            [return:MarshalAs(UnmanagedType.BStr)]string AnalysisVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string InstrumentVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionSoftwareVersion { get; set; }
        }

        /// <summary>
        /// Holds the same members in the same order as ISinglePulseTrace further down, plus
        /// ScaleFactor as the last slot. New members may only be appended at the end.
        /// </summary>
        [ComImport, Guid("31543233-D18A-4E02-B045-87E315CAC1C8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace2
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            /// <summary>
            /// The value crosses as an untyped COM interface pointer. Code reading it must cast to
            /// a concrete interface, which makes the wrapper call QueryInterface, and a null
            /// pointer comes back as null.
            /// </summary>
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double SamplingPeriod { get; set; }
            /// <summary>
            /// A SAFEARRAY of VT_R8 maps element by element onto double. The setter is marked In,
            /// so the array only travels into the native object.
            /// </summary>
            double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
            /// <summary>
            /// Only a getter is declared, so this property uses a single slot. Adding a setter
            /// would move ExpectedInjection and every member after it by one slot.
            /// </summary>
            int NumberOfSamples { get; }
            double ExpectedInjection { get; set; }
            double InjectionCorrection { get; set; }
            double CalibratedFrontEndConnectorLoss { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double SaturationLevel { get; set; }
            double ScaleFactor { get; set; }
        }

        /// <summary>
        /// Repeats every member of ISinglePulseTrace2 in the same order, then appends six members
        /// starting at CustomIDList.
        /// </summary>
        [ComImport, Guid("005CEF56-FD60-44AE-9812-9E44E57613DF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace3
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double SamplingPeriod { get; set; }
            double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
            int NumberOfSamples { get; }
            double ExpectedInjection { get; set; }
            double InjectionCorrection { get; set; }
            double CalibratedFrontEndConnectorLoss { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double SaturationLevel { get; set; }
            double ScaleFactor { get; set; }
            /// <summary>
            /// Nested collection and threshold objects come back as interface pointers that are
            /// wrapped in their own runtime-callable wrappers.
            /// </summary>
            [return:MarshalAs(UnmanagedType.Interface)]ICustomIDCollection CustomIDList { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IBasicThreshold Thresholds { get; set; }
            /// <summary>
            /// The enum crosses the boundary as its underlying integral value, so its width must
            /// match what the native object stores.
            /// </summary>
            SinglePulseTrace.MissingDataFlags MissingData { get; set; }
            /// <summary>
            /// With no MarshalAs, bool uses the COM interop default for interface members, a
            /// two-byte VARIANT_BOOL where true is -1 rather than 1.
            /// </summary>
            bool IncludeSpanStart { get; set; }
            bool IncludeSpanEnd { get; set; }
            bool ReflectiveEndOfFiber { get; set; }
        }

        /// <summary>
        /// Same layout as ISinglePulseTrace3 with one appended slot, InternalModuleReflectances,
        /// which reuses the event collection interface of EventTable.
        /// </summary>
        [ComImport, Guid("50412A40-03C6-4DBB-9E39-19277200E702"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace4
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double SamplingPeriod { get; set; }
            double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
            int NumberOfSamples { get; }
            double ExpectedInjection { get; set; }
            double InjectionCorrection { get; set; }
            double CalibratedFrontEndConnectorLoss { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double SaturationLevel { get; set; }
            double ScaleFactor { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]ICustomIDCollection CustomIDList { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IBasicThreshold Thresholds { get; set; }
            SinglePulseTrace.MissingDataFlags MissingData { get; set; }
            bool IncludeSpanStart { get; set; }
            bool IncludeSpanEnd { get; set; }
            bool ReflectiveEndOfFiber { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection InternalModuleReflectances { get; set; }
        }

        /// <summary>
        /// Extends the ISinglePulseTrace4 layout with LoopbackExtract and LoopLength as the last
        /// two slots. Everything above them must stay identical to the earlier interface.
        /// </summary>
        [ComImport, Guid("2BAD25AE-80D5-489B-95F4-43E28867ACD8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace5
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double SamplingPeriod { get; set; }
            double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
            int NumberOfSamples { get; }
            double ExpectedInjection { get; set; }
            double InjectionCorrection { get; set; }
            double CalibratedFrontEndConnectorLoss { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double SaturationLevel { get; set; }
            double ScaleFactor { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]ICustomIDCollection CustomIDList { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IBasicThreshold Thresholds { get; set; }
            SinglePulseTrace.MissingDataFlags MissingData { get; set; }
            bool IncludeSpanStart { get; set; }
            bool IncludeSpanEnd { get; set; }
            bool ReflectiveEndOfFiber { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection InternalModuleReflectances { get; set; }
            bool LoopbackExtract { get; set; }
            double LoopLength { get; set; }
        }

        /// <summary>
        /// A dual interface that can be called both through its vtable and through IDispatch by
        /// DispId. The declaration order and the DispIds must both agree with the native type.
        /// </summary>
        [ComImport, Guid("D5C0DEB3-CD1A-48EC-AE8A-01C112B95584"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IPonTailingCorrectionCollection
        {
            /// <summary>
            /// DispId 0 is the COM default member. A late-bound caller that indexes the object
            /// without naming a member reaches this getter.
            /// </summary>
            [DispId(0)] IPonTailingCorrection this[int Index] { [DispId(0)] get; }
            /// <summary>
            /// DispId -4 is the standard new-enum identifier, so the runtime exposes the native
            /// enumerator as an IEnumerator. Because the method is public, C# foreach works
            /// directly on this interface.
            /// </summary>
            [DispId(-4)]IEnumerator GetEnumerator();
            [DispId(1)]int Count { get; }

            /// <summary>
            /// Add, RemoveAt and Clear follow Count in the vtable. Their order here decides which
            /// native slot each call reaches.
            /// </summary>
            [DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)] IPonTailingCorrection NewItem);
            [DispId(3)] void RemoveAt([In] int Index);
            [DispId(4)] void Clear();
        }

        /// <summary>
        /// Three double properties reached by vtable on early-bound calls and by these DispIds on
        /// late-bound ones. Changing a DispId breaks only the late-bound path, so mismatches can go
        /// unnoticed in early-bound use.
        /// </summary>
        [ComImport, Guid("A1D7F384-3D3A-40D6-9890-35D7724D6398"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface ITailingCorrection
        {
            [DispId(1610743808)] double SlopeCorrection { get; set; }
            [DispId(1610743810)] double OrdinateCorrection { get; set; }
            [DispId(1610743812)] double OffsetCorrection { get; set; }
        }

        /// <summary>
        /// Holds one threshold entry: an applicability flag, fail and warning limits, and a string
        /// ID, all read and written through COM property accessors.
        /// </summary>
        [ComImport, Guid("3A874605-6CA2-4695-BEB8-13F582327550"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IThresholdValue
        {
            [DispId(1610743808)] bool Applicable { get; set; }
            [DispId(1610743810)] double Fail { get; set; }
            /// <summary>
            /// Unlike the IUnknown interfaces, this string has no MarshalAs attribute and relies on
            /// the default BSTR marshaling for COM interface members.
            /// </summary>
            [DispId(1610743812)] string ID { get; set; }
            [DispId(1610743814)] double Warning { get; set; }
        }

        /// <summary>
        /// The members sit one space further in than elsewhere, but that has no effect on the
        /// binding. Only the order and GUID matter for vtable binding.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("F2888E67-55F2-4542-8AFF-F7F0A3132134")]
        internal interface ISubEventCollection
        {
		    /// <summary>
		    /// The indexer compiles to a single get_Item slot that returns one sub-event wrapper
		    /// per call.
		    /// </summary>
		    [return:MarshalAs(UnmanagedType.Interface)]ISubEvent this[int Index] { get;}
		    /// <summary>
		    /// The enumerator comes back only as a raw IUnknown, and the interface does not declare
		    /// GetEnumerator, so foreach does not compile against it. Iterating with Count and the
		    /// indexer works without casting the enumerator.
		    /// </summary>
		    object _NewEnum { [return:MarshalAs(UnmanagedType.IUnknown)] get;}
		    int Count { get;}
		    void Add([In, MarshalAs(UnmanagedType.Interface)] ISubEvent Event);
		    void RemoveAt([In] int Index);
		    void Clear();
        }

        /// <summary>
        /// Describes one sub-event by distance, type, integer status, sample indexes, loss and
        /// reflectance.
        /// </summary>
        [ComImport, Guid("AF035462-B598-4EDA-8803-BE95E3595416"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISubEvent
        {
            /// <summary>
            /// Position is a distance, while PositionIndex and PeakPositionIndex are integer
            /// indexes, so the two kinds must not be swapped when copying values.
            /// </summary>
            double Position { get; set; }
            EventType Type { get; set; }
            int Status { get; set; }
            int PositionIndex { get; set; }
            int PeakPositionIndex { get; set; }
            double Loss { get; set; }
            double Reflectance { get; set; }
        }

        /// <summary>
        /// Repeats ISubEvent's seven members in order and appends PeakPositionIndexPosition. A cast
        /// from the same native object to either interface goes through its own GUID.
        /// </summary>
        [ComImport, Guid("8480B408-865C-4E09-895B-16EC1BC63369"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISubEvent2
        {
            double Position { get; set; }
            EventType Type { get; set; }
            int Status { get; set; }
            int PositionIndex { get; set; }
            int PeakPositionIndex { get; set; }
            double Loss { get; set; }
            double Reflectance { get; set; }
            /// <summary>
            /// The only member not present in ISubEvent. It is a double, unlike the integer
            /// PeakPositionIndex that precedes it two slots earlier.
            /// </summary>
            double PeakPositionIndexPosition { get; set; }
        }

        /// <summary>
        /// Reads and writes template details: a BSTR comment and reference file name, plus three
        /// boolean flags that use the default VARIANT_BOOL marshaling.
        /// </summary>
        [ComImport, Guid("E3D44796-0C92-46C3-A4BB-BF46139D9AA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITemplateInformation
        {
            [return:MarshalAs(UnmanagedType.BStr)]string TemplateComment { get; set; }
            bool UsedAsReference { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string ReferenceFileName { get; set; }
            bool RemovedUnmatchedEvents { get; set; }
            bool TemplateSuccess { get; set; }
        }

        /// <summary>
        /// Its fifteen members match the first fifteen of ISinglePulseTrace in the same order, but
        /// the two are distinct COM interfaces with separate GUIDs. One cannot be used in place of
        /// the other without a cast through QueryInterface.
        /// </summary>
        [ComImport, Guid("343F4AB8-5558-47F3-AD58-E8937C460C00"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            /// <summary>
            /// Like the other doubles here, these four values pass by value with no conversion.
            /// </summary>
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
        }

        /// <summary>
        /// Extends the ITrace layout with two doubles appended after TotalOrl. The shared part must
        /// stay byte-for-byte in the same order as ITrace.
        /// </summary>
        [ComImport, Guid("78BBFE33-691A-43F8-8764-F996ED271987"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace2
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            /// <summary>
            /// RbsInternalModuleFiber and FiberCInjectionLevelCorrection occupy the two slots right
            /// after TotalOrl. They are listed in the same order in ITrace3.
            /// </summary>
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
        }

        /// <summary>
        /// Keeps the full ITrace2 layout and adds ModuleTemperature as a single trailing double
        /// property.
        /// </summary>
        [ComImport, Guid("CF9B2FAB-FEC4-4417-AFE4-1E07924BB171"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace3
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            /// <summary>
            /// As the last member it is the only slot ITrace3 adds, so appending more members would
            /// go after it.
            /// </summary>
            double ModuleTemperature { get; set; }
        }

        /// <summary>
        /// Gives access to the samples as unsigned 16-bit integers through a single property with
        /// one getter slot and one setter slot. Samples in the other interfaces are exposed as
        /// doubles instead.
        /// </summary>
        [ComImport, Guid("286CFD18-097D-4B84-AA34-12FCCF19F693"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IRawSamples
        {
		    /// <summary>
		    /// SAFEARRAY elements of VT_UI2 map onto ushort. The setter's In attribute sends the
		    /// array into the native object only.
		    /// </summary>
		    ushort[] RawSamples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2), In] set;}
        }

        /// <summary>
        /// The base trace layout: the fifteen ITrace members followed by the sampling,
        /// sample-array, acquisition, injection, range and saturation members. Every numbered
        /// ISinglePulseTrace interface above starts with exactly this sequence.
        /// </summary>
        [ComImport, Guid("C755075A-4957-44BD-80BC-33F75AF38ED4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace
        {
		    [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set;}
		    double DisplayRange { get; set;}
		    double InjectionLevel { get; set;}
		    [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set;}
		    [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set;}
		    DateTime Date { get; set;}
		    [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set;}
		    [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set;}
		    object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set;}
		    object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set;}
		    [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set;}
		    double RmsNoise { get; set;}
		    double SpansLoss { get; set;}
		    double SpansLength { get; set;}
		    double TotalOrl { get; set;}
		    double SamplingPeriod { get; set;}
		    double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set;}
		    [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set;}
		    /// <summary>
		    /// This property is read-only, so it takes only one slot, and the interfaces that copy
		    /// this layout also declare it with a getter only.
		    /// </summary>
		    int NumberOfSamples { get;}
		    double ExpectedInjection { get; set;}
		    double InjectionCorrection { get; set;}
		    double CalibratedFrontEndConnectorLoss { get; set;}
		    double RangeStart { get; set;}
		    double RangeEnd { get; set;}
		    /// <summary>
		    /// SaturationLevel is the last slot of this interface, and ISinglePulseTrace2 places
		    /// ScaleFactor directly after it.
		    /// </summary>
		    double SaturationLevel { get; set;}
        }
    }
}
