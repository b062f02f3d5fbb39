namespace Ralsanex.Protocol.Application.Core
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    ///     Specializes an application model container for use with a scenario manager model
    /// </summary>
    public class ApplicationCoreScenarioManagerModelContainer : ApplicationCoreModelContainer, IApplicationCoreScenarioManagerModelContainer, IApplicationCoreScenarioManagerModelBrowser
    {
        #region Private Member(s)

        /// <summary>
        ///     Constant for DbSelectionUnitInfo
        /// </summary>
        private const string m_dbSelectionUnitInfoName = "ScenarioManagerDbSelectionUnitInfo";

        /// <summary>
        ///     Constant for DbUnitSelectionModel
        /// </summary>
        private const string m_dbUnitSelectionModelName = "ScenarioManagerDbUnitSelectionModel";

        /// <summary>
        ///     The db selection unit info controller.
        /// </summary>
        private IDbSelectionUnitInfoProcessor m_dbSelectionUnitInfoCtrl;

        /// <summary>
        ///     The db unit selection model controller.
        /// </summary>
        private IDbUnitSelectionModelProcessor m_dbUnitSelectionModelCtrl;

        /// <summary>
        ///     The db default scenario mounting processor.
        /// </summary>
        private IDbDefaultScenarioMountingProcessor m_dbDefaultScenarioMountingProcessor;

        #endregion

        /// <summary>
        ///     Prevents a default instance of the <see cref="ApplicationCoreScenarioManagerModelContainer" /> class from being
        ///     created.
        /// </summary>
        protected ApplicationCoreScenarioManagerModelContainer( )
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ApplicationCoreScenarioManagerModelContainer" /> class.
        /// </summary>
        /// <param name="organizationID">The organization id to use.</param>
        /// <param name="factory">The DB object processor factory to use.</param>
        public ApplicationCoreScenarioManagerModelContainer( OrganizationID organizationID, IDbObjectProcessorFactory factory )
            : base( organizationID, factory )
        {
        }

        /// <summary>
        ///     Gets the db selection unit info controller.
        /// </summary>
        /// <value>The db selection unit info controller.</value>
        protected IDbSelectionUnitInfoProcessor DbSelectionUnitInfoProcessor
        {
            // This returns null before initialize and after uninitialize.
            get
            {
                return this.m_dbSelectionUnitInfoCtrl;
            }
        }

        /// <summary>
        ///     Will be called every time OnPreInitialize is requested.
        /// </summary>
        protected sealed override void OnModelContainerPreInitialize( )
        {
            // The base hook is sealed here and forwards to the next level of virtual hooks.
            this.OnAppCoreModelContainerPreInitialize( );
        }

        /// <summary>
        ///     Will be called every time OnInitialize is requested. At this point, default states are up and
        ///     FactoryCreation has been requested. Implement here any Controllers creation methods expected to
        ///     be at this stage where their states are Default.
        /// </summary>
        protected sealed override void OnModelContainerInitialize( )
        {
            // This goes through a virtual factory method so that subclasses can replace how the
            // selection unit info controller is built, as long as they use the given name.
            this.m_dbSelectionUnitInfoCtrl = this.CreateSelectionUnitInfoCtrl( m_dbSelectionUnitInfoName );

            // The controller is created with DbObjectPersistencyDescription.None and is not
            // shared. It is reachable only through this field and by its ID name.
            this.m_dbUnitSelectionModelCtrl = this.CreateDbObjectController<IDbUnitSelectionModelProcessor, IDbUnitSelectionModel, DbUnitSelectionModel>( m_dbUnitSelectionModelName, DbObjectPersistencyDescription.None );

            // This processor is unnamed, so it cannot be looked up with GetSharedObjectProcessor.
            this.m_dbDefaultScenarioMountingProcessor = ( this.CreateDbProcessor<IDbDefaultScenarioMountingProcessor>( ) );

            // The subclass hook runs after the built-in controllers exist, so it can use them.
            // Creation is still enabled for Initialization at this point.
            this.OnAppCoreModelContainerInitialize( );
        }

        /// <summary>
        ///     Will be called every time OnUninitialize is requested. At this point, all controllers that are
        ///     registered as Default has been destroyed. You can now safely discard anything.
        /// </summary>
        protected sealed override void OnModelContainerUninitialize( )
        {
            // The subclass hook runs while the fields are still set. The base destroys the
            // initialization processors only after this method returns.
            this.OnAppCoreModelContainerUninitialize( );

            // The fields are nulled so that no reference to destroyed controllers remains. The
            // properties return null from this point on.
            this.m_dbSelectionUnitInfoCtrl = null;
            this.m_dbUnitSelectionModelCtrl = null;
            this.m_dbDefaultScenarioMountingProcessor = null;
        }

        /// <summary>
        ///     Will be called every time OnActivate is requested. At this point, all Shared Processors
        ///     created during Initialization state are activated.
        /// </summary>
        protected sealed override void OnModelContainerActivate( )
        {
            // This forwards only; the built-in controllers belong to initialization and are not
            // recreated here.
            this.OnAppCoreModelContainerActivate( );
        }

        /// <summary>
        ///     Will be called every time OnDeactivate is requested. At this point, Shared Processors
        ///     created during Initialization are still active. Prepare Controllers here for activation,
        ///     like disconnecting them of events, that kind of stuff.
        /// </summary>
        protected sealed override void OnModelContainerDeactivate( )
        {
            // This forwards only, before the base destroys the activation processors.
            this.OnAppCoreModelContainerDeactivate( );
        }

        /// <summary>
        ///     Will be called every time OnPostDeactivate is requested. At this point, temporary controllers and
        ///     Shared Processors created during Activate state are destroyed and number 2 state are Default.
        /// </summary>
        protected sealed override void OnModelContainerPostDeactivate( )
        {
            // This forwards only, after the activation objects have been released.
            this.OnAppCoreModelContainerPostDeactivate( );
        }

        /// <summary>
        ///     Will be called every time OnPostUninitialize is requested. At this point, states number 1 are Default and
        ///     all "Always Shared" Controllers and Processors are destroyed. Prepare here whatever is necessary to create
        ///     controllers again.
        /// </summary>
        protected sealed override void OnModelContainerPostUninitialize( )
        {
            // This forwards only, after the initialization maps have been cleared.
            this.OnAppCoreModelContainerPostUninitialize( );
        }

        /// <summary>
        ///     Will be called every time OnPreActivate is requested. At this point, temporary controllers are registered
        ///     as Default. You can prepare things for Shared Processors creation or whatever that need to run
        ///     before activation.
        /// </summary>
        protected sealed override void OnModelContainerPreActivate( )
        {
            // This forwards only; the factory is not enabled yet at this stage.
            this.OnAppCoreModelContainerPreActivate( );
        }

        /// <summary>
        ///     Creates the db selection unit info controller.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <returns>The db selection unit info controller.</returns>
        protected virtual IDbSelectionUnitInfoProcessor CreateSelectionUnitInfoCtrl( string objectName )
        {
            // This is valid only while Initialization creation is enabled. An override must
            // register objectName, otherwise DbSelectionUnitInfoID lookups throw.
            IDbSelectionUnitInfoProcessor dbSelectionUnitInfoCtrl = this.CreateDbObjectController<IDbSelectionUnitInfoProcessor, IDbSelectionUnitInfo, DbSelectionUnitInfo>( objectName, DbObjectPersistencyDescription.None );
            return dbSelectionUnitInfoCtrl;
        }

        /// <summary>
        ///     Will be called every time OnPreInitialize is requested.
        /// </summary>
        protected virtual void OnAppCoreModelContainerPreInitialize( )
        {
        }

        /// <summary>
        ///     Will be called every time OnInitialize is requested. At this point, default states are up and
        ///     temporary shared object creation has been requested. Implement here any Controllers creation methods expected to
        ///     be at this stage where their states are Default.
        /// </summary>
        protected virtual void OnAppCoreModelContainerInitialize( )
        {
        }

        /// <summary>
        ///     Will be called every time OnActivate is requested. At this point, all Shared Processors
        ///     created during Initialization state are activated.
        /// </summary>
        protected virtual void OnAppCoreModelContainerActivate( )
        {
        }

        /// <summary>
        ///     Will be called every time OnDeactivate is requested. At this point, Shared Processors
        ///     created during Initialization are still active. Prepare Controllers here for activation,
        ///     like disconnecting them of events, that kind of stuff.
        /// </summary>
        protected virtual void OnAppCoreModelContainerDeactivate( )
        {
        }

        /// <summary>
        ///     Will be called every time OnPostDeactivate is requested. At this point, temporary controllers and
        ///     Shared Processors created during Activate state are destroyed and number 2 state are Default.
        /// </summary>
        protected virtual void OnAppCoreModelContainerPostDeactivate( )
        {
        }

        /// <summary>
        ///     Will be called every time OnPostUninitialize is requested. At this point, states number 1 are Default and
        ///     all "Always Shared" Controllers and Processors are destroyed. Prepare here whatever is necessary to create
        ///     controllers again.
        /// </summary>
        protected virtual void OnAppCoreModelContainerPostUninitialize( )
        {
        }

        /// <summary>
        ///     Will be called every time OnPreActivate is requested. At this point, temporary controllers are registered
        ///     as Default. You can prepare things for Shared Processors creation or whatever that need to run
        ///     before activation.
        /// </summary>
        protected virtual void OnAppCoreModelContainerPreActivate( )
        {
        }

        /// <summary>
        ///     Will be called every time OnUninitialize is requested. At this point, all controllers that are
        ///     registered as Default has been destroyed. You can now safely discard anything.
        /// </summary>
        protected virtual void OnAppCoreModelContainerUninitialize( )
        {
        }

        #region IApplicationScenarioManagerModelContainer Members

        /// <summary>
        ///     Gets the db selection unit info model ID
        /// </summary>
        IDbObjectID IUnitSelectionModelBrowser.DbSelectionUnitInfoID
        {
            // GetObjectID throws if the container is not initialized, because the name is cleared
            // on uninitialize.
            get
            {
                return this.GetObjectID( m_dbSelectionUnitInfoName );
            }
        }

        /// <summary>
        ///     Gets the db selection unit info controller.
        /// </summary>
        IDbSelectionUnitInfoProcessor IUnitSelectionModelBrowser.DbSelectionUnitInfoProcessor
        {
            get
            {
                // This returns the same field as the protected property, which is null outside the
                // initialized state.
                return this.m_dbSelectionUnitInfoCtrl;
            }
        }

        /// <summary>
        ///     Gets the db unit selection model controller.
        /// </summary>
        IDbUnitSelectionModelProcessor IUnitSelectionModelBrowser.UnitSelectionModelProcessor
        {
            get
            {
                // The unit selection controller also serves the listener, child, parent and
                // dependency interfaces exposed below.
                return this.m_dbUnitSelectionModelCtrl;
            }
        }

        /// <summary>
        ///     Gets the unit selection model ID.
        /// </summary>
        public IDbObjectID UnitSelectionModelID
        {
            get
            {
                // This throws outside the initialized state, in the same way as
                // DbSelectionUnitInfoID.
                return this.GetObjectID( m_dbUnitSelectionModelName );
            }
        }

        /// <summary>
        ///     Gets the unit selection listener registration signature.
        /// </summary>
        public ISelectionModelListenerRegistration SelectionModelListenerRegistration
        {
            get
            {
                // This relies on the controller instance also implementing the listener
                // registration interface.
                return (ISelectionModelListenerRegistration)this.m_dbUnitSelectionModelCtrl;
            }
        }

        /// <summary>
        ///     Gets the selection model child.
        /// </summary>
        ISelectionModelChild ISelectionModelBrowser.SelectionModelChild
        {
            get
            {
                // This returns the same controller instance, exposed as the selection model child.
                return (ISelectionModelChild)this.m_dbUnitSelectionModelCtrl;
            }
        }

        /// <summary>
        ///     Gets the selection model parent processor.
        /// </summary>
        ISelectionModelParentProcessor ISelectionModelBrowser.SelectionModelParentProcessor
        {
            get
            {
                // This returns the same controller instance, exposed as the parent processor.
                return (ISelectionModelParentProcessor)this.m_dbUnitSelectionModelCtrl;
            }
        }

        /// <summary>
        ///     Gets the db unit selection model dependencies controller.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> IApplicationCoreScenarioManagerDbModelProcessorDependenciesCtrlAccess.DbUnitSelectionModelDependenciesController
        {
            get
            {
                // This returns the same controller instance, exposed as its own dependencies
                // controller.
                return (IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider>)this.m_dbUnitSelectionModelCtrl;
            }
        }

        /// <summary>
        ///     Gets the db default scenario mounting processor.
        /// </summary>
        public IDbDefaultScenarioMountingProcessor DbDefaultScenarioMountingProcessor
        {
            get
            {
                // This returns null outside the initialized state.
                return this.m_dbDefaultScenarioMountingProcessor;
            }
        }

        #endregion
    }
}
