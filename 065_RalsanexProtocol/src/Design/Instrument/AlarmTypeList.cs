namespace Ralsanex.Protocol.Design.Instrument {
  using System;
  using System.Runtime.InteropServices;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   Defines a list of alarm types to be querried from the alarm summary object.
  /// 		 
  /// </summary>
  public class AlarmTypeList : IntList, ComAlarmTypeList {
    /// <summary>
    /// Constructor from com.
    /// </summary>
    /// <param name="listToCopy"> the com object to copy from
    /// </param>
    public AlarmTypeList(IAlarmTypeList listToCopy) : 
            base(listToCopy.Count) {
      // The COM list is indexed from 1 and the local list from 0, so item i goes to slot i - 1.
      // For a count of 3, items 1..3 fill slots 0..2.
      for (int i = 1; (i <= listToCopy.Count); i = (i + 1)) {
        this.SetValue((i - 1), listToCopy[i]);
      }
      // Releasing every reference ends this copy's use of the COM list; the values above must be
      // copied first.
      while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) {
      }
    }
  }
}
