namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Listener of an observable action that also receives its progress.
    /// </summary>
    public interface IProgressObservableActionListener<TResults> : IObservableActionListener<TResults>,
                                                                   IProgressListener
        where TResults : ActionExecutionResults, new()
    {
    }
}
