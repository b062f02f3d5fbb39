/*
 * Read-only result of save-and-load registration: the formatter plus save, load and load-completed
 * callbacks.
 */
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbSaveAndLoadModelDescription<TFormatter>
    {
        TFormatter Formatter { get; }
        Action<ISaveableModel> SaveRequestedCallback { get; }
        Action<ILoadableModel> LoadRequestedCallback { get; }
        Action LoadCompletedCallback { get; }
    }
}
