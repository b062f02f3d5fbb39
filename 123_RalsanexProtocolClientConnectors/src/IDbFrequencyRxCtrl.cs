using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from DbElectFrequencyRxCtrl, DbOptFrequencyRxCtrl and ConnectorModelContainer, as IDbFrequencyTxCtrl beside it.
    public interface IDbFrequencyRxCtrl : IDbObjectController, IDbObjectProcessor
    {

    }
}
