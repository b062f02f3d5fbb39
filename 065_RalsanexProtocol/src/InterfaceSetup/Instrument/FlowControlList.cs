namespace Ralsanex.Protocol.InterfaceSetup.Instrument {
  using System;
  using System.Runtime.InteropServices;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   Define a valid flow control configuration.
  /// 		 
  /// </summary>
  public class FlowControlList : IntList, ComFlowControlList {
    /// <summary>
    /// Constructor from com.
    /// </summary>
    /// <param name="listToCopy"> the com object to copy from
    /// </param>
    public FlowControlList(IFlowControlList listToCopy) : 
            base(listToCopy.Count) {
      // The COM list is indexed 1..Count and the local slots 0..Count-1, so an entry at COM index
      // 2 lands in slot 1.
      for (int i = 1; (i <= listToCopy.Count); i = (i + 1)) {
        this.SetValue((i - 1), listToCopy[i]);
      }
      // Every reference is released once copying is done, so the COM list must not be used
      // afterwards.
      while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) {
      }
    }
  }
}
