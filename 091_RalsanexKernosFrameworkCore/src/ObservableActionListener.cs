/*
 * A listener whose virtual callbacks do nothing, so a subclass overrides only the notifications it
 * needs.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public class ObservableActionListener<TResults> : IObservableActionListener<TResults>
        where TResults : ActionExecutionResults, new()
    {
        #region IObservableActionListener<TResults> Members

        public virtual void OnExecutionStarted(ObservableAction<TResults> action)
        {
        }

        public virtual void OnExecutionCompleted(ObservableAction<TResults> action, TResults results)
        {
        }

        #endregion // Members
    }
}
