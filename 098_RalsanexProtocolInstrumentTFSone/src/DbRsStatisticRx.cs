/*
 * Holds receive-side RS layer statistics as database-bound values: alarm and error entries keyed
 * by type, the received trace message, its format and a validity flag. The constructor creates
 * every field, so no accessor returns null. Each value is exposed twice. The public properties
 * return concrete database types for code that writes them. The explicit IDbRsStatisticRx members
 * return interface types, and hand out the two dictionaries through AsReadOnly rather than as the
 * container itself.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbRsStatisticRx : DbBaseStatistic, IDbRsStatisticRx
  {
    /// <summary>
    /// Keyed by alarm type. The public Alarms property returns this same object typed as a
    /// Dictionary of DbData entries, so entries added through that property land here.
    /// </summary>
    private DictionaryDbDataContainer<SdhRsLayerAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
    private DictionaryDbDataContainer<SdhRsLayerErrorType, ErrorContainer, IErrorContainer> m_errors;
    /// <summary>
    /// Trace text in a T50 string container. The concrete form is exposed as DbData of
    /// StringContainerT50 and the interface form as IDbData of IStringContainerT50.
    /// </summary>
    private DbDataContainer<StringContainerT50, IStringContainerT50> m_traceMessage;
    private DbData<TraceFormat> m_traceFormat;
    private DbData<bool> m_traceValidity;

    public DbRsStatisticRx()
      : base()
    {
      m_alarms = new DictionaryDbDataContainer<SdhRsLayerAlarmType,AlarmContainer, IAlarmContainer>();
      m_errors = new DictionaryDbDataContainer<SdhRsLayerErrorType,ErrorContainer, IErrorContainer>();
      m_traceMessage = new DbDataContainer<StringContainerT50, IStringContainerT50>();
      m_traceFormat = new DbData<TraceFormat>();
      m_traceValidity = new DbData<bool>();
    }

    #region Accessor

    public Dictionary<SdhRsLayerAlarmType, DbData<AlarmContainer>> Alarms
    {
      get { return m_alarms; }
    }

    public Dictionary<SdhRsLayerErrorType, DbData<ErrorContainer>> Errors
    {
      get { return m_errors; }
    }

    public DbData<StringContainerT50> TraceMessage
    {
      get { return m_traceMessage; }
    }

    public DbData<TraceFormat> TraceFormat
    {
      get { return m_traceFormat; }
    }

    public DbData<bool> TraceValidity
    {
      get { return m_traceValidity; }
    }

    #endregion

    #region IDbRsStatisticRx Members

    IDictionary<SdhRsLayerAlarmType, IDbData<IAlarmContainer>> IDbRsStatisticRx.Alarms
    {
      // Interface callers get the AsReadOnly view rather than the container, so this path offers
      // them no way to add or remove alarm keys.
      get { return m_alarms.AsReadOnly(); }
    }

    IDictionary<SdhRsLayerErrorType, IDbData<IErrorContainer>> IDbRsStatisticRx.Errors
    {
      get { return m_errors.AsReadOnly(); }
    }

    IDbData<IStringContainerT50> IDbRsStatisticRx.TraceMessage
    {
      get { return m_traceMessage; }
    }

    IDbData<TraceFormat> IDbRsStatisticRx.TraceFormat
    {
      get { return m_traceFormat; }
    }

    IDbData<bool> IDbRsStatisticRx.TraceValidity
    {
      get { return m_traceValidity; }
    }

    #endregion

  }
}
