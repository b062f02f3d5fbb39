/*
 * Declares managed views of COM dual interfaces so .NET code can call objects held by a native
 * component through runtime callable wrappers. Nine of the eleven interfaces open with the same
 * six state and member-query methods under dispatch IDs 1 to 6. Each then adds its own methods and
 * properties, reachable early-bound through the vtable or late-bound through IDispatch using the
 * DispIds. Values cross the boundary as BSTR strings, VARIANTs, interface pointers and SAFEARRAYs,
 * as the marshalling attributes and COM defaults decide. The remaining two interfaces are
 * collections that expose enumeration and indexing through the standard COM dispatch IDs.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    #pragma warning disable 1591
    
    /// <summary>
    /// ComImport means the runtime never creates this type itself. It wraps an existing COM object
    /// and reaches this interface by QueryInterface for the GUID below. Changing the GUID makes
    /// every cast to the interface fail with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("746BF70D-A5EC-4AEE-B41B-D29E09DF1CA0")]
    public interface ISdtStatisticRx : IBaseObject
    {
        
        /// <summary>
        /// A ComImport interface's vtable is laid out from its own declarations, in order. These
        /// six members must therefore stay first and in this sequence. Moving one shifts every
        /// later slot, and early-bound calls would land on the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        /// <summary>
        /// The [In] BStr marshalling copies memberId into a newly allocated BSTR for the call and
        /// frees it afterwards. The native side must not keep that pointer past the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The Struct return makes the native result a VARIANT. It arrives as whichever boxed CLR
        /// type matches the variant type, so callers must test or convert it rather than cast to
        /// one fixed type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Uses the same VARIANT marshalling as GetMemberMinValue. The two bounds need not share a
        /// CLR type, so convert both before comparing them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is a native interface pointer wrapped by the runtime. The wrapper holds a
        /// reference to the native list until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// This is marshalled as IDispatch and typed object, so the result's interface is not fixed
        /// here. Casting it to a wanted interface performs a QueryInterface and throws
        /// InvalidCastException if that interface is unsupported.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// DispId 25 leaves a gap above the 7 to 12 used by the properties below, but dispatch IDs
        /// matter only for late-bound calls. The vtable slot follows declaration order, so this
        /// method sits before the six property getters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute()] ESdtAlarmType AlarmType);
        /// <summary>
        /// This is typed object with no MarshalAs, so default VARIANT marshalling applies. The
        /// boxed type depends on what the native object stores. There is only a getter slot, so the
        /// value cannot be written through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        object AverageTime { get; }

        [System.Runtime.InteropServices.DispId(8)]
        object LastTime { get; }

        /// <summary>
        /// This has the same VARIANT handling as AverageTime. Each read is a separate COM call, so
        /// two reads of different timing properties are not guaranteed to come from one consistent
        /// snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        object LongestTime { get; }

        [System.Runtime.InteropServices.DispId(10)]
        object ShortestTime { get; }

        /// <summary>
        /// TotalCount is also a VARIANT. Convert it with something like Convert.ToInt64 rather than
        /// unboxing to a specific integer type, because unboxing throws InvalidCastException when
        /// the stored variant type differs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        object TotalCount { get; }

        [System.Runtime.InteropServices.DispId(12)]
        object TotalTime { get; }
    }
    
    /// <summary>
    /// Derives from IBaseConfiguration rather than IBaseObject, yet restates the same six leading
    /// members. Its only addition is a raw byte payload.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("85224C54-5B6A-40C0-8003-DC02E99478BB")]
    public interface ISatStepOfSatSingleServiceTestStatisticBinaryMerged : IBaseConfiguration
    {
        
        /// <summary>
        /// The six members are repeated here, rather than relied on through the base interface, so
        /// that they occupy this interface's own first vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// A byte[] return with no MarshalAs uses the COM default, a SAFEARRAY of unsigned bytes,
        /// copied into a new managed array on each call. Changes to the returned array never reach
        /// the native object, and repeated calls allocate fresh arrays.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        byte[] GetByteArray();
    }
    
    /// <summary>
    /// A read-only result view. It holds five double measurements, each followed by a bool verdict,
    /// plus two int values and an overall SlaVerdict. Every property has only a getter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("2128C310-E4EC-472E-B65C-DAD5C9C0EC80")]
    public interface ISatSingleServiceTestStatistic : IBaseObject
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// The getters come after GetClone, each taking the next vtable slot in declaration order.
        /// Inserting or reordering a property would shift every later getter and misroute
        /// early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        double FrameLossPercentage { get; }

        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, where -1 is true and 0 is
        /// false. The runtime converts it, so callers see an ordinary bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        bool FrameLossPercentageVerdict { get; }

        [System.Runtime.InteropServices.DispId(9)]
        double MaximumJitter { get; }

        [System.Runtime.InteropServices.DispId(10)]
        bool MaximumJitterVerdict { get; }

        [System.Runtime.InteropServices.DispId(11)]
        double MaximumLatency { get; }

        [System.Runtime.InteropServices.DispId(12)]
        bool MaximumLatencyVerdict { get; }

        /// <summary>
        /// A double crosses the boundary unchanged as an 8-byte value. No unit is carried with it,
        /// so any scaling must be agreed outside this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        double AverageThroughput { get; }

        [System.Runtime.InteropServices.DispId(14)]
        bool AverageThroughputVerdict { get; }

        [System.Runtime.InteropServices.DispId(15)]
        double MaximumThroughput { get; }

        [System.Runtime.InteropServices.DispId(16)]
        bool MaximumThroughputVerdict { get; }

        /// <summary>
        /// Service and Step are plain 32-bit ints passed through without conversion, unlike the
        /// VARIANT-typed timing values on ISdtStatisticRx.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        int Service { get; }

        [System.Runtime.InteropServices.DispId(18)]
        bool SlaVerdict { get; }

        [System.Runtime.InteropServices.DispId(19)]
        int Step { get; }
    }
    
    /// <summary>
    /// This has the same shape as ISatStepOfSatSingleServiceTestStatisticBinaryMerged but a
    /// different GUID. An object supporting one need not support the other, because casts are
    /// resolved by IID, not by matching members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("21EDAC79-024C-40C5-BB70-4D1E54E1FC2C")]
    public interface ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged : IBaseConfiguration
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// Makes the same SAFEARRAY-to-array copy as the step variant. This interface does not
        /// describe the layout of the bytes, so decoding is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        byte[] GetByteArray();
    }
    
    /// <summary>
    /// Writes go through methods rather than properties, because each takes both a number and an
    /// EBandwidthRate, which a single property setter could not carry.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("F4BD6B44-6A9E-45DE-989D-F33AEE1ADFB1")]
    public interface ISatPerServicePerPortConfiguration : IBaseConfiguration
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The getter returns a ComBandwidthRate interface pointer, while the setter takes the
        /// parts separately. Reading back after a write therefore yields an object, not the bare
        /// double that was passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetEirValue();
        
        /// <summary>
        /// Both arguments are [In] and passed by value, so the number and its rate reach native
        /// code together in one call. Failure comes back as an exception mapped from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetEirValue([System.Runtime.InteropServices.InAttribute()] double eirValue, [System.Runtime.InteropServices.InAttribute()] EBandwidthRate Rate);
        
        /// <summary>
        /// DispIds 52 and 53 pair with 50 and 51 above in the same get-object, set-parts pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetSingleServiceTestOvershoot();
        
        /// <summary>
        /// As with SetEirValue, a failing native call surfaces as a COMException or a mapped .NET
        /// exception, because the signature is not PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSingleServiceTestOvershoot([System.Runtime.InteropServices.InAttribute()] double singleServiceTestOvershoot, [System.Runtime.InteropServices.InAttribute()] EBandwidthRate Rate);
    }
    
    /// <summary>
    /// Adds two read-write flags to the shared members. Each C# property contributes a getter slot
    /// followed by a setter slot, after GetClone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("A5955447-0EBB-4EEC-8ABF-8F12777DF1E3")]
    public interface ISatPerServiceAllPortsConfiguration : IBaseConfiguration
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// A set crosses into native code immediately as a VARIANT_BOOL. Nothing is cached on the
        /// managed side, so every read is a fresh COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool EirStatus { get; set; }

        [System.Runtime.InteropServices.DispId(8)]
        bool ServiceEnable { get; set; }
    }
    
    /// <summary>
    /// Inherits from IBaseThresholdInjection. Thresholds are addressed by a member name string, and
    /// the value and unit are read and written by separate calls keyed on that same name.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("E9C5FE17-BB01-49F3-B66A-CA7A8F1304C1")]
    public interface ISdtThresholdInjectionRx : IBaseThresholdInjection
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// Returns a plain double, unlike the VARIANT from GetMemberMinValue. A double cannot hold
        /// an error code, so any native failure surfaces as an exception mapped from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// Only the value is sent, so the member's unit is whatever was last set or defaulted.
        /// Changing the unit needs a separate SetThresholdUnit call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] double value);
        
        /// <summary>
        /// The EThresholdUnit enum marshals as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EThresholdUnit GetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// Changing the unit does not pass a value across the boundary. Callers that want both
        /// changed must make both calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] EThresholdUnit theUnit);
    }
    
    /// <summary>
    /// Derives from IBaseObject, like ISdtStatisticRx, not from IBaseThresholdInjection, and adds a
    /// single read-write flag after the six shared members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("0E1A1E6A-4043-48B2-A3BE-8B64F5CD05B1")]
    public interface ISdtInjectionRx : IBaseObject
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// MeasurementStatus marshals as VARIANT_BOOL and takes a getter slot and then a setter
        /// slot after GetClone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool MeasurementStatus { get; set; }
    }
    
    /// <summary>
    /// Combines three list getters with seven properties. Six of the properties are read-write, and
    /// ActiveDataPath is read-only.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("6F374598-283B-49BE-80F6-BABC19BB198F")]
    public interface ISdtConfigurationRx : IBaseObject
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The three list getters use DispIds 50, 52 and 57, and each returns a separately wrapped
        /// interface pointer. The gaps in numbering do not affect vtable slots, which follow
        /// declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComSdtLayerList GetAvailableLayers();
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComSdtTriggerList GetAvailableTriggers();
        
        /// <summary>
        /// Like the other list getters, each call returns a new wrapper reference that the caller
        /// holds until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ComSdtMeasurementModeList GetAvailableMeasurementModes();
        /// <summary>
        /// Layer, Trigger and MeasurementMode are enum-typed and marshal as their underlying
        /// integer. If the native setter fails, the HRESULT becomes an exception at the assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        ESdtLayer Layer { get; set; }

        /// <summary>
        /// These int properties pass through as 32-bit values. Any range limits can be queried with
        /// GetMemberMinValue and GetMemberMaxValue, using the member id the native object assigns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int NoDefectTime { get; set; }

        [System.Runtime.InteropServices.DispId(9)]
        int TestPeriod { get; set; }

        [System.Runtime.InteropServices.DispId(10)]
        ESdtTrigger Trigger { get; set; }

        /// <summary>
        /// ActiveDataPath has no setter and returns a BSTR, which is copied into a new managed
        /// string. Changing that string does not affect the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        string ActiveDataPath { get; }

        /// <summary>
        /// NoTrafficTime, like NoDefectTime and TestPeriod, has both a getter and a setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int NoTrafficTime { get; set; }

        [System.Runtime.InteropServices.DispId(13)]
        ESdtMeasurementMode MeasurementMode { get; set; }
    }
    
    /// <summary>
    /// A COM collection. It offers enumeration through DISPID_NEWENUM (-4), item access through the
    /// default member DISPID_VALUE (0), and a Count property.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("8D4C4C1A-5091-405B-8E3D-8E5B2E622D99")]
    public interface ISdtMeasurementModeList : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT in a managed IEnumerator so that
        /// foreach works. The new modifier hides the inherited IEnumerable.GetEnumerator, so
        /// callers using this interface type bind to this marshalled declaration. The two string
        /// literals join into one assembly-qualified type name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Each access to Count is a separate COM call. Reading it once before a for loop avoids
        /// repeated round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// IndexerName makes the accessor get_Item, and DispId 0 makes it the default member, so
        /// late-bound callers can index the object directly. The native list decides whether Index
        /// starts at 0 or 1. Elements come back as int.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            // The accessor repeats DispId 0 so that the getter method itself carries the default
            // dispatch ID.
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Has the same collection shape as ISdtMeasurementModeList but its own GUID. The two are not
    /// interchangeable, because casts are resolved by IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("9EEAFD5D-D8F9-4706-8B66-C78277F2662A")]
    public interface ISdtLayerList : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The same IEnumVARIANT-to-IEnumerator marshalling applies here, and the new modifier
        /// again replaces the inherited IEnumerable.GetEnumerator for this interface type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count is a live COM call, as in ISdtMeasurementModeList.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// The default-member indexer returns int, and the native list decides its index base.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            // DispId 0 on the getter keeps late-bound indexing routed to this accessor.
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    #pragma warning restore 1591
}
