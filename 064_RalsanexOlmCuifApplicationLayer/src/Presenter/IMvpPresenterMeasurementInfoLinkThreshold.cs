namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Kernos;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Interface for an presenter for link threshold view
    /// </summary>
    public interface IMvpPresenterMeasurementInfoLinkThreshold : IMvpPresenter
    {
        /// <summary>
        /// Gets the current unit used to display the grid.
        /// </summary>
        /// <returns>current unit as a Unit</returns>
        Unit GetCurrentUnit();
    }
}
