/*
 * Shows the clock mode of the current test operation in the view's clock-mode list. A list
 * presenter is built from the view's ClockMode item and the clock-mode reference list, then
 * registered. The test operation model, whose ID comes from the model provider, is routed to a
 * handler that pushes its ClockMode value into that presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using CreationMethod = Ralsanex.Kernos.Framework.Core.CastleWindsorIntegration.CreationMethod;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ClockSyncAppControlPresenter : DbModelApplicationViewPresenter
    {
        private readonly IClockSyncAppControlView m_view;
        private readonly ITestOperationModelProvider m_modelProvider;
        private IDbDataValidListViewItemPresenter<TestClockMode> m_clockModePresenter;

        public ClockSyncAppControlPresenter(IClockSyncAppControlView view,
                                            ITestOperationModelProvider modelProvider,
                                            IModelDistributionManagerFactory modelDistributionManager,
                                            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view; 
            m_modelProvider = modelProvider;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // Builds the list presenter from the view item and the allowed values in a new
            // ValidListReferenceClockMode; TestReceivedHandler relies on this field being set.
            m_clockModePresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.ClockMode, (new ValidListReferenceClockMode()).ReferenceList);
            RegisterViewItemPresenter(m_clockModePresenter);
        }

        protected override void OnApplicationConnectModels()
        {
            // Routes the model identified by the provider's TestOperationID to
            // TestReceivedHandler.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestOperationID).To(TestReceivedHandler).At(0));
        }

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Models that are not an ITestOperation are ignored, so the displayed clock mode stays
            // unchanged.
            ITestOperation testOperation = dataModel as ITestOperation;
            if (testOperation != null)
            {
                m_clockModePresenter.SetDbData(testOperation.ClockMode);
            }
        }
    }
}
