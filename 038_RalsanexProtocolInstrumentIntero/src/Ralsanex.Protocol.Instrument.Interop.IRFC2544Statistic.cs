/*
 * Exposes the overall test state and the test type currently running on a native COM object. The
 * base members are repeated in order ahead of these two properties so that the vtable layout
 * matches.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("0C22C6E8-61E8-429F-A9A6-57FF857C039E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544Statistic : IBaseObject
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
    /// IDs 7 and 8 here name different properties than the same IDs in IRFC2544TestStatistic, so a
    /// dispatch ID only has meaning for the interface it belongs to.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    ERFC2544TestState TestState { get; }

    [System.Runtime.InteropServices.DispId(8)]
    ERFC2544TestType CurrentTest { get; }
  }
}
