/*
 * Statistic holding a single uint MdioData value, unlike the bulk statistic, which holds a list of
 * ushort.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlStatistic : IDbBaseStatistic
    {
        IDbData<uint> MdioData { get; }
    }
}
