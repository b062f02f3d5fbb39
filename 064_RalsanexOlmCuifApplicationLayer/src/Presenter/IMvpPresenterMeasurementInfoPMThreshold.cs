namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;
    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfoPMThreshold interface
    /// <summary>holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterMeasurementInfoPMThreshold</summary>
    /// </summary>
    internal interface IMvpPresenterMeasurementInfoPMThreshold : IMvpPresenter
    {
        /// <summary>
        /// Set the wavelengths available for Power Meter
        /// </summary>
        /// <param name="wavelengthList"> list of wavelengths</param>
        void SetPowerMeterWavelengths(FixedDataElement<string> wavelengthList);
    }
}
