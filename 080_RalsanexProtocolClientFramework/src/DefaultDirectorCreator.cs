/*
 * Builds a default director on demand. Each Create call makes a new Windsor work context from the
 * shell's, gives it the shell kernel's proxy factory, and names it with an organization ID under
 * the shell's. It then lets the installer register into it, builds the supported unit
 * presentation, and resolves the director with that presentation as its constructor argument. The
 * installer, shell context, shell ID, supported presentation and sub-context factory are fixed at
 * construction and reused on every call.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    internal class DefaultDirectorCreator : IDefaultDirectorCreator
    {
        #region --Data--

        private IDefaultDirectorInstaller Installer { get; set; }
        private ISupportedUnitPresentation SupportedDefaultDirectorPresentation { get; set; }
        private IWorkContext ParentWorkContext { get; set; }
        private OrganizationID ParentOrganizationID { get; set; }
        private ISubUnitPresentationWorkContextFactory SubUnitPresentationsWorkContextFactory { get; set; }

        #endregion

        #region --Constructors--

        public DefaultDirectorCreator(
            IDefaultDirectorInstaller installer,
            IWorkContext shellWorkContext,
            OrganizationID shellID,
            ISupportedUnitPresentation supportedDefaultDirectorPresentation,
            ISubUnitPresentationWorkContextFactory subUnitPresentationsWorkContextFactory)
        {
            Installer = installer;
            ParentWorkContext = shellWorkContext;
            ParentOrganizationID = shellID;
            SupportedDefaultDirectorPresentation = supportedDefaultDirectorPresentation;
            SubUnitPresentationsWorkContextFactory = subUnitPresentationsWorkContextFactory;
        }

        #endregion

        #region --IDefaultDirectorCreator implementation--

        /// <summary>
        /// Each call creates a separate work context and organization ID, but the same installer
        /// instance is given the new ID and context every time.
        /// </summary>
        public IDefaultDirector Create()
        {
            WindsorWorkContext defaultDirectorWorkContext = new WindsorWorkContext(
                new WindsorWorkContextFactory(),
                ParentWorkContext,
                new TypedFactoryFacility());

            // Copies the shell kernel's proxy factory into the new container, so components
            // resolved here get proxies from the same factory as the shell's.
            WorkContextExtensions.Container(defaultDirectorWorkContext).Kernel.ProxyFactory = ParentWorkContext.Container().Kernel.ProxyFactory;

            OrganizationID defaultDirectorOrganizationID = new OrganizationID(ParentOrganizationID, "DefaultDirector");

            // The ID and work context are handed to the installer before Install, so both are set
            // when the container runs it.
            Installer.SetOrganizationId(defaultDirectorOrganizationID);
            Installer.SetWorkContext(defaultDirectorWorkContext);

            defaultDirectorWorkContext.Container.Install(Installer);

            // Comes after Install, so the presentation creator is resolved from the container once
            // the installer's registrations are in place.
            IUnitPresentation defaultDirectorPresentation = CreateUnitPresentation(
                defaultDirectorWorkContext,
                defaultDirectorOrganizationID);

            // The presentation is the constructor argument of type IUnitPresentation when
            // the director is resolved.
            return WorkContextExtensions.Container(defaultDirectorWorkContext).Resolve<IDefaultDirector>(
                new Arguments().AddTyped<IUnitPresentation>(defaultDirectorPresentation));
        }

        #endregion

        #region --Methods--

        private IUnitPresentation CreateUnitPresentation(
            IWorkContext defaultDirectorWorkContext,
            OrganizationID clientUnitOrganizationID)
        {
            // The presentation gets its own work context from the sub-context factory; the
            // director's context serves only to resolve the creator.
            IWorkContext supportedDefaultDirectorPresentationWorkContext = SubUnitPresentationsWorkContextFactory.CreateWorkContext(
                SupportedDefaultDirectorPresentation);

            IUnitPresentationCreator unitPresentationCreator = defaultDirectorWorkContext.Container().Resolve<IUnitPresentationCreator>();

            IUnitPresentation supportedDefaultDirectorPresentation = unitPresentationCreator.CreateUnitPresentation(
                supportedDefaultDirectorPresentationWorkContext,
                clientUnitOrganizationID,
                SupportedDefaultDirectorPresentation);

            // The creator is released right after use; only the presentation it built is kept and
            // returned.
            defaultDirectorWorkContext.Container().Release(unitPresentationCreator);

            return supportedDefaultDirectorPresentation;
        }

        #endregion
    }
}
