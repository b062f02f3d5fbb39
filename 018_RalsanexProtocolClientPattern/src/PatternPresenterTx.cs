/*
 * Applies the generic pattern presenter to the transmit direction, binding it to the Tx
 * configuration and control types. It adds no view items or handlers beyond those PatternPresenter
 * itself supplies.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternPresenterTx : PatternPresenter<IDbPatternConfigurationTx, IDbPatternConfigurationTxCtrl>
    {
        public PatternPresenterTx(
            IPatternView view,
            IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl> configurationModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, configurationModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }
    }
}
