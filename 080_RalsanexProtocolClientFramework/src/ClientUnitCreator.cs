using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Helper class for the creation implementations of IClientUnitCreator.
    /// Hold helper methods.
    /// </summary>
    internal abstract class ClientUnitCreator<T> where T : IClientUnit
    {
        /// <summary>
        /// The work context that each created unit's own context is parented to; may be null, in
        /// which case the proxy factory is not shared.
        /// </summary>
        private IWorkContext ParentWorkContext { get; set; }

        private ISubUnitPresentationWorkContextFactory SubUnitPresentationWorkContextFactory { get; set; }

        private OrganizationID ParentOrganizationID { get; set; }


        /// <summary>
        /// Used for a top-level creator: it builds its own sub-unit presentation factory rooted at
        /// the parent context instead of receiving one, and leaves the parent organization ID
        /// unset.
        /// </summary>
        protected ClientUnitCreator(IWorkContext parentWorkContext)
        {
            ParentWorkContext = parentWorkContext;
            SubUnitPresentationWorkContextFactory = new SubUnitPresentationWorkContextFactory();
            SubUnitPresentationWorkContextFactory.SetupParent(parentWorkContext);
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentWorkContext">The parent of this workcontext.</param>
        /// <param name="parentOrgID">The organization ID of the parent directly owning this unit.</param>
        /// <param name="subUnitPresentationWorkContextFactory">
        /// Reference to the parent's UnitPresentation WorkContext Factory
        /// to be able to obtain UP that would exist outside this ClientUnit.
        /// </param>
        protected ClientUnitCreator(IWorkContext parentWorkContext, OrganizationID parentOrgID, ISubUnitPresentationWorkContextFactory subUnitPresentationWorkContextFactory)
        {
            ParentOrganizationID = parentOrgID;
            ParentWorkContext = parentWorkContext;
            SubUnitPresentationWorkContextFactory = subUnitPresentationWorkContextFactory;
        }


        /// <summary>
        /// Builds one unit in a fresh child work context. The order is fixed: installer setup,
        /// pre-install hook, install, presentations, features, post hook, then resolve T, so T can
        /// depend on everything registered before it.
        /// </summary>
        public T Create(ISupportedClientUnit supportedInformation)
        {
            var installer = supportedInformation.Installer;


            // Create a work context for this client unit and install the client unit.
            var localWorkContext = new WindsorWorkContext(new WindsorWorkContextFactory(), ParentWorkContext,
                                                 new TypedFactoryFacility());

            // setup the ProxyFactory of this workcontext
            if (ParentWorkContext != null)
            {
                // Sharing the parent's proxy factory keeps all units on the same generated proxy
                // types instead of each context building its own.
                localWorkContext.Container.Kernel.ProxyFactory = ParentWorkContext.Container().Kernel.ProxyFactory;
            }

            (installer as IContextualInstaller).SetWorkContext(localWorkContext);
            // The unit's ID nests under the parent's, e.g. a parent ID P and unit name "Orders"
            // give (P, "Orders"); features nest one level further.
            var organizationID = new OrganizationID(ParentOrganizationID, supportedInformation.Name);
            installer.SetOrganizationId(organizationID);

            // Runs before anything is installed, so an override still sees an empty local
            // container.
            OnPreUnitInstallation(supportedInformation);

            WorkContextExtensions.Container(localWorkContext).Install(installer);

            // Must follow the unit installation: the publishers and creators resolved there are
            // registered by the unit's installer.
            CreateUnitPresentations(localWorkContext, organizationID, supportedInformation);

            // Install the features, if the unit supports any.
            if (supportedInformation.SupportedFeatures != null)
            {
                // Features share the unit's work context, so their registrations land in the same
                // container as the unit's.
                foreach (var feature in supportedInformation.SupportedFeatures)
                {
                    feature.SetOrganizationId(new OrganizationID(organizationID, feature.FeatureName));
                    (feature as IContextualInstaller).SetWorkContext(localWorkContext);
                    WorkContextExtensions.Container(localWorkContext).Install(feature);
                }
            }

            // Allow subclasses to perform common operation before the unit is returned.
            OnCreateSubUnit(localWorkContext, organizationID, supportedInformation);

            // Finally create the client unit and return it.
            return WorkContextExtensions.Container(localWorkContext).Resolve<T>();
        }


        /// <summary>
        /// Chains the unit's own sub-presentation factory to this creator's factory before creating
        /// each supported presentation; SupportedUnitPresentation is enumerated without a null
        /// check.
        /// </summary>
        private void CreateUnitPresentations(IWorkContext clientUnitWorkContext, OrganizationID clientUnitOrganizationID, ISupportedClientUnit supportedInformation)
        {
            var updb = clientUnitWorkContext.Container().Resolve<IUnitPresentationDatabasePublisher>();
            var ctxUpPub = clientUnitWorkContext.Container().Resolve<IContextualUnitPresentationPublisher>();
            var spwcf = clientUnitWorkContext.Container().Resolve<ISubUnitPresentationWorkContextFactory>();
            spwcf.SetupParent(SubUnitPresentationWorkContextFactory);
            foreach (var supportedUnitPresentation in supportedInformation.SupportedUnitPresentation)
            {
                var unitPresentationWorkContext = CreateUnitPresentationWorkContext(ctxUpPub, supportedUnitPresentation);
                CreateUnitPresentation(updb, clientUnitWorkContext, unitPresentationWorkContext, clientUnitOrganizationID, supportedUnitPresentation);
            }
            // Only the database publisher is released here; the other two resolved services are
            // left to the container.
            clientUnitWorkContext.Container().Release(updb);
        }


        private void CreateUnitPresentation(IUnitPresentationDatabasePublisher unitPresentationDatabasePublisher,
                                            IWorkContext clientUnitWorkContext,
            // work context where this UP would reside
                                            IWorkContext unitPresentationWorkContext,
            // work context in which the other objects are associated
                                            OrganizationID clientUnitOrganizationID,
                                            ISupportedUnitPresentation supportedUnitPresentation)
        {
            // Resolved and released once per presentation.
            var upCreator = clientUnitWorkContext.Container().Resolve<IUnitPresentationCreator>();
            OnPreUnitPresentationInstallation(supportedUnitPresentation);
            var unitPresentation = upCreator.CreateUnitPresentation(unitPresentationWorkContext, clientUnitOrganizationID, supportedUnitPresentation);
            // Presentations are keyed by their own organization ID, so two with the same ID
            // collide in the database.
            unitPresentationDatabasePublisher.Add(unitPresentation.OrganizationID, unitPresentation);
            clientUnitWorkContext.Container().Release(upCreator);
        }


        private IWorkContext CreateUnitPresentationWorkContext(IContextualUnitPresentationPublisher contextualUnitPresentationPublisher,
            // responsible of building & publishing the work context for this UP.
                                                      ISupportedUnitPresentation supportedUnitPresentation)
        {
            // The presentation's context comes from this creator's factory, not the unit's local
            // one, and is published before the presentation is created in it.
            var unitPresentationWorkContext = SubUnitPresentationWorkContextFactory.CreateWorkContext(supportedUnitPresentation);
            contextualUnitPresentationPublisher.AddUnitPresentationWorkContext(supportedUnitPresentation,
                                                                                 unitPresentationWorkContext);
            return unitPresentationWorkContext;
        }

        #region Hooks
        /// <summary>
        /// Call after the unit presentations were installed in the
        /// sub-unit work context and before the sub-unit is returned.
        /// Does nothing by default. Override it to add extra steps
        /// to subclasses' Create implementation.
        /// </summary>
        /// <param name="workContext">The workcontext in which the unit
        /// was installed.</param>
        /// <param name="orgID">The organization ID assigned to this unit.</param>
        /// <param name="supportedClientUnit">This unit's supported informations.</param>
        protected virtual void OnCreateSubUnit(IWorkContext workContext, OrganizationID orgID, ISupportedClientUnit supportedClientUnit)
        {
        }

        /// <summary>
        /// Called before the unit is installed.
        /// Does nothing by default. Override it to add extra steps
        /// to subclasses' Create implementation.
        /// </summary>
        /// <param name="supportedClientUnit">This unit's supported informations.</param>
        protected virtual void OnPreUnitInstallation(ISupportedClientUnit supportedClientUnit)
        {
        }

        /// <summary>
        /// Called before the unit presentation is installed.
        /// Does nothing by default. Override it to add extra steps
        /// to the Create implementation.
        /// </summary>
        /// <param name="supportedUnitPresentation">The supported informations of this UP.</param>
        protected virtual void OnPreUnitPresentationInstallation(ISupportedUnitPresentation supportedUnitPresentation)
        {
        }
        #endregion
    }
}
