/*
 * Adds the auto-detected DS1 framing to the signal auto-detect receive statistics it extends, as
 * one DbData created in the constructor and returned as the same instance by both getters.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1SignalAutoDetectStatisticRx : DbSignalAutoDetectStatisticRx, IDbDs1SignalAutoDetectStatisticRx
  {
    private DbData<Ds1Framing>  m_autoDetectedFraming;

    public DbDs1SignalAutoDetectStatisticRx()
    {
      m_autoDetectedFraming = new DbData<Ds1Framing>();
    }

    public DbData<Ds1Framing> AutoDetectedFraming { get { return this.m_autoDetectedFraming; } }

    IDbData<Ds1Framing> IDbDs1SignalAutoDetectStatisticRx.AutoDetectedFraming
    {
      get { return this.m_autoDetectedFraming; }
    }

  }
}
