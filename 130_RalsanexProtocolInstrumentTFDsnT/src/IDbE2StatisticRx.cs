/*
 * Receive-side E2 statistics on top of the base statistic members. Alarm and error containers are
 * keyed by E2AlarmType and E2ErrorType, and the observed G742 spare bit and its mask are ranged
 * bytes.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE2StatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic,
        IDbObject

    {
        #region Properties

        IDictionary<E2AlarmType, IDbData<IAlarmContainer>> Alarms { get; }

        IDictionary<E2ErrorType, IDbData<IErrorContainer>> Errors { get; }

        IDbDataValidRange<byte> SpareBitG742 { get; }

        IDbDataValidRange<byte> SpareBitG742Mask { get; }

        #endregion
    }
}
