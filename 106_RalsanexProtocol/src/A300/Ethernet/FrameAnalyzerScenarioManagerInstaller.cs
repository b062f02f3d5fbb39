/*
 * Sets up the frame analyzer scenario manager. The support provider descriptor pairs the manager
 * installer with an FTB1 UI installer. It also links the manager to
 * FrameAnalyzerScenarioSupportProvider as its only scenario type. The installers register, in
 * Windsor, the compatibility layout organizer, the presentation model publisher and the mounting
 * processor. They also register a prebuilt selection unit info parameters object under a child
 * organization ID named FrameAnalyzer.
 */
using System;
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class FrameAnalyzerScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        #region CompatibilityAppScenarioManagerUIInstaller Overrides

        /// <summary>
        /// Registers the shared compatibility manager layout organizer, not the
        /// FrameAnalyzerScenarioManagerLayoutOrganizer defined below.
        /// </summary>
        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }

        #endregion
    }

    [CoverageExcludeAttribute]
    internal sealed class FrameAnalyzerScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        #region CompatibilityAppScenarioManagerInstaller Overrides

        /// <summary>
        /// Builds a child ID from the given organization ID and the FrameAnalyzer name, giving this
        /// scenario its own default organization.
        /// </summary>
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            return new OrganizationID(organizationID, "FrameAnalyzer");
        }

        /// <summary>
        /// Registers the manager's mounting processor that DbFrameAnalyzerScenarioMountingProcessor
        /// takes in its constructor.
        /// </summary>
        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // DB mounting processor
            workContext.Container().Register(Component.
                                                  For<IDbCompatibilityAppScenarioManagerMountingProcessor>().
                                                  ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>()
                                              );
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // The parameters carry the organization ID, the traffic generation global message, the
            // scenario manager unit type, the 48x48 traffic generation icon, an application key
            // and the value 3, all fixed at install time.
            DbScenarioManagerSelectionUnitInfoCtrlParams selUnitInfoCtrlParams = new DbScenarioManagerSelectionUnitInfoCtrlParams(id,
                LanguageStream.Stream_TrafficGenGlobalMessage , 
                UnitType.ScenarioManager,
                Resources.TrafficGeneration48x48, "EthernetTestApplication", 3);

            // Instance registration makes the container hand out this one prebuilt object instead
            // of constructing one.
            workContext.Container().Register(Component.
                    For<Ralsanex.Protocol.Application.Core.IDbScenarioManagerSelectionUnitInfoCtrlParams>().
                    Instance(selUnitInfoCtrlParams)
                );
        }

        #endregion
    }

    /// <summary>
    /// Adds nothing to its base; it only passes the organization ID and service provider through.
    /// </summary>
    internal sealed class FrameAnalyzerScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        #region Constructor

        public FrameAnalyzerScenarioManagerLayoutOrganizer(Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
            : base(organizationID,
                   serviceProvider)
        {
        }

        #endregion
    }

    /// <summary>
    /// Ties the frame analyzer scenario manager to its installers, its scenario support provider
    /// type and its FTB1 UI presentation provider.
    /// </summary>
    internal sealed class FrameAnalyzerScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        #region Private Member Variables

        private readonly IClientInstaller m_installer = new FrameAnalyzerScenarioManagerInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new FrameAnalyzerScenarioManagerFtb1UIInstaller();

        #endregion

        #region Private Properties

        protected override String Name { get { return "FrameAnalyzerScenarioManager"; } }
        protected override IClientInstaller Installer { get { return m_installer; } }

        /// <summary>
        /// FrameAnalyzerScenarioSupportProvider is the only scenario type listed. The list is
        /// rebuilt on every read.
        /// </summary>
        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                return new List<Type>
                {
                    typeof(FrameAnalyzerScenarioSupportProvider),
                };
            }
        }

        /// <summary>
        /// The FTB1 UI descriptor reuses the single installer held in m_ftb1UIInstaller, though the
        /// list around it is new on each read.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get 
            { 
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Ralsanex.Protocol.Application.Framework.IFtb1UIUnitPresentationSupportProvider>("FrameAnalyzerScenarioManagerFtb1UI", m_ftb1UIInstaller)
                }; 
            }
        }

        #endregion
    }
}
