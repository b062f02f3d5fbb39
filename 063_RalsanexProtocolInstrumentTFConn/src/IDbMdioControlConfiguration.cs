/*
 * Single-register settings: a start-of-frame code and a device type from valid lists, a port
 * address within a valid range, and a uint address and data word.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlConfiguration : IDbObject
    {
        IDbDataValidList<MdioStartOfFrameCodeEnum> StartOfFrameCode { get; }
        IDbDataValidRange<uint> PortAddress { get; }
        IDbDataValidList<MdioDeviceTypeEnum> MdioDeviceType { get; }
        IDbData<uint> MdioAddress { get; }
        IDbData<uint> MdioData { get; }
    }
}
