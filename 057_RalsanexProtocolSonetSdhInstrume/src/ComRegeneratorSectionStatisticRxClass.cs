/*
 * Wraps a COM object that holds received regenerator section statistics, and forwards each call to
 * that object by dispatch ID. Besides the shared state, range and member-list queries, it hands
 * out a ComAlarm or ComError for a chosen alarm or error type. It also exposes read-only trace
 * data: its format, its text and a validity flag. A failing HRESULT from any call surfaces as an
 * exception, and NotifyUpdate is raised through the IBaseObjectEvents source listed on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("784B931A-A186-4AA6-BAE3-1A8AC74C3A83")]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRxEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComRegeneratorSectionStatisticRxClass : IRegeneratorSectionStatisticRx, ComRegeneratorSectionStatisticRx, IBaseObjectEvents_Event, IRegeneratorSectionStatisticRxEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(3)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// DispIds 25 and 26 belong to this class's own interface, while IDs 1 to 5 match the shared
    /// members that every object class in this namespace declares.
    /// </summary>
    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComAlarm GetAlarm([In] ERegeneratorSectionAlarmType AlarmType);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(26)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComError GetError([In] ERegeneratorSectionErrorType errorType);
    /// <summary>
    /// Each of the three trace properties declares only a getter, so managed code can read them but
    /// cannot set them.
    /// </summary>
    public virtual extern ETraceFormat TraceFormat
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(27)] get;
    }
    /// <summary>
    /// The text arrives as a BSTR, which the marshaler turns into a new managed string on each
    /// read.
    /// </summary>
    public virtual extern string Trace
    {
        [DispId(28)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
    }
    public virtual extern bool TraceValidityStatus
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(29)] get;
    }
  }
}
