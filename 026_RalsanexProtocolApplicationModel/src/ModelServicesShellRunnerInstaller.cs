/*
 * Registers, in the work context's Windsor container, the action execution engines and model
 * services used for client database management and model distribution. Four engines are
 * registered, each paired with an exception-logging listener. Each engine's name doubles as the
 * string value injected into both the engine and its listener, and service overrides bind each
 * engine to its own listener and each service to the engine it should use. The services that
 * follow are the client database manager, the object warehouse manager, the model distributor, a
 * transient distribution manager with a generated factory, the persistable model manager, and two
 * named model operation managers resolved through a generated factory with a selector.
 * SetWorkContext must be called before Install, because every registration goes through
 * WorkContext.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ModelServicesShellRunnerInstaller : IContextualInstaller, IWindsorInstaller
    {
        #region Constants

        /// <summary>
        /// Each constant pair below names a listener component and an engine component, and the
        /// engine name is also the string handed to both of them.
        /// </summary>
        private const string ClientDbManagerExecEngListenerKey = "ClientDbManagerExecEngListener";
        private const string ClientDbManagerExecEngKey = "ClientDbManager - Delivery";

        private const string ModelDistributorWorkerExecEngListenerKey = "ModelDistributorWorkerExecEngListener";
        private const string ModelDistributorWorkerExecEngKey = "ModelDistributor - Worker";

        private const string ModelDistributorDeliveryExecEngListenerKey = "ModelDistributorDeliveryExecEngListener";
        private const string ModelDistributorDeliveryExecEngKey = "ModelDistributor - Delivery";

        private const string ModelDistributorWarehouseCloseExecEngListenerKey = "ModelDistributorWarehouseCloseExecEngListener";
        private const string ModelDistributorWarehouseCloseExecEngKey = "ModelDistributor - WarehouseClose";

        private const string ModelOperationManagerComponentSelector = "ModelOperationManager - ComponentSelector";
        /// <summary>
        /// These public names identify the two IModelOperationManager registrations, and the
        /// factory selector is given both.
        /// </summary>
        public const string ClientModelOperationManagerKey = "ModelOperationManager - Client";
        public const string InstrumentModelOperationManagerKey = "ModelOperationManager - Instrument";

        #endregion Constants

        #region WorkContext

        /// <summary>
        /// This is null until SetWorkContext runs, and Install dereferences it for every
        /// registration.
        /// </summary>
        private Ralsanex.Kernos.Framework.Core.IWorkContext WorkContext { get; set; }
        void IContextualInstaller.SetWorkContext(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)
        {
            WorkContext = workContext;
        }
        #endregion

        #region IWindsorInstaller Implementation

        /// <summary>
        /// Registrations go through WorkContext.Container(), so the work context that was set
        /// beforehand decides which container receives them.
        /// </summary>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            //CLIENT DB MANAGER
            WorkContext.Container().Register(Component.For<IActionExecutionEngineListener>().ImplementedBy<ExceptionLoggingActionExecutionEngineListener>().Named(ClientDbManagerExecEngListenerKey).DependsOn(Property.ForKey<string>().Eq(ClientDbManagerExecEngKey)));
            // Property.ForKey<string>() supplies the engine name to the engine's string
            // dependency. The service override pins the engine's IActionExecutionEngineListener to
            // the listener registered just above, by name. With several listeners registered,
            // Windsor would otherwise inject its default, the first one registered.
            WorkContext.Container().Register(Component.For<IActionExecutionEngine>()
                                                        .ImplementedBy<ActionExecutionEngine>()
                                                        .Named(ClientDbManagerExecEngKey)
                                                            .DependsOn(Property.ForKey<string>().Eq(ClientDbManagerExecEngKey))
                                                        .DependsOn(ServiceOverride.ForKey<IActionExecutionEngineListener>()
                                                                            .Eq(ClientDbManagerExecEngListenerKey)));

            //MODEL DISTRIBUTORS: WORKER EXECENGINE
            WorkContext.Container().Register(Component.For<IActionExecutionEngineListener>().ImplementedBy<ExceptionLoggingActionExecutionEngineListener>().Named(ModelDistributorWorkerExecEngListenerKey).DependsOn(Property.ForKey<string>().Eq(ModelDistributorWorkerExecEngKey)));
            // This follows the same pattern as the client database engine: a named worker engine
            // wired to its own listener, with its name as both component key and injected string.
            WorkContext.Container().Register(Component.For<IActionExecutionEngine>()
                                                        .ImplementedBy<ActionExecutionEngine>()
                                                        .Named(ModelDistributorWorkerExecEngKey)
                                                            .DependsOn(Property.ForKey<string>().Eq(ModelDistributorWorkerExecEngKey))
                                                        .DependsOn(ServiceOverride.ForKey<IActionExecutionEngineListener>()
                                                                            .Eq(ModelDistributorWorkerExecEngListenerKey)));

            //MODEL DISTRIBUTORS: DELIVERY EXECENGINE
            WorkContext.Container().Register(Component.For<IActionExecutionEngineListener>().ImplementedBy<ExceptionLoggingActionExecutionEngineListener>().Named(ModelDistributorDeliveryExecEngListenerKey).DependsOn(Property.ForKey<string>().Eq(ModelDistributorDeliveryExecEngKey)));
            // The delivery engine uses the same pattern, bound to its own listener.
            WorkContext.Container().Register(Component.For<IActionExecutionEngine>()
                                                        .ImplementedBy<ActionExecutionEngine>()
                                                        .Named(ModelDistributorDeliveryExecEngKey)
                                                            .DependsOn(Property.ForKey<string>().Eq(ModelDistributorDeliveryExecEngKey))
                                                        .DependsOn(ServiceOverride.ForKey<IActionExecutionEngineListener>()
                                                                            .Eq(ModelDistributorDeliveryExecEngListenerKey)));

            //MODEL DISTRIBUTORS: WAREHOUSE CLOSE EXECENGINE
            WorkContext.Container().Register(Component.For<IActionExecutionEngineListener>().ImplementedBy<ExceptionLoggingActionExecutionEngineListener>().Named(ModelDistributorWarehouseCloseExecEngListenerKey).DependsOn(Property.ForKey<string>().Eq(ModelDistributorWarehouseCloseExecEngKey)));
            // The warehouse-close engine uses the same pattern; ModelDistributor depends on it
            // together with the worker and delivery engines.
            WorkContext.Container().Register(Component.For<IActionExecutionEngine>()
                                                        .ImplementedBy<ActionExecutionEngine>()
                                                        .Named(ModelDistributorWarehouseCloseExecEngKey)
                                                            .DependsOn(Property.ForKey<string>().Eq(ModelDistributorWarehouseCloseExecEngKey))
                                                        .DependsOn(ServiceOverride.ForKey<IActionExecutionEngineListener>()
                                                                            .Eq(ModelDistributorWarehouseCloseExecEngListenerKey)));
            
            //SERVICES
            WorkContext.Container().Register(Component.For<IClientDbManager, IClientObjectShipmentManager>()
                                                        .ImplementedBy<ClientDbManager>()
                                                        .DependsOn(ServiceOverride.ForKey<IActionExecutionEngine>().Eq(ClientDbManagerExecEngKey)));

            // One component is registered for two services, as with ClientDbManager above, so
            // under Windsor's default singleton lifestyle both interfaces resolve to the same
            // instance.
            WorkContext.Container().Register(Component.For<IObjectWarehouseManager, IShipmentManagerRegistration>()
                                                        .ImplementedBy<ObjectWarehouseManager>());

            // Each string key names one of ModelDistributor's dependencies and must match that
            // name exactly. Each key maps to one of the three distributor engines by component
            // name, because several IActionExecutionEngine components are registered.
            WorkContext.Container().Register(
                Component.For<IModelDistributor>().ImplementedBy<ModelDistributor>()
                    .DependsOn(ServiceOverride.ForKey("workerExecEngine").Eq(ModelDistributorWorkerExecEngKey),
                                      ServiceOverride.ForKey("modelDeliveryExecEngine").Eq(ModelDistributorDeliveryExecEngKey),
                                      ServiceOverride.ForKey("warehouseCloseExecEngine").Eq(ModelDistributorWarehouseCloseExecEngKey)));

            // This is transient, so every resolution, including each call on the factory below,
            // produces a new ModelDistributionManager.
            WorkContext.Container().Register(
                Component.For<IModelDistributionManager>().ImplementedBy<ModelDistributionManager>().LifeStyle.Transient);

            // AsFactory makes Windsor generate the factory implementation at runtime, which
            // requires the typed factory facility on the container.
            WorkContext.Container().Register(Component.For<IModelDistributionManagerFactory>()
                                                        .AsFactory());

            // This is another forwarded registration: one DbPersistableModelManager serves both
            // interfaces.
            WorkContext.Container().Register(Component.For<IDbPersistableModelManager, IClientRestoreDefaultProcessor>()
                                                        .ImplementedBy<DbPersistableModelManager>());

            // The generated factory uses the custom selector, built with the client and instrument
            // keys, to choose which named IModelOperationManager each call resolves.
            WorkContext.Container().Register(Component.For<IModelOperationManagerFactory>().AsFactory(c => c.SelectedWith(new ModelOperationManagerComponentSelector(ClientModelOperationManagerKey, InstrumentModelOperationManagerKey))));

            // No lifestyle is given, so Windsor's default singleton applies and every resolution
            // of this name shares one client manager.
            WorkContext.Container().Register(Component.For<IModelOperationManager>()
                                                       .ImplementedBy<ClientModelOperationManager>()
                                                       .Named(ClientModelOperationManagerKey));

            // This is transient, unlike the client manager, so each resolution gets a new
            // InstrumentModelOperationManager.
            WorkContext.Container().Register(Component.For<IModelOperationManager>()
                                                        .ImplementedBy<InstrumentModelOperationManager>()
                                                        .Named(InstrumentModelOperationManagerKey)
                                                        .LifeStyle.Transient);
        }
        #endregion IWindsorInstaller Implementation
    }
}
