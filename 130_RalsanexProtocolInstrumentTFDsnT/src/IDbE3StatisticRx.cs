/*
 * Receive-side E3 statistics on top of the base statistic members. Alarm and error containers are
 * keyed by E3AlarmType and E3ErrorType, and the observed G751 spare bit and its mask are ranged
 * bytes.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE3StatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic,
        IDbObject

    {
        #region Properties

        IDictionary<E3AlarmType, IDbData<IAlarmContainer>> Alarms { get; }

        IDictionary<E3ErrorType, IDbData<IErrorContainer>> Errors { get; }

        IDbDataValidRange<byte> SpareBitG751 { get; }

        IDbDataValidRange<byte> SpareBitG751Mask { get; }

        #endregion
    }
}
