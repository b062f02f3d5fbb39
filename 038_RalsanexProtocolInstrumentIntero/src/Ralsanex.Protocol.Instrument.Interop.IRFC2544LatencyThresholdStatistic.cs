/*
 * Reports, as an ECrossingIndication, whether a named latency threshold member on a native COM
 * object has been crossed. Besides the six redeclared base members, it adds only this one query,
 * at dispatch ID 25.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("84F0CB93-90EA-4C1C-81E4-78929DA2693A"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyThresholdStatistic : IBaseThresholdStatistic
  {
    [DispId(1)]
    EObjectState GetObjectState();

    [DispId(2)]
    EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetClone();

    /// <summary>
    /// The member name is marshaled as a BSTR and matched by the native object.
    /// </summary>
    [DispId(25)]
    ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
  }
}
