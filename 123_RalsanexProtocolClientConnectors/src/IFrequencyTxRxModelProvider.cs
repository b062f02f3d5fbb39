namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and CoupleFreqAppControlPresenter.
    public interface IFrequencyTxRxModelProvider : IFrequencyRxModelProvider, IFrequencyTxModelProvider
    {

    }
}
