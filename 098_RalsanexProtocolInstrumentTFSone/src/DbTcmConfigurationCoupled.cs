/*
 * Base for TCM configuration records with two flags, whether TCM is enabled and whether it is
 * supported. Both are created in the constructor and returned as the same objects by the public
 * properties and the explicit IDbTcmConfigurationCoupled members. DbTcmConfigurationRx and
 * DbTcmConfigurationTx derive from it without adding fields.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmConfigurationCoupled : DbObject, IDbTcmConfigurationCoupled
  {
    private DbData<bool> m_tcmEnable;
    private DbData<bool> m_supported;

    public DbTcmConfigurationCoupled()
      : base()
    {
      m_tcmEnable = new DbData<bool>();
      m_supported = new DbData<bool>();
    }

    #region Accessor

    public DbData<bool> TcmEnable
    {
      get { return m_tcmEnable; }
    }

    public DbData<bool> Supported
    {
      get { return m_supported; }
    }

    #endregion

    #region IDbTcmConfigurationCoupled Members

    IDbData<bool> IDbTcmConfigurationCoupled.TcmEnable
    {
      get { return m_tcmEnable; }
    }

    IDbData<bool> IDbTcmConfigurationCoupled.Supported
    {
      get { return m_supported; }
    }

    #endregion
  }
}
