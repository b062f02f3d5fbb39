namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// This callback interface is called by any IAsynchronousViewActivation implementor 
    /// when an asynchronous activation has completed or failed (or has been canceled).
    /// </summary>
    public interface IAsynchronousViewActivationListener
    {
        /// <summary>
        /// failed is true when activation did not succeed. It is never called for a cancelled
        /// activation.
        /// </summary>
        void AsynchronousActivationCompleted(ViewID viewID, bool failed);
    }

    /// <summary>
    /// This interface must be implemented by any view that will handle activation asynchonously.
    /// This mechanism ensures that unwanted asynchronous activations are always cancelled.
    /// The BeginAsychronousActivation methods registers the IAsynchronousViewActivationListener which calls 
    /// AsynchronousActivationCompleted when an asynchronous activation is either done or failed.
    /// A single instance of this interface manages only asynchronous activation.
    /// If already waiting for the asynchronous activation to complete, BeginAsynchronousActivation semantic is:
    /// ignore any subsequent agument and return silently.  The listener retained is the first one;
    /// do not use this mechanism to try to stack activation listeners.
    /// Notes: Canceled activations do not call AsynchronousActivationCompleted and after Cancellation 
    /// IsWaitingAsynchronousActivationCompletion must be false.
    /// </summary>
    public interface IAsynchronousActivation
    {
        /// <summary>
        /// While an activation is pending, later calls are ignored and the first listener is kept.
        /// </summary>
        void BeginAsynchronousActivation(IAsynchronousViewActivationListener asynchronousViewActivationListener);
        /// <summary>
        /// After cancelling, IsWaitingAsynchronousActivationCompletion must be false, and no
        /// completion callback follows.
        /// </summary>
        void CancelAsynchronousActivation();
        bool IsWaitingAsynchronousActivationCompletion { get; }
    }
}
