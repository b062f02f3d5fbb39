/*
 * Listener base whose progress handler does nothing, so subclasses override only OnProgressChanged
 * or the inherited callbacks they need.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public class ProgressObservableActionListener<TResults> : ObservableActionListener<TResults>,
                                                              IProgressObservableActionListener<TResults>
        where TResults : ActionExecutionResults, new()
    {
        public virtual void OnProgressChanged(int progressValue)
        {
        }
    }
}
