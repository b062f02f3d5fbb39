/*
 * Fluent counterpart for save-and-load models. Setup methods return the setup interface so the
 * formatter and the save, load and load-completed callbacks can be chained. The read-only
 * registration exposes the object ID and the description built from them.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbSaveAndLoadModelRegistrationSetup<TFormatter> : IDbSaveAndLoadModelRegistration<TFormatter>
    {
        IDbSaveAndLoadModelRegistrationSetup<TFormatter> Formatter(TFormatter formatter);
        IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnSaveRequested(Action<ISaveableModel> saveRequestedCallback);
        IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnLoadRequested(Action<ILoadableModel> loadRequestedCallback);
        IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnLoadCompleted(Action loadCompletedCallback);
    }

    public interface IDbSaveAndLoadModelRegistration<TFormatter>
    {
        IDbObjectID ID { get; }
        IDbSaveAndLoadModelDescription<TFormatter> Description { get; }
    }
}
