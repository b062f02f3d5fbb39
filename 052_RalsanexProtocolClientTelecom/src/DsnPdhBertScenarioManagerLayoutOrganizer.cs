/*
 * Supplies the DsnPdh BERT pieces that the telecom layout organizer base asks for through its
 * overridable methods. These are the left and right modify structure pages, the size of the modify
 * structure form, the topology change confirmation form builder, and the application's icon and
 * name. Both modify structure pages are built from the same page, presenter, model provider and
 * view types. They differ only in the view ID passed in and in which child model provider is taken
 * from DsnPdhBertScenarioManagerFtb1UIInstaller. The class holds no state of its own, and every
 * constructor argument goes straight to the base.
 */
using System.Drawing;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertScenarioManagerLayoutOrganizer : TelecomScenarioManagerLayoutOrganizer
    {
        #region Methods

        #region Public Methods

        public DsnPdhBertScenarioManagerLayoutOrganizer(OrganizationID scenarioManagerId,
                                                 IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
                                                 IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
                                                 IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor,
                                                 IAdaptiveContentLayoutController<ITopologyAdaptiveContent> topologySlaveAdaptiveContent,
                                                 IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> topologyMasterAdaptiveContent,
                                                 ITopologyLayoutOrganizer topologyLayoutOrganizer) :
            base(scenarioManagerId,
                 serviceProvider,
                 applicationShellSetupTabWorkspaceViewIDAccessor,
                 applicationDefaultScenarioManagerViewIdAccessor,
                 topologySlaveAdaptiveContent,
                 topologyMasterAdaptiveContent,
                 topologyLayoutOrganizer)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The right-side page pairs the view ID given as rxModifyStructurePageViewId with the
        /// installer's right-side child model provider; keeping each side's view ID and child model
        /// provider together is what separates the two otherwise identical pages.
        /// </summary>
        protected override IApplicationPageBuilder CreateRightSideModifyStructurePage(ViewID rxModifyStructurePageViewId)
        {
            return ViewBuilderFactory.CreateApplicationPageBuilder<SingleMappingModifyStructurePage,
                                                                   DsnPdhModifyStructurePresenter,
                                                                   IDsnPdhModifyStructureModelProvider,
                                                                   IModifyStructureView>(rxModifyStructurePageViewId,
                                                                                         DsnPdhBertScenarioManagerFtb1UIInstaller.DsnPdhBertScenarioManagerRightSideChildModelProvider);
        }

        /// <summary>
        /// Mirror of the right-side page: the same four types, with the left-side child model
        /// provider.
        /// </summary>
        protected override IApplicationPageBuilder CreateLeftSideModifyStructurePage(ViewID txModifyStructurePageViewId)
        {
            return ViewBuilderFactory.CreateApplicationPageBuilder<SingleMappingModifyStructurePage,
                                                                   DsnPdhModifyStructurePresenter,
                                                                   IDsnPdhModifyStructureModelProvider,
                                                                   IModifyStructureView>(txModifyStructurePageViewId,
                                                                                         DsnPdhBertScenarioManagerFtb1UIInstaller.DsnPdhBertScenarioManagerLeftSideChildModelProvider);
        }

        /// <summary>
        /// Fixed width 565 and height 250, returned as a new Size on each call.
        /// </summary>
        protected override Size GetModifyStructureFormSize()
        {
            return new Size(565, 250);
        }

        /// <summary>
        /// Unlike the page builders, this takes no view ID or model provider argument; only the
        /// form, presenter, model provider interface and view types are given.
        /// </summary>
        protected override IApplicationFormBuilder<TopologyChangeConfirmationForm> CreateTopologyChangeConfirmationFormBuilder()
        {
            return ViewBuilderFactory
                .CreateApplicationFormBuilder<TopologyChangeConfirmationForm,
                                              DsnPdhTopologyChangeConfirmationPresenter,
                                              IDsnPdhTopologyChangeConfirmationModelProvider,
                                              ITopologyChangeConfirmationView>();
        }

        protected override Image GetApplicationIcon()
        {
            return Resources.DsnPdh16x16Icon;
        }

        /// <summary>
        /// The name comes from LanguageResources.Bert while the icon comes from Resources, so the
        /// name follows the localized resource set.
        /// </summary>
        protected override string GetApplicationName()
        {
            return LanguageResources.Bert;
        }

        #endregion

        #endregion
    }
}
