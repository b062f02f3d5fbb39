/*
 * Groups SONET/SDH settings kept as persistent settings: background traffic choices for high-order
 * and low-order paths, an STS-1 stuff column bulk overwrite flag and the STM-64 REI computation
 * method. The constructor creates all four holders, so none is null afterwards. The public
 * properties and the explicit IDbSonetSdhPersistentSettings members return the same field objects
 * and differ only in returning interface types, so a change made through either view is seen by
 * both.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbSonetSdhPersistentSettings : DbObject, IDbSonetSdhPersistentSettings
  {
    /// <summary>
    /// High-order and low-order background traffic use the same value-list type but are separate
    /// instances, so setting one leaves the other unchanged.
    /// </summary>
    private DbDataValidList<SdhBackgroundTraffic> m_hopBackgroundTraffic;
    private DbDataValidList<SdhBackgroundTraffic> m_lopBackgroundTraffic;
    private DbData<bool> m_sts1StuffColumnBulkOverwrite;
    /// <summary>
    /// Held as a valid-list holder, like both background traffic fields, while the stuff column
    /// flag is a plain DbData bool.
    /// </summary>
    private DbDataValidList<Stm64ReiComputationMethod> m_stm64ReiComputationMethod;

    public DbSonetSdhPersistentSettings()
      : base()
    {
      m_hopBackgroundTraffic = new DbDataValidList<SdhBackgroundTraffic>();
      m_lopBackgroundTraffic = new DbDataValidList<SdhBackgroundTraffic>();
      m_sts1StuffColumnBulkOverwrite = new DbData<bool>();
      m_stm64ReiComputationMethod = new DbDataValidList<Stm64ReiComputationMethod>();
    }

    #region Accessor

    public DbDataValidList<SdhBackgroundTraffic> HopBackgroundTraffic
    {
      get { return m_hopBackgroundTraffic; }
    }

    public DbDataValidList<SdhBackgroundTraffic> LopBackgroundTraffic
    {
      get { return m_lopBackgroundTraffic; }
    }

    public DbData<bool> Sts1StuffColumnBulkOverwrite
    {
      get { return m_sts1StuffColumnBulkOverwrite; }
    }

    public DbDataValidList<Stm64ReiComputationMethod> Stm64ReiComputationMethod
    {
      get { return m_stm64ReiComputationMethod; }
    }

    #endregion

    #region IDbSonetSdhPersistentSettings Members

    IDbDataValidList<SdhBackgroundTraffic> IDbSonetSdhPersistentSettings.HopBackgroundTraffic
    {
      get { return m_hopBackgroundTraffic; }
    }

    IDbDataValidList<SdhBackgroundTraffic> IDbSonetSdhPersistentSettings.LopBackgroundTraffic
    {
      get { return m_lopBackgroundTraffic; }
    }

    IDbData<bool> IDbSonetSdhPersistentSettings.Sts1StuffColumnBulkOverwrite
    {
      get { return m_sts1StuffColumnBulkOverwrite; }
    }

    IDbDataValidList<Stm64ReiComputationMethod> IDbSonetSdhPersistentSettings.Stm64ReiComputationMethod
    {
      get { return m_stm64ReiComputationMethod; }
    }

    #endregion
  }
}
