using Ralsanex.Protocol.Services.UI;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Port.Presentation;

//RFCUTUI_PLACE_NEW_USINGS_HERE

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    /// <summary>
    /// Provide required information for rendering an instance of Rfc2544ConfigSubtestPage.
    /// </summary>
    public partial class Rfc2544ConfigSubtestPage : ProtocolPage
    {
        //RFCUTUI_PLACE_NEW_MEMBERS_HERE


        /// <summary>
        /// Build logical representation of view.
        /// </summary>
        /// <remarks>Note!: This method must not be called before the Protocol Application connect phase is completed. This is due to missing application parameters like type of instrument etc.</remarks>
        protected override void OnInitializeView()
        {
            //RFCUTUI_PLACE_NEW_MODELLINSTANTIATE_HERE
            m_rfc2544ThroughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            // Each page model is fetched with instance index 1, so this page shares those single
            // instances with any other page that asks for the same ID.
            m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_rfc2544BackToBackPageModel = (Rfc2544BackToBackPageModel) PageModelProvider.GetPageModel(new PageModelID(typeof (Rfc2544BackToBackPageModel), 1));
            m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel) PageModelProvider.GetPageModel(new PageModelID(typeof (ExpertModeRfc2544BackToBackPageModel), 1));
            m_rfc2544FrameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));
            m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1));
            m_rfc2544LatencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544LatencyPageModel), 1));
            m_expertModeRfc2544LatencyPageModel = (ExpertModeRfc2544LatencyPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1));
            // Requests the page models fetched above before base initialization runs, so the base
            // view is built against models that have been requested.
            RequestPageModels();
            base.OnInitializeView();

            // The validator reports input errors through the client exception handler; it must
            // exist before the virtual keyboards are set up below.
            m_virtualKbValidator = new VirtualKBValidator(this.ClientExceptionHandler);
            // The cast assumes the page model provider also implements
            // IProtocolModelProviderProvider; if it does not, the cast throws an
            // InvalidCastException here.
            m_scenarioUIElementsProvider = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IRfc2544ScenarioModelProvider>().ScenarioUIElementsProvider;

            //set default values for the bandwidth edit fields if the rfc2544 railscenario allows different rate units
            if (m_scenarioUIElementsProvider != null)
            {
                // Only runs when the scenario model provider exposes a UI elements provider;
                // otherwise the expert-mode throughput unit keeps whatever value the page model
                // already holds.
                if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Percent)
                {
                    // The scenario's rate unit is mapped onto the expert-mode throughput unit so
                    // the bandwidth edit fields open in the same unit the scenario uses.
                    m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
                }
                else if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.fps)
                {
                    m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitFps;
                }
                else
                {
                    // Any rate unit other than percent or fps falls back to bits per second, so a
                    // unit added to the scenario later still yields a valid throughput unit.
                    m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitBps;
                }
            }


            // Set up Virtual keyboard
            SetVirtualKeyboard();

            // Call update of page model enumerator properties explicitly
            // since the first delete notification from the model will not enumerate all properties
            callUpdateOfPageModel();

        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The models are released under the same selection flags that guarded their Request in
            // RequestPageModels; the port and overview models always.
            if (disposing && m_portPageModel != null)
            {
                if (m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value)
                {
                    m_rfc2544ThroughputPageModel.Release();
                    m_expertModeRfc2544ThroughputPageModel.Release();
                }
                m_portPageModel.Release();
                m_rfc2544OverviewPageModel.Release();
                if (m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value)
                {
                    m_rfc2544BackToBackPageModel.Release();
                    m_expertModeRfc2544BackToBackPageModel.Release();
                }
                if (m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value)
                {
                    m_rfc2544FrameLossPageModel.Release();
                    m_expertModeRfc2544FrameLossPageModel.Release();
                }
                if (m_rfc2544OverviewPageModel.LatencyStatusTyped.Value)
                {
                    m_rfc2544LatencyPageModel.Release();
                    m_expertModeRfc2544LatencyPageModel.Release();
                }
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }

        //RFCUTUI_PLACE_NEW_METHODS_HERE
    }
}
