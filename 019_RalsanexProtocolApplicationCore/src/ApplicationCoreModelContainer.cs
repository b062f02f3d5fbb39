namespace Ralsanex.Protocol.Application.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    ///     Specializes a model container for use with the Application Package model.
    /// </summary>
    public abstract class ApplicationCoreModelContainer : ModelContainer
    {
        /// <summary>
        ///     The db object processor factory.
        /// </summary>
        private readonly IDbObjectProcessorFactory m_processorFactory;

        /// <summary>
        ///     The object to use when locking during the use of the processor factory.
        /// </summary>
        private readonly object m_processorFactoryOwnerLock;

        /// <summary>
        ///     The map of The DB object ID mapped by object name that is created during the initialization phase.
        /// </summary>
        private IDictionary<string, IDbObjectID> m_dbMapOfObjectIDCreatedDuringInitialization;

        /// <summary>
        ///     The map of The DB object ID mapped by object name that is created during the activation phase.
        /// </summary>
        private IDictionary<string, IDbObjectID> m_dbMapOfObjectIDCreatedDuringActivation;

        /// <summary>
        ///     The map of The DB object processor mapped by name that is created during the initialization phase.
        /// </summary>
        private IDictionary<string, IDbObjectProcessor> m_dbMapOfProcessorCreatedDuringInitialization;

        /// <summary>
        ///     The map of The DB object processor mapped by name that is created during the activation phase.
        /// </summary>
        private IDictionary<string, IDbObjectProcessor> m_dbMapOfProcessorCreatedDuringActivation;

        /// <summary>
        ///     Prevents a default instance of the <see cref="ApplicationCoreModelContainer" /> class from being created.
        /// </summary>
        protected ApplicationCoreModelContainer()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ApplicationCoreModelContainer" /> class.
        /// </summary>
        /// <param name="organizationID">The organization id to use</param>
        /// <param name="processorFactory">The db object processor factory</param>
        protected ApplicationCoreModelContainer( OrganizationID organizationID, IDbObjectProcessorFactory processorFactory )
            : base( organizationID )
        {
            // A null factory is rejected here, before the owner lock is created and the factory is
            // claimed through SetOwner.
            Guard.ThrowIfParamNull( processorFactory, "processorFactory" );
            this.m_processorFactory = processorFactory;
            // This private lock object is the owner token handed to the factory. Every later
            // Enable, Disable and DestroyProcessors call passes the same instance, so only this
            // container can switch creation on or off or release what it created.
            this.m_processorFactoryOwnerLock = new object( );
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).SetOwner( this.m_processorFactoryOwnerLock );

            // There are separate maps for the initialization phase and the activation phase, so
            // that OnDeactivate can drop only the activation entries and leave the initialization
            // ones in place.
            this.m_dbMapOfObjectIDCreatedDuringInitialization = new Dictionary<string, IDbObjectID>( );
            this.m_dbMapOfObjectIDCreatedDuringActivation = new Dictionary<string, IDbObjectID>( );
            this.m_dbMapOfProcessorCreatedDuringInitialization = new Dictionary<string, IDbObjectProcessor>( );
            this.m_dbMapOfProcessorCreatedDuringActivation = new Dictionary<string, IDbObjectProcessor>( );
        }

        /// <summary>
        ///     Protects base call of OnPreInitialize.
        /// </summary>
        protected sealed override void OnPreInitialize( )
        {
            // The base override is sealed and only forwards here, so subclasses can add behaviour
            // but cannot skip the processor factory handling in the phases around it.
            this.OnModelContainerPreInitialize( );
        }

        /// <summary>
        ///     Initializes this instance.
        /// </summary>
        protected sealed override void OnInitialize( )
        {
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).Enable( ProcessorCreationUsage.WhileInitialized, this.m_processorFactoryOwnerLock );
            // Creation is enabled for Initialization only while this hook runs. RegisterDbObjectID
            // and RegisterDbObjectProcessor throw when creation is not enabled, so controllers
            // must be created inside this call. If the hook throws, the Disable that follows is
            // not reached and creation stays enabled.
            this.OnModelContainerInitialize( );
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).Disable( ProcessorCreationUsage.WhileInitialized, this.m_processorFactoryOwnerLock );
        }

        /// <summary>
        ///     Protects base call of OnUnitinalize.
        /// </summary>
        protected sealed override void OnUninitialize( )
        {
            // The subclass hook runs first, while processors created during initialization still
            // exist, so it can detach from them. Only after that are they destroyed and their
            // names forgotten.
            this.OnModelContainerUninitialize( );
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).DestroyProcessors( ProcessorCreationUsage.WhileInitialized, this.m_processorFactoryOwnerLock );
            // Clearing the maps lets the same object and processor names be registered again on
            // the next initialize. Without it, the uniqueness checks would reject them.
            this.m_dbMapOfObjectIDCreatedDuringInitialization.Clear( );
            this.m_dbMapOfProcessorCreatedDuringInitialization.Clear( );
        }

        /// <summary>
        ///     Protects base call of OnPostUnitinalize.
        /// </summary>
        protected sealed override void OnPostUninitialize( )
        {
            // This is sealed and forwards only, in the same way as OnPreInitialize.
            this.OnModelContainerPostUninitialize( );
        }

        /// <summary>
        ///     Protects base call OnPreActivate.
        /// </summary>
        protected sealed override void OnPreActivate( )
        {
            // This is sealed and forwards only; no factory usage is enabled at this point.
            this.OnModelContainerPreActivate( );
        }

        /// <summary>
        ///     Protects base call of OnActivate.
        /// </summary>
        protected sealed override void OnActivate( )
        {
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).Enable( ProcessorCreationUsage.WhileActivated, this.m_processorFactoryOwnerLock );
            // Only objects created inside this call are recorded under Activation. They are
            // released on deactivate, while initialization objects survive until uninitialize.
            this.OnModelContainerActivate( );
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).Disable( ProcessorCreationUsage.WhileActivated, this.m_processorFactoryOwnerLock );
        }

        /// <summary>
        ///     Protects base call of OnDeactivate.
        /// </summary>
        protected sealed override void OnDeactivate( )
        {
            // The hook runs before the activation processors are destroyed, so it can still reach
            // them. Initialization objects are left untouched.
            this.OnModelContainerDeactivate( );
            ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).DestroyProcessors( ProcessorCreationUsage.WhileActivated, this.m_processorFactoryOwnerLock );
            // Only the activation maps are cleared, so names registered during initialization stay
            // resolvable while the container is deactivated.
            this.m_dbMapOfObjectIDCreatedDuringActivation.Clear( );
            this.m_dbMapOfProcessorCreatedDuringActivation.Clear( );
        }

        /// <summary>
        ///     Protects base call of OnPostDeactivate.
        /// </summary>
        protected sealed override void OnPostDeactivate( )
        {
            // This is sealed and forwards only, in the same way as the other post hooks.
            this.OnModelContainerPostDeactivate( );
        }

        /// <summary>
        ///     Protects base call of OnClone
        /// </summary>
        /// <param name="clone">
        ///     Pointer to the clone model container
        /// </param>
        protected sealed override void OnClone( IModelContainer clone )
        {
            // The clone must be an ApplicationCoreModelContainer, otherwise the null guard below
            // throws.
            ApplicationCoreModelContainer specificClone = clone as ApplicationCoreModelContainer;
            Guard.ThrowIfParamNull( specificClone, "specificClone" );

            // The clone gets new dictionaries holding the same ID and processor references. Adding
            // or clearing entries on one container does not affect the other, but the entries
            // themselves are shared.
            specificClone.m_dbMapOfObjectIDCreatedDuringInitialization = new Dictionary<string, IDbObjectID>( this.m_dbMapOfObjectIDCreatedDuringInitialization );
            specificClone.m_dbMapOfObjectIDCreatedDuringActivation = new Dictionary<string, IDbObjectID>( this.m_dbMapOfObjectIDCreatedDuringActivation );
            specificClone.m_dbMapOfProcessorCreatedDuringInitialization = new Dictionary<string, IDbObjectProcessor>( this.m_dbMapOfProcessorCreatedDuringInitialization );
            specificClone.m_dbMapOfProcessorCreatedDuringActivation = new Dictionary<string, IDbObjectProcessor>( this.m_dbMapOfProcessorCreatedDuringActivation );
        }

        /// <summary>
        ///     Gets the object ID using the object name
        /// </summary>
        /// <param name="objectName">The name of the object </param>
        /// <returns>The id object</returns>
        protected IDbObjectID GetObjectID( string objectName )
        {
            // Initialization entries are searched before activation entries. Names are unique
            // across both maps, so at most one of them can match.
            IDbObjectID objectID;

            // Search in DB Object ID created during initialization
            if ( this.m_dbMapOfObjectIDCreatedDuringInitialization.TryGetValue( objectName, out objectID ) )
            {
                return objectID;
            }

            // Search in DB Object ID created during activation
            if ( this.m_dbMapOfObjectIDCreatedDuringActivation.TryGetValue( objectName, out objectID ) )
            {
                return objectID;
            }

            // A missing name throws rather than returning null. The return after it only satisfies
            // the compiler.
            Guard.Throw( new ApplicationException( "The specified object name doesn't exist. Did you create the object during Init or Activate ???" ) );
            return null;
        }

        /// <summary>
        ///     Gets the processor using the processor name. Processor must exist as a shared processor. If it's not a shared processor, null will be returned.
        /// </summary>
        /// <param name="processorName">The name of the processor</param>
        /// <typeparam name="TProcessor">The type of the processor </typeparam>
        /// <returns>The processor</returns>
        protected TProcessor GetSharedObjectProcessor<TProcessor>( string processorName ) where TProcessor : class, IDbObjectProcessor
        {
            // Only processors created with the Shared methods are found here; controllers created
            // with the plain Create methods are never registered.
            IDbObjectProcessor processor;

            // Search in Shared Processor created during initialization
            if ( this.m_dbMapOfProcessorCreatedDuringInitialization.TryGetValue( processorName, out processor ) )
            {
                // For initialization entries, a type mismatch gives null because of the "as" cast.
                return ( processor as TProcessor );
            }

            // Search in Shared Processor created during activation
            if ( this.m_dbMapOfProcessorCreatedDuringActivation.TryGetValue( processorName, out processor ) )
            {
                // For activation entries, a type mismatch also gives null, as in the
                // initialization branch.
                return ( processor as TProcessor );
            }

            // An unknown name throws. The default return after it is never reached when Throw
            // raises.
            Guard.Throw( new ApplicationException( "The specified processor name doesn't exist. Did you create the processor with the Shared methods ???" ) );
            return default( TProcessor );
        }

        #region Methods

        #region DB Object Controller

        /// <summary>
        ///     Creates a DB Object Controller.
        /// </summary>
        /// <param name="objectName">Name of the DB Object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController )</typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a subtype of IDbObject</typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a subtype of TIModel</typeparam>
        /// <returns>The DB Object controller</returns>
        protected TController CreateDbObjectController<TController, TIModel, TModel>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // RegisterDbObjectID runs before the factory call. It throws if no phase is enabled or
            // if the name is already taken, and it records the ID in the current phase map.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription );

            ( (IInitializable) controller ).Initialize( );

            // The controller is returned already initialized but is not registered by name, so
            // GetSharedObjectProcessor cannot find it.
            return controller;
        }

        /// <summary>
        ///     Creates a DB Object Controller for a specified model key
        /// </summary>
        /// <param name="objectName">Name of the DB Object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="key">Key of the model to create.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController )</typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a subtype of IDbObject</typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a subtype of TIModel</typeparam>
        /// <returns>The DB Object controller</returns>
        protected TController CreateDbObjectController<TController, TIModel, TModel>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, string key )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // This overload behaves like the one above but passes a model key to the factory.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, key );

            ( (IInitializable) controller ).Initialize( );

            return controller;
        }

        /// <summary>
        ///     For parameterized db objects
        /// </summary>
        /// <param name="objectName">Name of the DB Object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="param">Parameters to pass to the controller to be able to initialize the model object.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implement IDbObjectController ) </typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a sub type of IDbObject </typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a sub type of DbObject and implements TIModel </typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        /// <returns>The DB Object controller</returns>
        protected TController CreateDbObjectController<TController, TIModel, TModel, TParam>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, TParam param )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // The init parameter is handed unchanged to the factory. The name is registered first.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel, TParam>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, param );

            ( (IInitializable) controller ).Initialize( );

            return controller;
        }

        /// <summary>
        ///     Creates a DB Object Controller for a specified model key using an init param
        /// </summary>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController )</typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a subtype of IDbObject</typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a subtype of TIModel</typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        /// <param name="objectName">Name of the DB Object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="key">Key of the model to create.</param>
        /// <param name="param">Parameters to pass to the controller to be able to initialize the model object.</param>
        /// <returns>The DB Object controller</returns>
        protected TController CreateDbObjectController<TController, TIModel, TModel, TParam>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, string key, TParam param )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // This overload takes both a key and an init parameter. The name rules are the same as
            // above.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel, TParam>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, key, param );

            ( (IInitializable) controller ).Initialize( );

            return controller;
        }

        #endregion

        #region DB Object Processor

        /// <summary>
        ///     Creates a DB Object Processor
        /// </summary>
        /// <typeparam name="TProcessor">Type of processor to create. ( must implements IDbObjectProcessor )</typeparam>
        /// <returns>The created DB Object Processor </returns>
        protected TProcessor CreateDbProcessor<TProcessor>( ) where TProcessor : IDbObjectProcessor
        {
            // No name is registered here, so this call does not go through the phase check in
            // RegisterDbObjectID. Whether creation outside a phase is allowed depends on the
            // factory.
            return this.m_processorFactory.CreateDbProcessor<TProcessor>( );
        }

        /// <summary>
        ///     Creates a DB Object Processor
        /// </summary>
        /// <param name="param">The parameters to pass to the controller to be able to properly initialize the model object</param>
        /// <typeparam name="TProcessor">Type of the DB Object Processor to create. ( must implements IDbObjectProcessor )</typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        /// <returns>The created DB Object Processor </returns>
        protected TProcessor CreateDbProcessor<TProcessor, TParam>( TParam param ) where TProcessor : IDbObjectProcessor
        {
            // As above, the processor is unnamed and can only be reached through the returned
            // reference.
            return this.m_processorFactory.CreateDbProcessor<TProcessor, TParam>( param );
        }

        #endregion

        #region Shared Methods

        /// <summary>
        ///     Creates a Shared DB Object Controller
        /// </summary>
        /// <param name="objectName">The name of the db object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController) </typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a sub type of IDbObject </typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a sub type of DbObject and implements TIModel </typeparam>
        protected void CreateSharedDbObjectController<TController, TIModel, TModel>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // Only controllers whose description reports IsAlwaysLive may be shared. Any other
            // description throws before an ID is registered or a controller is created.
            Guard.ThrowIfFalse( modelPersistencyDescription.IsAlwaysLive, new ApplicationException( "Cannot share a controller if his DbObject isnt live." ) );

            // The same objectName is used both as the object ID name and as the processor name.
            // The two sets of maps are separate, so no collision occurs between them.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription );

            ( (IInitializable) controller ).Initialize( );

            // The shared controller is recorded under the current phase and destroyed together
            // with that phase's processors.
            this.RegisterDbObjectProcessor( objectName, (IDbObjectProcessor) controller );
        }


        /// <summary>
        ///     Creates a Shared DB Object Controller for a specified model key
        /// </summary>
        /// <param name="objectName">The name of the db object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="key">Key of the model to create.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController) </typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a sub type of IDbObject </typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a sub type of TIModel </typeparam>
        protected void CreateSharedDbObjectController<TController, TIModel, TModel>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, string key )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // The live check runs before anything is registered, so a rejected call leaves both
            // maps unchanged.
            Guard.ThrowIfFalse( modelPersistencyDescription.IsAlwaysLive, new ApplicationException( "Cannot share a controller if his DbObject isnt live." ) );

            // The model key goes to the factory; the name is still registered under the current
            // phase.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, key );

            ( (IInitializable) controller ).Initialize( );

            // The controller is registered as a processor under objectName so that
            // GetSharedObjectProcessor can return it.
            this.RegisterDbObjectProcessor( objectName, (IDbObjectProcessor) controller );
        }

        /// <summary>
        ///     Creates a Shared DB Object Controller for parameterized db objects
        /// </summary>
        /// <param name="objectName">The name of the db object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="param">Parameters to pass to the controller to be able to initialize the model object.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController) </typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a sub type of IDbObject </typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a sub type of DbObject and implements TIModel </typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        protected void CreateSharedDbObjectController<TController, TIModel, TModel, TParam>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, TParam param )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // The live check comes first here as well.
            Guard.ThrowIfFalse( modelPersistencyDescription.IsAlwaysLive, new ApplicationException( "Cannot share a controller if his DbObject isnt live." ) );
            // The init parameter goes to the factory after the name is registered.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel, TParam>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, param );

            ( (IInitializable) controller ).Initialize( );

            // The controller is registered under the current phase, like the other shared
            // overloads.
            this.RegisterDbObjectProcessor( objectName, (IDbObjectProcessor) controller );
        }

        /// <summary>
        ///     Creates a Shared DB Object Controller for a specified model key using an init param
        /// </summary>
        /// <param name="objectName">The name of the db object</param>
        /// <param name="modelPersistencyDescription">Model persistency description.</param>
        /// <param name="key">Key of the model to create. </param>
        /// <param name="param">Parameters to pass to the controller to be able to initialize the model object.</param>
        /// <typeparam name="TController">Type of controller to create. ( must implements IDbObjectController) </typeparam>
        /// <typeparam name="TIModel">Interface type of DB Object to create. Must be a subtype of IDbObject</typeparam>
        /// <typeparam name="TModel">Type of DB Object to create. Must be a subtype of TIModel </typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        protected void CreateSharedDbObjectController<TController, TIModel, TModel, TParam>( string objectName, IDbObjectPersistencyDescription modelPersistencyDescription, string key, TParam param )
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            // The live check comes first, as in the other shared overloads.
            Guard.ThrowIfFalse( modelPersistencyDescription.IsAlwaysLive, new ApplicationException( "Cannot share a controller if his DbObject isnt live." ) );

            // Both the key and the init parameter are forwarded; objectName must not have been
            // used in either phase.
            TController controller =
                this.m_processorFactory.CreateDbObjectController<TController, TIModel, TModel, TParam>( this.RegisterDbObjectID( objectName ), modelPersistencyDescription, key, param );

            ( (IInitializable) controller ).Initialize( );

            // The controller is registered by objectName in the map for the current phase.
            this.RegisterDbObjectProcessor( objectName, (IDbObjectProcessor) controller );
        }

        /// <summary>
        ///     Creates a DB Processor that will be a shared processor
        /// </summary>
        /// <param name="processorName">The name of the processor</param>
        /// <typeparam name="TProcessor">Type of processor to create. ( must implements IDbObjectProcessor ) </typeparam>
        protected void CreateSharedDbProcessor<TProcessor>( string processorName ) where TProcessor : IDbObjectProcessor
        {
            // The processor is created before registration. If the name is a duplicate or no phase
            // is enabled, the new processor is already created when the throw happens.
            this.RegisterDbObjectProcessor( processorName, this.m_processorFactory.CreateDbProcessor<TProcessor>( ) );
        }

        /// <summary>
        ///     Creates a Shared DB Object Processor
        /// </summary>
        /// <param name="param">The parameters to pass to the controller to be able to properly initialize the model object</param>
        /// <param name="processorName">The name of the processor</param>
        /// <typeparam name="TProcessor">Type of processor to create. ( must implements IDbObjectProcessor ) </typeparam>
        /// <typeparam name="TParam">The type of the param parameter</typeparam>
        protected void CreateSharedDbProcessor<TProcessor, TParam>( TParam param, string processorName ) where TProcessor : IDbObjectProcessor
        {
            // The order is the same as in the overload above: create, then register. The parameter
            // comes before the name in this signature.
            this.RegisterDbObjectProcessor( processorName, this.m_processorFactory.CreateDbProcessor<TProcessor, TParam>( param ) );
        }

        #endregion

        #region User Code Methods

        /// <summary>
        ///     Allows the user to add specific code to the OnPreInitialize method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerPreInitialize( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the Initialize method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerInitialize( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnUninitialize method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerUninitialize( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnPostUninitialize method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerPostUninitialize( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnPreActivate method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerPreActivate( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnActivate method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerActivate( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnDeactivate method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerDeactivate( )
        {
        }

        /// <summary>
        ///     Allows the user to add specific code to the OnPostDeactivate method
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnModelContainerPostDeactivate( )
        {
        }

        #endregion

        /// <summary>
        ///     Method to simplify the object ID creation.
        /// </summary>
        /// <param name="objectName">The name of the object</param>
        /// <returns>The object ID</returns>
        private IDbObjectID RegisterDbObjectID( string objectName )
        {
            // IsEnabled reports which phase is currently active through processorCreationUsage,
            // and that value chooses the target map below.
            ProcessorCreationUsage processorCreationUsage;
            Guard.ThrowIfFalse( ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).IsEnabled( out processorCreationUsage ), new ApplicationException( "Processor Creation has not been enabled !!!" ) );

            // Names must be unique across both phases, so an activation object cannot reuse a name
            // that is still held from initialization.
            Guard.ThrowIfTrue( this.m_dbMapOfObjectIDCreatedDuringInitialization.ContainsKey( objectName ) || this.m_dbMapOfObjectIDCreatedDuringActivation.ContainsKey( objectName ), new ApplicationException( "The specified object name already exists. Object names must be unique !!!" ) );
            // The ID is made from the container's OrganizationID and the given name.
            IDbObjectID objectID = new ClientDbObjectID( this.OrganizationID, objectName );

            // Only Initialization and Activation are valid; any other value throws.
            switch ( processorCreationUsage )
            {
                case ProcessorCreationUsage.WhileInitialized:
                    this.m_dbMapOfObjectIDCreatedDuringInitialization.Add( objectName, objectID );
                    break;
                case ProcessorCreationUsage.WhileActivated:
                    this.m_dbMapOfObjectIDCreatedDuringActivation.Add( objectName, objectID );
                    break;
                default:
                    Guard.Throw( new ApplicationException( "Unknown ProcessorCreationUsage !!!" ) );
                    break;
            }

            return objectID;
        }

        /// <summary>
        ///     Method to simplify the registration of a db object processor.
        /// </summary>
        /// <param name="processorName">The name of the processor</param>
        /// <param name="processor">The processor</param>
        /// <exception cref="ApplicationException">Thrown when the given name is already used.</exception>
        private void RegisterDbObjectProcessor( string processorName, IDbObjectProcessor processor )
        {
            // The phase check is the same as in RegisterDbObjectID; registration outside
            // Initialize or Activate throws.
            ProcessorCreationUsage processorCreationUsage;
            Guard.ThrowIfFalse( ( (IDbObjectProcessorFactoryUsageManagement) this.m_processorFactory ).IsEnabled( out processorCreationUsage ), new ApplicationException( "Processor Creation has not been enabled !!!" ) );

            // Processor names are unique across both phases. A name is freed again only when its
            // phase is cleared.
            Guard.ThrowIfTrue( this.m_dbMapOfProcessorCreatedDuringInitialization.ContainsKey( processorName ) || this.m_dbMapOfProcessorCreatedDuringActivation.ContainsKey( processorName ), new ApplicationException( "The specified processor name already exists. Processor names must be unique !!!" ) );
            // The processor is placed in the map for the current phase, so it is cleared along
            // with the processors destroyed for that phase.
            switch ( processorCreationUsage )
            {
                case ProcessorCreationUsage.WhileInitialized:
                    this.m_dbMapOfProcessorCreatedDuringInitialization.Add( processorName, processor );
                    break;
                case ProcessorCreationUsage.WhileActivated:
                    this.m_dbMapOfProcessorCreatedDuringActivation.Add( processorName, processor );
                    break;
                default:
                    Guard.Throw( new ApplicationException( "Unknown ProcessorCreationUsage !!!" ) );
                    break;
            }
        }

        #endregion
    }
}
