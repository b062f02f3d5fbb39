/*
 * Holds receive-side DS1 alarm and error statistics as two dictionaries, keyed by alarm type and
 * by error type, created in the constructor beside whatever the base statistic class holds.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1StatisticRx : DbBaseStatistic, IDbDs1StatisticRx
  {
    private DictionaryDbDataContainer<Ds1AlarmType, AlarmContainer, IAlarmContainer> m_alarms;
    private DictionaryDbDataContainer<Ds1ErrorType, ErrorContainer, IErrorContainer> m_errors;

    public DbDs1StatisticRx()
    {
      m_alarms = new DictionaryDbDataContainer<Ds1AlarmType, AlarmContainer, IAlarmContainer>();
      m_errors = new DictionaryDbDataContainer<Ds1ErrorType, ErrorContainer, IErrorContainer>();
    }

    public Dictionary<Ds1AlarmType, DbData<AlarmContainer>> Alarms { get { return this.m_alarms; } }
    public Dictionary<Ds1ErrorType, DbData<ErrorContainer>> Errors { get { return this.m_errors; } }

    IDictionary<Ds1AlarmType, IDbData<IAlarmContainer>> IDbDs1StatisticRx.Alarms
    {
      // Returns AsReadOnly rather than the field, because a dictionary of DbData<AlarmContainer>
      // cannot be handed out as an IDictionary of IDbData<IAlarmContainer>; the public properties
      // give the dictionaries themselves.
      get { return this.m_alarms.AsReadOnly(); }
    }
    IDictionary<Ds1ErrorType, IDbData<IErrorContainer>> IDbDs1StatisticRx.Errors
    {
      get { return this.m_errors.AsReadOnly(); }
    }
  }
}
