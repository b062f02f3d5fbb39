namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfoElementThrshold interface
    /// <summary>holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfoElementThrshold</summary>
    /// </summary>
    public interface IMvpPresenterMeasurementInfoElementThrshold : IMvpPresenter
    {
        /// <summary>
        /// Gets a boolean telling if the grid is editable.
        /// </summary>
        bool IsDataEditable { get; }
    }
}
