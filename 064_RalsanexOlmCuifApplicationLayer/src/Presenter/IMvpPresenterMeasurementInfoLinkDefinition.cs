namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Interface for the presenter of the link definition page of the measurement information settings.
    /// </summary>
    public interface IMvpPresenterMeasurementInfoLinkDefinition : IMvpPresenter
    {
    }
}
