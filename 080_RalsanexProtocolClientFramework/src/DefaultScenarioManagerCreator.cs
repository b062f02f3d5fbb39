/*
 * Builds a default scenario manager on demand, each time in a new Windsor work context created
 * from the shell's. Every Create call gives that context the shell kernel's proxy factory and an
 * organization ID derived from the shell ID. It configures the installer with both and installs
 * it, builds the supported unit presentation in a separate sub-context, and finally resolves the
 * scenario manager with that presentation. The five constructor arguments are stored once and
 * shared by all calls.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class DefaultScenarioManagerCreator : IDefaultScenarioManagerCreator
    {
        #region --Data--

        private IDefaultScenarioManagerInstaller Installer { get; set; }
        private ISupportedUnitPresentation SupportedDefaultScenarioManagerPresentation { get; set; }
        private IWorkContext ParentWorkContext { get; set; }
        private OrganizationID ParentOrganizationID { get; set; }
        private ISubUnitPresentationWorkContextFactory SubUnitPresentationsWorkContextFactory { get; set; }

        #endregion

        #region --Constructors--

        public DefaultScenarioManagerCreator(
            IDefaultScenarioManagerInstaller installer,
            IWorkContext shellWorkContext,
            OrganizationID shellID,
            ISupportedUnitPresentation supportedDefaultScenarioManagerPresentation,
            ISubUnitPresentationWorkContextFactory subUnitPresentationsWorkContextFactory)
        {
            Installer = installer;
            ParentWorkContext = shellWorkContext;
            ParentOrganizationID = shellID;
            SupportedDefaultScenarioManagerPresentation = supportedDefaultScenarioManagerPresentation;
            SubUnitPresentationsWorkContextFactory = subUnitPresentationsWorkContextFactory;
        }

        #endregion

        #region --IDefaultScenarioManagerCreator implementation--

        /// <summary>
        /// No state is kept between calls apart from the constructor values, so two calls yield two
        /// managers with separate containers under the same organization ID path.
        /// </summary>
        public IDefaultScenarioManager Create()
        {
            WindsorWorkContext defaultScenarioManagerWorkContext = new WindsorWorkContext(
                new WindsorWorkContextFactory(),
                ParentWorkContext,
                new TypedFactoryFacility());

            // Sharing the parent's proxy factory keeps proxy generation consistent between the
            // shell container and this one.
            defaultScenarioManagerWorkContext.Container.Kernel.ProxyFactory = ParentWorkContext.Container().Kernel.ProxyFactory;

            // The child ID is built from the shell ID plus the fixed name
            // "DefaultScenarioManager", so each call produces an equal-named ID under the same
            // parent.
            OrganizationID defaultScenarioManagerOrganizationID = new OrganizationID(ParentOrganizationID, "DefaultScenarioManager");

            // Both setters must run before Install below; the installer is handed to the container
            // only after it knows its ID and context.
            Installer.SetOrganizationId(defaultScenarioManagerOrganizationID);
            Installer.SetWorkContext(defaultScenarioManagerWorkContext);

            defaultScenarioManagerWorkContext.Container.Install(Installer);

            // Must follow Install: the presentation creator is resolved from the freshly installed
            // container.
            IUnitPresentation defaultScenarioManagerPresentation = CreateUnitPresentation(
                defaultScenarioManagerWorkContext,
                defaultScenarioManagerOrganizationID);

            // The presentation is passed as the constructor argument of type IUnitPresentation.
            return WorkContextExtensions.Container(defaultScenarioManagerWorkContext).Resolve<IDefaultScenarioManager>(
                new Arguments().AddTyped<IUnitPresentation>(defaultScenarioManagerPresentation));
        }

        #endregion

        #region --Methods--

        private IUnitPresentation CreateUnitPresentation(
            IWorkContext defaultScenarioManagerWorkContext, 
            OrganizationID clientUnitOrganizationID)
        {
            // The sub-context factory supplies a work context dedicated to the supported
            // presentation, distinct from the manager's own context.
            IWorkContext supportedDefaultScenarioManagerPresentationWorkContext = SubUnitPresentationsWorkContextFactory.CreateWorkContext(
                SupportedDefaultScenarioManagerPresentation);

            IUnitPresentationCreator unitPresentationCreator = defaultScenarioManagerWorkContext.Container().Resolve<IUnitPresentationCreator>();

            IUnitPresentation supportedDefaultScenarioManagerPresentation = unitPresentationCreator.CreateUnitPresentation(
                supportedDefaultScenarioManagerPresentationWorkContext,
                clientUnitOrganizationID,
                SupportedDefaultScenarioManagerPresentation);

            // Releasing the creator lets the container end its tracking of it; the presentation it
            // produced is what the caller keeps.
            defaultScenarioManagerWorkContext.Container().Release(unitPresentationCreator);

            return supportedDefaultScenarioManagerPresentation;
        }

        #endregion
    }
}
