/*
 * Holds the DS3 framing choice and the FEAC enable flag for the receive and transmit configuration
 * classes that derive from it. Each value is created in the constructor and exposed through a
 * concrete getter and an explicit IDbDs3ConfigurationCoupled getter.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs3ConfigurationCoupled : DbObject, IDbDs3ConfigurationCoupled
  {
    private DbDataValidList<Ds3Framing>          m_framing;
    private DbData<bool>                        m_feacEnable;

    public DbDs3ConfigurationCoupled()
    {
      m_framing = new DbDataValidList<Ds3Framing>();
      m_feacEnable = new DbData<bool>();
    }

    public DbDataValidList<Ds3Framing>  Framing                 { get { return this.m_framing; } }
    public DbData<bool>                FeacEnable               { get { return this.m_feacEnable; } }

    IDbDataValidList<Ds3Framing> IDbDs3ConfigurationCoupled.Framing
    {
      get { return this.m_framing; }
    }
    IDbData<bool> IDbDs3ConfigurationCoupled.FeacEnable
    {
      get { return this.m_feacEnable; }
    }

  }
}
