/*
 * Bulk access settings: a uint start address, a uint end address and a start-of-frame code, held
 * as plain data without valid lists.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlBulkConfiguration : IDbObject
    {
        IDbData<uint> MdioStartAddress { get; }
        IDbData<uint> MdioEndAddress { get; }
        IDbData<MdioStartOfFrameCodeEnum> StartOfFrameCode { get; }
    }
}
