/*
 * Fluent registration for a persistable model. Each setup method returns the setup interface so
 * calls chain, attaching a formatter and callbacks for save, load, restore default and its
 * completion. The read-only registration exposes only the object ID and the resulting description.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbPersistableModelRegistrationSetup<TFormatter> : IDbPersistableModelRegistration<TFormatter>
    {
        IDbPersistableModelRegistrationSetup<TFormatter> Formatter(TFormatter formatter);
        IDbPersistableModelRegistrationSetup<TFormatter> OnSaveRequested(Action<ISaveableModel> saveRequestedCallback);
        IDbPersistableModelRegistrationSetup<TFormatter> OnLoadRequested(Action<ILoadableModel> loadRequestedCallback);
        IDbPersistableModelRegistrationSetup<TFormatter> OnRestoreDefault(Action restoreDefaultCallback);
        IDbPersistableModelRegistrationSetup<TFormatter> OnRestoreDefaultCompleted(Action restoreDefaultCompletedCallback);
    }

    public interface IDbPersistableModelRegistration<TFormatter>
    {
        IDbObjectID ID { get; }
        IDbPersistableModelDescription<TFormatter> Description { get; }
    }
}
