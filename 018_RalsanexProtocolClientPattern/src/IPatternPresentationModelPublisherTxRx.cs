namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from PatternPresentationModelPublisher and its callers (052's scenario model publishers,
    // which hand it the pattern browsers of both directions).
    public interface IPatternPresentationModelPublisherTxRx : IPatternPresentationModelPublisherTx, IPatternPresentationModelPublisherRx
    {
    }
}
