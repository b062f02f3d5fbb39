/*
 * Keeps three boolean values for a statistic as a database object: summary alarm present, summary
 * alarm history and a validity flag, each in a DbData wrapper created in the constructor. The
 * public properties and the explicit IDbBaseStatistic properties return the same wrappers, the
 * latter typed as IDbData<Boolean>.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  [Serializable]
  public class DbBaseStatistic : DbObject, IDbBaseStatistic
  {
    #region Local Members

    private DbData<Boolean> m_summaryAlarmPresent;
    private DbData<Boolean> m_summaryAlarmHistory;
    private DbData<bool> m_valid;

    #endregion

    #region Constructors

    public DbBaseStatistic()
    {
      m_summaryAlarmPresent = new DbData<bool>();
      m_summaryAlarmHistory = new DbData<bool>();
      m_valid = new DbData<bool>();
    }

    #endregion

    #region Public Properties

    public DbData<Boolean> SummaryAlarmPresent
    {
      get { return m_summaryAlarmPresent; }
    }

    public DbData<Boolean> SummaryAlarmHistory
    {
      get { return m_summaryAlarmHistory; }
    }

    public DbData<bool> Valid
    {
      get { return m_valid; }
    }

    #endregion

    /// <summary>
    /// Explicit interface view over the same wrapper as SummaryAlarmPresent.
    /// </summary>
    IDbData<Boolean> IDbBaseStatistic.SummaryAlarmPresent
    {
      get
      {
        return m_summaryAlarmPresent;
      }
    }

    IDbData<Boolean> IDbBaseStatistic.SummaryAlarmHistory
    {
      get
      {
        return m_summaryAlarmHistory;
      }
    }

    IDbData<bool> IDbBaseStatistic.Valid
    {
      get
      {
        return m_valid;
      }
    }
  }
}
