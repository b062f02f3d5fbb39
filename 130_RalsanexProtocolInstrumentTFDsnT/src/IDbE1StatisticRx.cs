/*
 * Receive-side E1 statistics as database data items, added to the base statistic members. Alarms
 * and Errors map each E1AlarmType and E1ErrorType to an alarm or error container. These are the
 * same enum types that the E1 injection controller writes, so a lookup uses the enum value
 * directly. The observed spare bits follow as byte values, each with a Mask partner.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1StatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic,
        IDbObject

    {
        #region Properties

        IDictionary<E1AlarmType, IDbData<IAlarmContainer>> Alarms { get; }

        IDictionary<E1ErrorType, IDbData<IErrorContainer>> Errors { get; }

        /// <summary>
        /// Each value and its Mask partner are both IDbDataValidRange&lt;byte&gt;, so the allowed
        /// range travels with each data item rather than being fixed here.
        /// </summary>
        IDbDataValidRange<byte> SpareBitSi0 { get; }

        IDbDataValidRange<byte> SpareBitSi0Mask { get; }

        IDbDataValidRange<byte> SpareBitSi1 { get; }

        IDbDataValidRange<byte> SpareBitSi1Mask { get; }

        IDbDataValidRange<byte> SpareBitSa4 { get; }

        IDbDataValidRange<byte> SpareBitSa4Mask { get; }

        IDbDataValidRange<byte> SpareBitSa5 { get; }

        IDbDataValidRange<byte> SpareBitSa5Mask { get; }

        IDbDataValidRange<byte> SpareBitSa6 { get; }

        IDbDataValidRange<byte> SpareBitSa6Mask { get; }

        IDbDataValidRange<byte> SpareBitSa7 { get; }

        IDbDataValidRange<byte> SpareBitSa7Mask { get; }

        IDbDataValidRange<byte> SpareBitSa8 { get; }

        IDbDataValidRange<byte> SpareBitSa8Mask { get; }

        IDbDataValidRange<byte> SpareBitTs16 { get; }

        IDbDataValidRange<byte> SpareBitTs16Mask { get; }

        #endregion
    }
}
