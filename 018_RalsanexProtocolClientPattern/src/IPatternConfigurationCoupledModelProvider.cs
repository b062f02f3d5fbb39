using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from PatternPresenterCoupled, which sets the Tx configuration and reads the Rx one
    // through the same provider.
    public interface IPatternConfigurationCoupledModelProvider : IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl>, IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl>
    {
    }
}
