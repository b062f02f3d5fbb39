namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// This interface has no base and exposes only DispIds 25 and 27, so the common object members
  /// are not available through it.
  /// </summary>
  [ComImport, Guid("0CEDAA19-8E3B-4891-B7E2-59DD47536C93"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544ThroughputResult
  {
    [DispId(25)]
    double GetBps([In] ERFC2544Layer layerType);

    /// <summary>
    /// The result in frames per second (the same at every layer).
    /// </summary>
    [DispId(26)]
    double Fps { get; }

    /// <summary>
    /// Gives the same result as GetBps for that layer, but as a percentage instead of bits per
    /// second.
    /// </summary>
    [DispId(27)]
    double GetPercent([In] ERFC2544Layer layerType);
  }
}
