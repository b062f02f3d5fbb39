namespace Ralsanex.Protocol.Stream.Instrument
{
  using System;
  using System.Runtime.InteropServices;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   IpOverheadDsDscpCodePointList defines the list of values for the downstream IP Header DSCP Codepoint overhead.
  /// 		 
  /// </summary>
  public class IpOverheadDsDscpCodePointList : IntList, ComIpOverheadDsDscpCodePointList
  {
    /// <summary>
    /// Constructor from com.
    /// </summary>
    /// <param name="listToCopy">the com object to copy from
    /// </param>
    public IpOverheadDsDscpCodePointList(IIpOverheadDsDscpCodePointList listToCopy) : 
      base(listToCopy.Count)
    {
      // COM indices run 1..Count and map to local slots 0..Count-1. A count of 0 leaves the list
      // empty, and the loop does not run.
      for (int i = 1; i <= listToCopy.Count; ++i)
      {
        SetValue(i - 1, listToCopy[i]);
      }
      // The loop repeats until the reference count is zero, so the COM list must not be used after
      // this constructor.
      while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
      {
      }
    }
  }
}
