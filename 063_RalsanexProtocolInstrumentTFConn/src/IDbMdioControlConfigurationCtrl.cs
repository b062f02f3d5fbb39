/*
 * Setters for the single-register settings, plus TriggerRead and TriggerWrite, neither of which
 * takes arguments.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlConfigurationCtrl : IDbObjectController
    {
        MdioStartOfFrameCodeEnum StartOfFrameCode { set; }
        uint PortAddress { set; }
        MdioDeviceTypeEnum MdioDeviceType { set; }
        uint MdioAddress { set; }
        uint MdioData { set; }
        void TriggerRead();
        void TriggerWrite();
    }
}
