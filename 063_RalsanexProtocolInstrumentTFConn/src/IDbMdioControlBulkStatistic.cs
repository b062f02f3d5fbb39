/*
 * Bulk result statistic that exposes MdioData as a list of ushort values wrapped as database data.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlBulkStatistic : IDbBaseStatistic
    {
        IDbData<IList<ushort>> MdioData { get; }
    }
}
