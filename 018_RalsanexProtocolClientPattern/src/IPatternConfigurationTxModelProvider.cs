using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; the Tx counterpart of IPatternConfigurationRxModelProvider, written from the presentation model publisher.
    public interface IPatternConfigurationTxModelProvider : IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl>
    {
    }
}
