/*
 * Wraps a read-only COM statistics object. Beyond the shared block of six, every property has a
 * getter only, so assigning to any of them does not compile. Five double measurements each come
 * with a bool verdict at the next dispatch ID (7/8, 9/10, 11/12, 13/14 and 15/16). These are
 * followed by two ints, Service at 17 and Step at 19, with an overall SlaVerdict at 18 between
 * them. Each property read is a separate call to the COM object, so reading a value and then its
 * verdict makes two calls. The wrapper takes no snapshot across them.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatSingleServiceTestStatisticEvents\0Metri" +
    "no.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("2B64D07A-FEDC-4A89-84F5-3F3175F1D657")]
public partial class ComSatSingleServiceTestStatisticClass : ISatSingleServiceTestStatistic, ComSatSingleServiceTestStatistic, ISatSingleServiceTestStatisticEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Handlers attach through the source interfaces named in the ComSourceInterfaces string when
    /// they are added.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Returns the object's state. A failing HRESULT becomes an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is marshaled to a BSTR for this call only.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The boxed VARIANT result takes its .NET type from the member asked about.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Gives the member list as the object's ComMemberList interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// Returns IDispatch as object, so the caller must cast it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// A double at dispatch ID 7, whose verdict sits at the next ID, 8. Every measurement from 7 to
    /// 16 follows the same pattern: the value sits at an odd ID and its verdict at the following
    /// even ID.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern double FrameLossPercentage { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Read separately from FrameLossPercentage, so the two values come from two calls.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern bool FrameLossPercentageVerdict { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The value is at ID 9 and its verdict at 10.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern double MaximumJitter { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Verdict for MaximumJitter. A bool crosses as a VARIANT_BOOL by default.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern bool MaximumJitterVerdict { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The value is at ID 11 and its verdict at 12.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern double MaximumLatency { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Verdict for MaximumLatency, from its own call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern bool MaximumLatencyVerdict { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The value is at ID 13 and its verdict at 14.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern double AverageThroughput { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Verdict for AverageThroughput.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern bool AverageThroughputVerdict { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The value is at ID 15 and its verdict at 16. This is the last value and verdict pair.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern double MaximumThroughput { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Verdict for MaximumThroughput, read separately from the value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16)]
    public virtual extern bool MaximumThroughputVerdict { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// An int at ID 17. It breaks the value and verdict pattern, and no verdict follows it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    public virtual extern int Service { [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A bool at ID 18. This class does not derive it from the five verdicts above: it reads it as
    /// its own property from the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    public virtual extern bool SlaVerdict { [System.Runtime.InteropServices.DispId(18)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// An int at ID 19, the highest dispatch ID in this class, read-only like the rest.
    /// </summary>
    [System.Runtime.InteropServices.DispId(19)]
    public virtual extern int Step { [System.Runtime.InteropServices.DispId(19)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
