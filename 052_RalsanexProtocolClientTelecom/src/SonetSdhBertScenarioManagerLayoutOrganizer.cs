/*
 * Supplies the SONET/SDH BERT specifics to the telecom scenario manager layout. It builds the left
 * and right modify-structure pages, sets the modify-structure form size, builds the topology
 * change confirmation form, and provides the icon and display name. Both pages use the same page
 * type, the same presenter and the same provider interface. They differ only in the component name
 * passed to the builder, which comes from SonetSdhBertScenarioManagerFtb1UIInstaller. That name
 * decides which of the two registered candidate models the page's presenter receives, so each side
 * edits its own mapping.
 */
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertScenarioManagerLayoutOrganizer : TelecomScenarioManagerLayoutOrganizer
    {
        /// <summary>
        /// Every dependency is passed to TelecomScenarioManagerLayoutOrganizer unchanged and in the
        /// same order. This class only overrides the factory hooks below.
        /// </summary>
        public SonetSdhBertScenarioManagerLayoutOrganizer(
            OrganizationID scenarioManagerId,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor,
            IAdaptiveContentLayoutController<ITopologyAdaptiveContent> topologySlaveAdaptiveContent,
            IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> topologyMasterAdaptiveContent,
            ITopologyLayoutOrganizer topologyLayoutOrganizer) :
            base(
            scenarioManagerId,
            serviceProvider,
            applicationShellSetupTabWorkspaceViewIDAccessor,
            applicationDefaultScenarioManagerViewIdAccessor,
            topologySlaveAdaptiveContent,
            topologyMasterAdaptiveContent,
            topologyLayoutOrganizer)
        {
        }

        protected override IApplicationPageBuilder
            CreateRightSideModifyStructurePage(ViewID rightSideModifyStructurePageViewId)
        {
            // The type arguments give the page class, the presenter, the provider interface the
            // presenter's constructor takes, and the view interface. The right-side component name
            // makes the presenter receive the right-side candidate model. Passing the left name
            // here would make both pages edit the same model.
            return ViewBuilderFactory.CreateApplicationPageBuilder<SingleMappingModifyStructurePage,
                                                                         SonetSdhModifyStructurePresenter,
                                                                         ISingleMappingStructureCandidateModelProvider
                                                                         <Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>,
                                                                         IModifyStructureView>(
                                                                             rightSideModifyStructurePageViewId,
                                                                             SonetSdhBertScenarioManagerFtb1UIInstaller
                                                                                 .
                                                                                 SonetSdhBertScenarioManagerRightSideChildModelProvider
                );
        }

        protected override IApplicationPageBuilder
            CreateLeftSideModifyStructurePage(ViewID leftSideModifyStructurePageViewId)
        {
            // Mirror of the right-side builder. Only the view ID and the left-side component name
            // differ, and that name binds the page to the left-side candidate model.
            return ViewBuilderFactory.CreateApplicationPageBuilder<SingleMappingModifyStructurePage,
                                                                         SonetSdhModifyStructurePresenter,
                                                                         ISingleMappingStructureCandidateModelProvider
                                                                         <Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>,
                                                                         IModifyStructureView>(
                                                                             leftSideModifyStructurePageViewId,
                                                                             SonetSdhBertScenarioManagerFtb1UIInstaller
                                                                                 .
                                                                                 SonetSdhBertScenarioManagerLeftSideChildModelProvider
                                                                             );
        }

        protected override Size GetModifyStructureFormSize()
        {
            // A fixed width of 565 and height of 250 for the modify-structure form, as
            // System.Drawing.Size takes width first.
            return new Size(565, 250);
        }

        protected override IApplicationFormBuilder<TopologyChangeConfirmationForm>
            CreateTopologyChangeConfirmationFormBuilder()
        {
            // Unlike the page builders, this builder receives no component name. The presenter
            // gets its ISingleContentStructureModelProvider without a named selection.
            return ViewBuilderFactory.CreateApplicationFormBuilder<TopologyChangeConfirmationForm,
                                                                         SonetSdhTopologyChangeConfirmationPresenter,
                                                                         ISingleContentStructureModelProvider,
                                                                         ITopologyChangeConfirmationView>();
        }

        protected override Image GetApplicationIcon()
        {
            // The 16x16 SONET/SDH icon resource; the selection tile in
            // SonetSdhBertScenarioManagerSelectionInfoController uses a separate 48x48 icon.
            return Telecom.Properties.Resources.SonetSdh16x16Icon;
        }

        protected override string GetApplicationName()
        {
            // The display name comes from the localized Bert resource string, not from a literal.
            return Telecom.Properties.LanguageResources.Bert;
        }
    }
}
