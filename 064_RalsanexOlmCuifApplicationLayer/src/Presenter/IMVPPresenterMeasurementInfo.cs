namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfo interface
    /// <summary>holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfo</summary>
    /// </summary>
    internal interface IMvpPresenterMeasurementInfo : IMvpPresenter
    {
        /// <summary>
        /// Gets a boolean telling if the olm measurement view is activated or not.
        /// </summary>
        bool IsOLMMeasurementViewActivated { get; }

        /// <summary>
        /// Gets a boolean telling if the pm measurement view is activated or not.
        /// </summary>
        bool IsPMMeasurementViewActivated { get; }
    }
}
