/*
 * Receive-side E4 statistics on top of the base statistic members. Alarm and error containers are
 * keyed by E4AlarmType and E4ErrorType, and the observed G751 spare bit and its mask are ranged
 * bytes.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE4StatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic,
        IDbObject

    {
        #region Properties

        IDictionary<E4AlarmType, IDbData<IAlarmContainer>> Alarms { get; }

        IDictionary<E4ErrorType, IDbData<IErrorContainer>> Errors { get; }

        IDbDataValidRange<byte> SpareBitG751 { get; }

        IDbDataValidRange<byte> SpareBitG751Mask { get; }

        #endregion
    }
}
