/*
 * Database object holding delta logger records as a list of ILogEventContainerCpp;
 * ITestLoggerDelta uses the same list shape with ILogEventContainer instead.
 */
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbTestLoggerDeltaCpp : ProtocolDb.IDbObject
    {
        #region methods

        ProtocolDb.IDbData<IList<ILogEventContainerCpp>> DeltaLogRecords { get; }

        #endregion methods
    }
}
