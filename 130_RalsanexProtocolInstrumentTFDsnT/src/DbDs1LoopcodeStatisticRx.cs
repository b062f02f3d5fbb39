/*
 * Holds two receive-side DS1 loopcode status flags, one for a received loopcode and one for an
 * active loopback. Each is a bool DbData created in the constructor, and its public property and
 * its explicit IDbDs1LoopcodeStatisticRx member return the same instance.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1LoopcodeStatisticRx : DbObject, IDbDs1LoopcodeStatisticRx
  {
    private DbData<bool>                  m_loopcodeReceivedStatus;
    private DbData<bool>                  m_loopbackActiveStatus;

    public DbDs1LoopcodeStatisticRx()
    {
      m_loopcodeReceivedStatus = new DbData<bool>();
      m_loopbackActiveStatus = new DbData<bool>();
    }

    public DbData<bool> LoopcodeReceivedStatus { get { return this.m_loopcodeReceivedStatus; } }
    public DbData<bool> LoopbackActiveStatus { get { return this.m_loopbackActiveStatus; } }
    IDbData<bool> IDbDs1LoopcodeStatisticRx.LoopcodeReceivedStatus
    {
      get { return this.m_loopcodeReceivedStatus; }
    }
    IDbData<bool> IDbDs1LoopcodeStatisticRx.LoopbackActiveStatus
    {
      get { return this.m_loopbackActiveStatus; }
    }

  }
}
