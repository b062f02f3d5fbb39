/*
 * Receives a notification when an ObservableAction starts, and another, with its results, when it
 * completes.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public interface IObservableActionListener<TResults> where TResults : ActionExecutionResults, new()
    {
        void OnExecutionStarted(ObservableAction<TResults> action);
        void OnExecutionCompleted(ObservableAction<TResults> action, TResults results);
    }
}
