/*
 * Exposes the start time and elapsed time of a running latency test. It repeats the first eight
 * members of IRFC2544TestStatistic with the same dispatch IDs.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("455FAFD3-EFDC-4B51-A816-73A1FD95EE22"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyTestStatistic : IRFC2544TestStatistic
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
    /// StartTime is typed object, which COM interop marshals as a VARIANT by default, so its
    /// runtime type depends on what the native object returns.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    object StartTime { get; }

    [System.Runtime.InteropServices.DispId(8)]
    int ElapsedTime { get; }
  }
}
