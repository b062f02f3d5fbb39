using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.Instrument
{
  /// <summary>
  /// IError, information about the errors
  /// </summary>
  public class Error : ComError
  {
    /// <summary>
    /// Constructs an Error instance from an IError interop instance.
    /// </summary>
    /// <param name="errorToCopy">The IError instance to copy.</param>
    public Error(IError errorToCopy)
    {
      // All values are read into readonly fields before the proxy is released. After that the
      // object no longer depends on the COM side.
      historyState = errorToCopy.HistoryState;
      // The COM count arrives as a currency value and is converted to a 64-bit integer. The
      // explicit IError.Count returns this same converted long, boxed.
      count = Utility.ConvertComCurrencyToInt64(errorToCopy.Count);
      rate = errorToCopy.Rate;
      currentState = errorToCopy.CurrentState;
      erroredSeconds = errorToCopy.ErroredSeconds;

      // ensure the proxy is not hanging around
      while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(errorToCopy)  != 0){}
    }

    /// <summary>
    /// Alarm state (Threshold Configuration), indicating whether certain specified network conditions occurred. An alarm may indicate that, in some cases, internal network problems may occur that are not service affecting.
    /// </summary>
    public Ralsanex.Protocol.Instrument.Interop.EAlarmState HistoryState
    {
      get { return historyState; }
    }
    #region IError Members

    /// <summary>
    /// COM callers see Count as an object, while managed callers get the typed long from the public
    /// property.
    /// </summary>
    object IError.Count
    {
      get { return count; }
    }
    /// <summary>
    /// Number of error occurrences.
    /// </summary>
    public long Count
    {
      get { return count; }
    }

    /// <summary>
    /// Error rate (number of errors divided by the total number of bits).
    /// </summary>
    public double Rate
    {
      get { return rate; }
    }

    /// <summary>
    /// Current alarm state.
    /// </summary>
    public Ralsanex.Protocol.Instrument.Interop.EAlarmState CurrentState
    {
      get { return currentState; }
    }

    /// <summary>
    /// A method of expressing performance of a SONET/SDH circuit or system component in terms of one second intervals.
    /// </summary>
    public int ErroredSeconds
    {
      get { return erroredSeconds; }
    }

    #endregion

    #region Private member Data

    private readonly Ralsanex.Protocol.Instrument.Interop.EAlarmState historyState;
    private readonly long count;
    private readonly double rate;
    private readonly Ralsanex.Protocol.Instrument.Interop.EAlarmState currentState;
    private readonly int erroredSeconds; 

    #endregion
  }
}
