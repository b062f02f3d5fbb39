/*
 * Supplies the BERT-specific parts of the telecom scenario manager layout: the left and right
 * modify-structure page builders, the topology change confirmation form builder, the
 * modify-structure form size, and the application icon and name. The two page builders differ only
 * in their view ID and in the component name they pass. That name selects the left or right named
 * model provider registered by the FTB1 UI installer. All constructor arguments go straight to the
 * base organizer, and this class keeps no state of its own.
 */
using System;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;
using System.Drawing;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhDsnPdhBertScenarioManagerLayoutOrganizer : TelecomScenarioManagerLayoutOrganizer
    {
        #region Constructors

        /// <summary>
        /// The topology controllers arrive as slave for topology content and master for
        /// candidate-model availability content; the FTB1 UI installer registers adaptive content
        /// types of both kinds.
        /// </summary>
        public SonetSdhDsnPdhBertScenarioManagerLayoutOrganizer(OrganizationID scenarioManagerId,
             IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
             IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
             IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor,
             IAdaptiveContentLayoutController<ITopologyAdaptiveContent> topologySlaveAdaptiveContent,
             IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> topologyMasterAdaptiveContent,
             ITopologyLayoutOrganizer topologyLayoutOrganizer)
            : base(scenarioManagerId,
                   serviceProvider,
                   applicationShellSetupTabWorkspaceViewIDAccessor,
                   applicationDefaultScenarioManagerViewIdAccessor,
                   topologySlaveAdaptiveContent,
                   topologyMasterAdaptiveContent,
                   topologyLayoutOrganizer)
        {
        }

        #endregion
        #region Event handlers

        /// <summary>
        /// Gets the rx view ID. The page, presenter, provider interface and view types match the
        /// left side, so the component name is the only thing that ties this page to the right-side
        /// provider instance.
        /// </summary>
        protected override IApplicationPageBuilder CreateRightSideModifyStructurePage(ViewID rxModifyStructurePageViewId)
        {
            return
                ViewBuilderFactory.CreateApplicationPageBuilder
                    <DualMappingModifyStructurePage,
                    SonetSdhDsnPdhModifyStructurePresenter,
                    ISonetSdhDsnPdhModifyStructureModelProvider,
                    IModifyStructureView>
                    (rxModifyStructurePageViewId, SonetSdhDsnPdhBertScenarioManagerFtb1UIInstaller.SonetSdhDsnPdhBertScenarioManagerRightSideChildModelProvider);

        }

        /// <summary>
        /// Pairs the tx view ID with the left-side provider name, the same name the publisher's
        /// left structure-candidate dependency is bound to.
        /// </summary>
        protected override IApplicationPageBuilder CreateLeftSideModifyStructurePage(ViewID txModifyStructurePageViewId)
        {
            return
                ViewBuilderFactory.CreateApplicationPageBuilder
                    <DualMappingModifyStructurePage,
                    SonetSdhDsnPdhModifyStructurePresenter,
                    ISonetSdhDsnPdhModifyStructureModelProvider,
                    IModifyStructureView>
                    (txModifyStructurePageViewId, SonetSdhDsnPdhBertScenarioManagerFtb1UIInstaller.SonetSdhDsnPdhBertScenarioManagerLeftSideChildModelProvider);
            
        }

        /// <summary>
        /// Fixed form size, 565 wide by 290 high; it does not depend on which layers are enabled.
        /// </summary>
        protected override Size GetModifyStructureFormSize()
        {
            return new Size(565, 290);
        }

        /// <summary>
        /// Unlike the page builders, this builder is given no component name, so its confirmation
        /// model provider is not tied to a named registration.
        /// </summary>
        protected override IApplicationFormBuilder<TopologyChangeConfirmationForm> CreateTopologyChangeConfirmationFormBuilder()
        {
            return ViewBuilderFactory.CreateApplicationFormBuilder
                <TopologyChangeConfirmationForm,
                SonetSdhDsnPdhTopologyChangeConfirmationPresenter,
                ISonetSdhDsnPdhTopologyChangeConfirmationModelProvider,
                ITopologyChangeConfirmationView>();
        }

        /// <summary>
        /// Small 16x16 resource icon; the selection-info controller uses the 48x48 variant for the
        /// same application.
        /// </summary>
        protected override Image GetApplicationIcon()
        {
            return Resources.SonetSdhDsnPdh16x16Icon;
        }

        /// <summary>
        /// Returns the localized BERT name, not the capability-dependent test application name that
        /// the selection-info controller sets.
        /// </summary>
        protected override String GetApplicationName()
        {
            return LanguageResources.Bert;
        }

        #endregion
    }
}
