namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Kernos;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterTestParameters interface
    /// </summary>
    public interface IMvpPresenterTestParameters : IMvpPresenter
    {
        /// <summary>
        /// Get the current unit in use
        /// </summary>
        /// <returns>Currently used unit</returns>
        Unit GetCurrentUnit();
        
        /// <summary>
        /// Update the fiberActivationState on the UI component.
        /// This method has been added for dependancy on Launch Fiber Length
        /// </summary>
        /// <param name="launchFiberActivationState">Launch Fiber Activation State</param>
        void UpdateLaunchFiberActivationState(bool launchFiberActivationState);

        /// <summary>
        /// Update the fiberActivationState on the UI component
        /// This method has been added for dependancy on Receive Fiber Length
        /// </summary>
        /// <param name="recieveFiberActivationState">Receive Fiber Activation State</param>
        void UpdateRecieveFiberActivationState(bool recieveFiberActivationState);
    }
}
