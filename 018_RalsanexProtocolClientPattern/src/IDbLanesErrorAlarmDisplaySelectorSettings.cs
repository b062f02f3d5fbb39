/*
 * Database object holding one error alarm display selector for each lane error kind: bit error,
 * Mismatch0 and Mismatch1.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbLanesErrorAlarmDisplaySelectorSettings : IDbObject
    {
        IDbDataValidList<ErrorAlarmDisplaySelector> BitErrorSelector { get; }

        IDbDataValidList<ErrorAlarmDisplaySelector> Mismatch0Selector { get; }

        IDbDataValidList<ErrorAlarmDisplaySelector> Mismatch1Selector { get; }
    }
}
