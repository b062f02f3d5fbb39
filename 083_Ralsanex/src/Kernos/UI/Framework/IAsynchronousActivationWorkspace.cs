namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// This interface allows the workspace implementation to determine if it is in the process
    /// of asynchronoulsy switching away from a child view.  This situation arises when the child view
    /// supports IAsychronousActivation and BeginAsynchronousActivation has not been called.  The workspace then
    /// must put off SwitchingToDefault so that CancelAsynchronousActivation will be called by the child view
    /// before SwitchingToDefault is invoked on the child view (SwitchingToDefault may make UI invisible, etc;
    /// there would be no way to do the CancelAsynchronousActivation cleanup at this point.
    /// 
    /// If a child view instance does not support IAsynchonousActivation, then there is no need to implement this
    /// interface (if the child view is switching away, he is not in the process of asynchronously switching
    /// away because that is not supported for that implementation). 
    /// </summary>
    public interface IAsynchronousActivationWorkspace
    {
        /// <summary>
        /// Returns true while a child view is pending asynchronous activation. The workspace then
        /// defers SwitchingToDefault so the child can cancel the activation while its UI is still
        /// usable.
        /// </summary>
        bool IsCurrentlyAsynchronouslySwitchingAwayFromChildView(ViewID viewID);
    }
}
