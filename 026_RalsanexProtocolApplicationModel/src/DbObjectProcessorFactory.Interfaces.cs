using Ralsanex.Protocol.CastleWindsorIntegration.Handlers;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Flags that decide whether a model is saved, carried between setups, or kept alive across
    /// sessions.
    /// </summary>
    public interface IDbObjectPersistencyDescription
    {
        bool IsPersistable { get; }
        bool IsPortable { get; }
        bool IsAlwaysLive { get; }
    }

    /// <summary>
    /// Creates controllers and processors bound to the database. Creation is only possible while
    /// the factory is enabled through the usage management methods.
    /// </summary>
    public interface IDbObjectProcessorFactory : IDbObjectProcessorFactoryUsageManagement
    {
        /// <summary>
        /// Create a database object controller of the specified type with parameterless ctor  and bind it to the database.
        /// </summary>
        /// <typeparam name="TController">The type of controller to be created.</typeparam>
        /// <typeparam name="TIModel">The interface type associated to model.</typeparam>
        /// <typeparam name="TModel">Model type.</typeparam>
        /// <param name="dbObjectID">Database object id.</param>
        /// <param name="modelPersistencyDescription">Specifies how the model should be handled when it comes
        ///                                           to saving and loading and testsetups.</param>
        /// <returns></returns>
        TController CreateDbObjectController<TController, TIModel, TModel>(IDbObjectID dbObjectID,
                                                                           IDbObjectPersistencyDescription modelPersistencyDescription)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel;

        /// <summary>
        /// Create a database object controller of the specified type with parameterless ctor  and bind it to the database.
        /// </summary>
        /// <typeparam name="TController">The type of controller to be created.</typeparam>
        /// <typeparam name="TIModel">The Interface type associated to model.</typeparam>
        /// <typeparam name="TModel">Model type.</typeparam>
        /// <param name="dbObjectID">Database object id.</param>
        /// <param name="modelPersistencyDescription">Specifies how the model should be handled when it comes
        ///                                           to saving and loading and testsetups.</param>
        /// <param name="key">This key is here to bring a unicity bit by bit per entry.
        /// Its up to the programmer to manage key so that each model component can use the same type of component
        /// at the same time without the risk of collision.</param>
        /// <returns></returns>
        TController CreateDbObjectController<TController, TIModel, TModel>(IDbObjectID dbObjectID,
                                                                           IDbObjectPersistencyDescription modelPersistencyDescription,
                                                                           string key)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel;

        /// <summary>
        /// Create a database object controller of the specified type with parameterized ctor  and bind it to the database.
        /// </summary>
        /// <typeparam name="TController">The type of controller to be created.</typeparam>
        /// <typeparam name="TIModel">The Interface type associated to model.</typeparam>
        /// <typeparam name="TModel">Model type.</typeparam>
        /// <param name="dbObjectID">Database object id.</param>
        /// <param name="modelPersistencyDescription">Specifies how the model should be handled when it comes
        ///                                           to saving and loading and testsetups.</param>
        /// <param name="param"></param>
        /// <returns></returns>
        TController CreateDbObjectController<TController, TIModel, TModel, TParam>(IDbObjectID dbObjectID,
                                                                                    IDbObjectPersistencyDescription modelPersistencyDescription,
                                                                                    TParam param)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel;

        /// <summary>
        /// Create a database object controller of the specified type with parameterized ctor  and bind it to the database.
        /// </summary>
        /// <typeparam name="TController">The type of controller to be created.</typeparam>
        /// <typeparam name="TIModel">The Interface type associated to model.</typeparam>
        /// <typeparam name="TModel">Model type.</typeparam>
        /// <param name="dbObjectID">Database object id.</param>
        /// <param name="modelPersistencyDescription">Specifies how the model should be handled when it comes
        ///                                           to saving and loading and testsetups.</param>
        /// <param name="key">This key is here to bring a unicity bit by bit per entry.
        /// Its up to the programmer to manage key so that each model component can use the same type of component
        /// at the same time without the risk of collision.</param>
        /// <param name="param"></param>
        /// <returns></returns>
        TController CreateDbObjectController<TController, TIModel, TModel, TParam>(IDbObjectID dbObjectID,
                                                                                    IDbObjectPersistencyDescription modelPersistencyDescription,
                                                                                    string key,
                                                                                    TParam param)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel;

        /// <summary>
        /// Create a database processor of the specified type with parameterless ctor.
        /// </summary>
        /// <typeparam name="TProcessor">The type of processor to be created.</typeparam>
        /// <returns></returns>
        TProcessor CreateDbProcessor<TProcessor>() where TProcessor : IDbObjectProcessor;

        /// <summary>
        /// Create a database processor of the specified type with parameterized ctor.
        /// </summary>
        /// <typeparam name="TProcessor">The type of processor to be created.</typeparam>
        /// <typeparam name="TParam"></typeparam>
        /// <param name="param"></param>
        /// <returns></returns>
        TProcessor CreateDbProcessor<TProcessor, TParam>(TParam param) where TProcessor : IDbObjectProcessor;
    }

    /// <summary>
    /// Usage gating for processor creation. Every call carries an owner, so enabling, disabling and
    /// destruction can be tracked per requester.
    /// </summary>
    public interface IDbObjectProcessorFactoryUsageManagement
    {
        /// <summary>
        /// Requests the factory to be able to create processors henceforth.
        /// </summary>
        /// <param name="creationUsage">the usage request state.</param>
        /// <param name="owner">the requesting controller.</param>
        void Enable(ProcessorCreationUsage creationUsage, Object owner);

        /// <summary>
        /// Requests the factory to no longer be able to create processors.
        /// </summary>
        /// <param name="creationUsage">the usage request state.</param>
        /// <param name="owner">the requesting controller.</param>
        void Disable(ProcessorCreationUsage creationUsage, Object owner);

        /// <summary>
        /// Has the factory been enabled for creation of processors.
        /// </summary>
        /// <param name="currentUsage">the associated usage.</param>
        /// <returns></returns>
        bool IsEnabled(out ProcessorCreationUsage currentUsage);

        /// <summary>
        /// This explicitly destroys all the processors it created (and are associated to controllers that it has created) 
        /// according to the specified creation usage.
        /// </summary>
        /// <param name="creationUsage">the usage which must be satisfied by processors for them to be destroyed.</param>
        /// <param name="owner">the requesting controller.</param>
        void DestroyProcessors(ProcessorCreationUsage creationUsage, Object owner);

        /// <summary>
        /// This must explicitly be set by the object that will use the factory, so that we can track all the objects 
        /// that may have had create using it.
        /// </summary>
        /// <param name="owner">the user of the factory.</param>
        void SetOwner(object owner);
    }
}
