/*
 * Declares callback signatures that turn event arguments into action results; the progress variant
 * also receives a listener for reporting progress.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public delegate TResults ObservableActionCallbackHandler<TArgs, TResults>(TArgs args)
        where TArgs : EventArgs
        where TResults : ActionExecutionResults, new();

    public delegate TResults ProgressObservableActionCallbackHandler<TArgs, TResults>(IProgressListener listener, TArgs args)
        where TArgs : EventArgs
        where TResults : ActionExecutionResults, new();
}
