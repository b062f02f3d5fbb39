/*
 * Builds a scenario parameter settings presenter whose child presenters are created and registered
 * as soon as it is constructed. The constructor checks and stores the view, model provider, layout
 * parameter and presenter factory. It then registers a pattern presenter for the view's pattern
 * control, followed by any children that a derived class adds through OnRegisterChildPresenter.
 * The generic parameters let each derived class work with its own view, provider and factory
 * types.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The four type parameters let a derived presenter receive its own view, provider, layout and
    /// factory types in the registration hook without casting.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public abstract class DsnPdhDecoupledScenarioParameterSettingsPresenter<TIView, TModelProvider, TLayoutParam, TPresenterFactory>
        : DbModelApplicationViewPresenter
        where TIView : IDsnPdhBertDecoupledScenarioParameterSettingsView
        where TModelProvider : IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider
        where TLayoutParam : IDecoupledPhysicalInterfaceConfigurationLayoutParam
        where TPresenterFactory : IInterfacePageAppControlPresenterFactory
    {
        private readonly TPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly TIView m_view;
        private readonly TModelProvider m_modelProvider;
        private readonly TLayoutParam m_layoutParam;

        protected DsnPdhDecoupledScenarioParameterSettingsPresenter(TIView view, TModelProvider modelProvider, TLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            TPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;
            m_layoutParam = layoutParam;

            // Registration runs inside the constructor, so the children exist as soon as the
            // presenter is created.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // The pattern presenter is always registered first, before any child that a derived
            // class adds.
            base.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));

            OnRegisterChildPresenter(m_view, m_modelProvider, m_layoutParam, m_interfacePageAppControlPresenterFactory);
        }

        /// <summary>
        /// Because it is called from the base constructor, this hook runs before any derived
        /// constructor body, so it gets everything it needs as arguments instead of reading derived
        /// fields.
        /// </summary>
        protected virtual void OnRegisterChildPresenter(TIView view, TModelProvider modelProvider,
            TLayoutParam layoutParam, TPresenterFactory interfacePageAppControlPresenterFactory)
        {
        }
    }
}
