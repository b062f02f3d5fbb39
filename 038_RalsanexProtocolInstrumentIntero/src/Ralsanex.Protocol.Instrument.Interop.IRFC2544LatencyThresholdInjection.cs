/*
 * Reads and writes per-member latency thresholds on a native COM object, each addressed by a
 * member name string: a numeric value and an EThresholdUnit. Value and unit have separate getter
 * and setter pairs, so setting one never passes the other. The base members fill the first six
 * slots, followed by dispatch IDs 25 to 28.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("482F18A0-ADAE-48F7-BC51-5A5F38BCACA6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyThresholdInjection : IBaseThresholdInjection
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
    /// memberName is marshaled as a BSTR, and the native object decides which names it accepts.
    /// </summary>
    [DispId(25)]
    double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);

    [DispId(26)]
    void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);

    [DispId(27)]
    EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);

    [DispId(28)]
    void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
  }
}
