/*
 * Factory for the interface page's application control presenters. The coupled and Rx pattern
 * presenters both take a pattern view and a configuration model provider, while the coupled
 * frequency presenter needs only its view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfacePageAppControlPresenterFactory : ITypedFactory
    {
        PatternPresenterCoupled CreatePatternCoupledPresenter(IPatternView view, IPatternConfigurationModelProvider configurationModelProvider);

        PatternPresenterRx CreatePatternRxPresenter(IPatternView view, IPatternConfigurationModelProvider configurationModelProvider);

        CoupleFreqAppControlPresenter CreateFrequencyControlPresenter(ICoupledFrequencyView view);
    }
}
