/*
 * Logger delta object that holds its records as an IDbData-wrapped list rather than the dictionary
 * used by ITestLogger.
 */
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ITestLoggerDelta : ProtocolDb.IDbObject
    {
        #region methods

        ProtocolDb.IDbData<IList<ILogEventContainer>> DeltaLogRecords { get; }

        #endregion methods
    }
}
