/*
 * Database object holding correlated logger records as a list of ILogEventContainerCpp, the single
 * record type that carries every event field.
 */
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbTestLoggerCpp : ProtocolDb.IDbObject
    {
        #region methods

        ProtocolDb.IDbData<IList<ILogEventContainerCpp>> CorrelatedRecords { get; }

        #endregion methods
    }
}
