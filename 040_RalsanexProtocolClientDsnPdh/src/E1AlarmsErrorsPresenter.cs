/*
 * Presents E1 alarms and errors by splitting the work between two child presenters. The factory
 * builds them from the view's alarms and errors subviews during construction. The model-connect
 * override then sets the view's E1 title from the model provider's caption.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1AlarmsErrorsPresenter : DbModelApplicationViewPresenter
    {
        private IE1AlarmsErrorsView View { get; set; }
        private IE1AlarmsErrorsModelProvider ModelProvider { get; set; }
        private readonly IE1AlarmsErrorsPresenterFactory m_e1AlarmsErrorsPresenterFactory;

        public E1AlarmsErrorsPresenter(IE1AlarmsErrorsView view, IE1AlarmsErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager,
                                       IViewItemPresenterFactory viewItemPresenterFactory, IE1AlarmsErrorsPresenterFactory e1AlarmsErrorsPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Guard checks view, model provider and factory before any state is stored. The
            // distribution manager and item presenter factory go to the base unchecked here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(e1AlarmsErrorsPresenterFactory, "e1AlarmsErrorsPresenterFactory");

            View = view;
            ModelProvider = modelProvider;
            m_e1AlarmsErrorsPresenterFactory = e1AlarmsErrorsPresenterFactory;

            // This must run after the assignments above, because registration reads View and the
            // factory field.
            RegisterChildPresenters();
        }

        protected override void OnApplicationConnectModels()
        {
            // The caption is read when models are connected, not in the constructor.
            View.E1Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }

        private void RegisterChildPresenters()
        {
            // Each child presenter gets its own subview of View.
            RegisterChildPresenter(m_e1AlarmsErrorsPresenterFactory.CreateE1AlarmsDetailedPresenter(View.E1AlarmsView));
            RegisterChildPresenter(m_e1AlarmsErrorsPresenterFactory.CreateE1ErrorsDetailedPresenter(View.E1ErrorsView));
        }
    }
}
