/*
 * Read-only result of persistable model registration: the formatter plus callbacks for save, load,
 * restore default and restore completion.
 */
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbPersistableModelDescription<TFormatter>
    {
        TFormatter Formatter { get; }
        Action<ISaveableModel> SaveRequestedCallback { get; }
        Action<ILoadableModel> LoadRequestedCallback { get; }
        Action RestoreDefaultCallback { get; }
        Action RestoreDefaultCompletedCallback { get; }
    }
}
