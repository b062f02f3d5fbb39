/*
 * Database object exposing one uint value, the power recovery count, as a read-only IDbData.
 */
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbPowerUpAndRestoreStatisticsCpp : ProtocolDb.IDbObject
    {
        #region methods

        ProtocolDb.IDbData<uint> PowerRecoveryCount { get; }

        #endregion methods
    }
}
