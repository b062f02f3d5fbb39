/*
 * Presenter for the NICSU emulation scenario parameter page. It checks its dependencies, stores
 * them, and then creates and registers one child presenter for each of the four sub-views the page
 * exposes. The shared presenter factory builds every child presenter, and each child is given the
 * matching slice of the scenario model provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for <see cref="INICSUEmulationScenarioParameterSettingsView"/>
    /// </summary>
    internal class NICSUEmulationScenarioParameterSettingsPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Creates the four child presenters; it is used only while the constructor runs.
        /// </summary>
        private readonly INICSUEmulationInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly INICSUEmulationScenarioParameterSettingsView m_view;
        private readonly INICSUEmulationScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Layout parameter that is passed only to the physical interface configuration presenter.
        /// </summary>
        private readonly IAutoDetectFormGetterLayoutParam m_layoutParam;

        /// <summary>
        /// Constructor
        /// </summary>
        public NICSUEmulationScenarioParameterSettingsPresenter(
            INICSUEmulationScenarioParameterSettingsView view,
            INICSUEmulationScenarioParameterSettingsModelProvider modelProvider, 
            IAutoDetectFormGetterLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory, 
            INICSUEmulationInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Checks only the arguments this class stores; the model distribution and view item
            // factories go to the base constructor without a check here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;
            m_layoutParam = layoutParam;

            // Called after every field is assigned, because RegisterChildPresenters reads all four
            // fields; calling it earlier would pass nulls to the factory.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // The physical interface presenter receives the whole model provider together with the
            // layout parameter, while the other three presenters each receive only one
            // sub-provider.
            RegisterChildPresenter(
                m_interfacePageAppControlPresenterFactory.CreateNICSUEmulationPhysicalInterfaceConfigurationPresenter(
                    m_view.NICSUEmulationPhysicalInterfaceConfigurationControlView, m_modelProvider, m_layoutParam));
            RegisterChildPresenter(
                m_interfacePageAppControlPresenterFactory.CreateRxFrequencyControlPresenter(
                    m_view.RxFrequencyControlView, m_modelProvider.ConnectorModelProvider));
            RegisterChildPresenter(
                m_interfacePageAppControlPresenterFactory.CreateClockSyncAppControlPresenter(
                    m_view.ClockSyncAppControlView, m_modelProvider.TestOperationModelProvider));
            RegisterChildPresenter(
                m_interfacePageAppControlPresenterFactory.CreateDs1LoopbackAppControlPresenter(
                    m_view.Ds1LoopbackAppControlView, m_modelProvider.Ds1LoopbackModelProvider));
        }
    }
}
