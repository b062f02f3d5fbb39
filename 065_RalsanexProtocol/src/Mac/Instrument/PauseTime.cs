namespace Ralsanex.Protocol.Mac.Instrument
{
  using System.Runtime.InteropServices;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// Mac.PauseTime object.
  /// </summary>
  public class PauseTime : Ralsanex.Protocol.Instrument.Interop.ComPauseTime, Ralsanex.Protocol.Instrument.Interop.IPauseTime
  {
    /// <summary>
    /// Value in second.
    /// </summary>
    private readonly double second;
    /// <summary>
    /// Value in quanta.
    /// </summary>
    private readonly double quanta;
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="pauseTimeToCopy">Contained COM object.
    /// </param>
    /// <param name="releaseComObject">Release flag.
    /// </param>
    public PauseTime(Ralsanex.Protocol.Instrument.Interop.IPauseTime
      pauseTimeToCopy, bool releaseComObject)
    {
      // Both values are read before any release, since the COM object cannot be used afterwards.
      this.second = pauseTimeToCopy.Second;
      this.quanta = pauseTimeToCopy.Quanta;
      // Pass false when the caller still needs the COM object. The one-argument constructor always
      // releases it.
      if (releaseComObject)
      {
        // The loop repeats until the count is zero, removing every runtime reference, including
        // those held by other code.
        while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(pauseTimeToCopy) != 0)
        {
        }
      }
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="pauseTimeToCopy">Contained COM object.
    /// </param>
    public PauseTime(Ralsanex.Protocol.Instrument.Interop.IPauseTime
    pauseTimeToCopy) : 
    this(pauseTimeToCopy, true)
    {
    }
    /// <summary>
    /// 		   (Seconds).
    /// 		 
    /// </summary>
    public double Second
    {
      get
      {
        return this.second;
      }
    }
    /// <summary>
    /// 		   (Quanta).
    /// 		 
    /// </summary>
    public double Quanta
    {
      get
      {
        return this.quanta;
      }
    }
  }
}
