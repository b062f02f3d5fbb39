/*
 * Sets and reads the maximum rate for a throughput test on a native COM object. After the six
 * redeclared base members, it adds a getter and setter pair at dispatch IDs 50 and 51.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("67262166-0BEF-4A42-9C88-205B146FA89C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544ThroughputConfiguration : IBaseConfiguration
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

    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetMaximumRate();

    /// <summary>
    /// The setter takes the rate kind and the maximum as separate values. GetMaximumRate returns a
    /// ComBandwidthRate interface pointer instead.
    /// </summary>
    [DispId(51)]
    void SetMaximumRate([In] EBandwidthRate rateType, [In] double maxRate);
  }
}
