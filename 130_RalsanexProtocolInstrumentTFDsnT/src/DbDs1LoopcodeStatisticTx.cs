/*
 * Holds transmit-side DS1 loopcode statistics: the current loopcode injection state and a progress
 * percentage for that state. Both are created in the constructor and exposed through public and
 * explicit IDbDs1LoopcodeStatisticTx getters that share one field each.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1LoopcodeStatisticTx : DbObject, IDbDs1LoopcodeStatisticTx
  {
    private DbData<LoopcodeInjectionState>                      m_loopcodeInjectionCurrentState;
    /// <summary>
    /// A double range rather than a plain value; nothing here sets its bounds, so they come from
    /// whatever configures the range.
    /// </summary>
    private DbDataValidRange<double>                            m_loopcodeCurrentStateProgressPercentage;

    public DbDs1LoopcodeStatisticTx()
    {
      m_loopcodeInjectionCurrentState = new DbData<LoopcodeInjectionState>();
      m_loopcodeCurrentStateProgressPercentage = new DbDataValidRange<double>();
    }

    public DbData<LoopcodeInjectionState>                       LoopcodeInjectionCurrentState { get { return this.m_loopcodeInjectionCurrentState; } }
    public DbDataValidRange<double>                             LoopcodeCurrentStateProgressPercentage { get { return this.m_loopcodeCurrentStateProgressPercentage; } }

    IDbData<LoopcodeInjectionState> IDbDs1LoopcodeStatisticTx.LoopcodeInjectionCurrentState
    {
      get { return this.m_loopcodeInjectionCurrentState; }
    }
    IDbDataValidRange<double> IDbDs1LoopcodeStatisticTx.LoopcodeCurrentStateProgressPercentage
    {
      get { return this.m_loopcodeCurrentStateProgressPercentage; }
    }

  }
}
