/*
 * Reports the progress of one test step on a native COM object: start and elapsed time, state,
 * minimum test time, status message, current trial and frame index. IRFC2544LatencyTestStatistic
 * builds on it and repeats its first eight members. Base members are declared again because
 * ComImport interfaces take no vtable slots from their base.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("C108D653-E6C2-4200-A70E-9B0D0A354BC8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544TestStatistic : IBaseObject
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
    [System.Runtime.InteropServices.DispId(7)]
    object StartTime { get; }

    [System.Runtime.InteropServices.DispId(8)]
    int ElapsedTime { get; }
    /// <summary>
    /// TestState has ID 9 here but ID 7 in IRFC2544Statistic. A late-bound caller must use the ID
    /// of the interface it holds.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    ERFC2544TestState TestState { get; }

    [System.Runtime.InteropServices.DispId(10)]
    double MinimumTestTime { get; }

    [System.Runtime.InteropServices.DispId(11)]
    ERFC2544StatusMessage StatusMessage { get; }

    [System.Runtime.InteropServices.DispId(12)]
    int CurrentTrial { get; }

    [System.Runtime.InteropServices.DispId(13)]
    int CurrentFrameIdx { get; }
  }
}
