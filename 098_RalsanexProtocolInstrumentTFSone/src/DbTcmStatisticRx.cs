/*
 * Collects receive-side TCM statistics: alarms and errors keyed by TcmAlarmType and TcmErrorType,
 * plus the APID taken from the received signal. It follows the pattern of DbRsStatisticRx. The
 * public properties expose the dictionaries as mutable, while the explicit IDbTcmStatisticRx
 * members return AsReadOnly views. The APID holder is the same object in both views. The
 * constructor creates all three holders.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmStatisticRx : DbBaseStatistic, IDbTcmStatisticRx
  {
    private DictionaryDbDataContainer<TcmAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
    private DictionaryDbDataContainer<TcmErrorType, ErrorContainer, IErrorContainer> m_errors;
    /// <summary>
    /// Same ApidContainer type as the expected APID in DbTcmInjectionRx and the injected APID in
    /// DbTcmInjectionTx.
    /// </summary>
    private DbDataContainer<ApidContainer, IApidContainer> m_receivedApid;

    public DbTcmStatisticRx()
      : base()
    {
      m_alarms = new DictionaryDbDataContainer<TcmAlarmType, AlarmContainer, IAlarmContainer>();
      m_errors = new DictionaryDbDataContainer<TcmErrorType, ErrorContainer, IErrorContainer>();
      m_receivedApid = new DbDataContainer<ApidContainer, IApidContainer>();
    }

    #region Accessor

    public Dictionary<TcmAlarmType, DbData<AlarmContainer>> Alarms
    {
      get { return m_alarms; }
    }

    public Dictionary<TcmErrorType, DbData<ErrorContainer>> Errors
    {
      get { return m_errors; }
    }

    public DbData<ApidContainer> ReceivedApid
    {
      get { return m_receivedApid; }
    }

    #endregion

    #region IDbTcmStatisticRx Members

    IDictionary<TcmAlarmType, IDbData<IAlarmContainer>> IDbTcmStatisticRx.Alarms
    {
      get { return m_alarms.AsReadOnly(); }
    }

    IDictionary<TcmErrorType, IDbData<IErrorContainer>> IDbTcmStatisticRx.Errors
    {
      get { return m_errors.AsReadOnly(); }
    }

    IDbData<IApidContainer> IDbTcmStatisticRx.ReceivedApid
    {
      get { return m_receivedApid; }
    }

    #endregion
  }
}
