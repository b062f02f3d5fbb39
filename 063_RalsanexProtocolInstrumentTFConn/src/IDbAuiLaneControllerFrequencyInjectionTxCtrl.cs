/*
 * Write-only counterpart of the transmit frequency injection view, taking a raw double offset and
 * boolean status instead of wrapped values.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerFrequencyInjectionTxCtrl : IDbBaseInjectionCtrl
    {
        double FrequencyOffset { set; }
        bool FrequencyOffsetStatus { set; }
    }
}
