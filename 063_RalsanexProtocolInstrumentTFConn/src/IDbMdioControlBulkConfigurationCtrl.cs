/*
 * Setters for the bulk start address, end address and frame code, plus a TriggerBulkRead call that
 * takes no arguments.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMdioControlBulkConfigurationCtrl : IDbObjectController
    {
        uint MdioStartAddress { set; }
        uint MdioEndAddress { set; }
        MdioStartOfFrameCodeEnum StartOfFrameCode { set; }
        void TriggerBulkRead();
    }
}
