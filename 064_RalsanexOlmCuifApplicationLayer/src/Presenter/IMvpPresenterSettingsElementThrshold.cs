namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Interface for an presenter element view.
    /// </summary>
    public interface IMvpPresenterSettingsElementThrshold : IMvpPresenter
    {
        /// <summary>
        /// Set the thresholds back to the default
        /// </summary>
        void RestoreDefaults();

        /// <summary>
        /// Gets or sets a value indicating whether the key is pressed or not.
        /// </summary>
        /// <value>key press flag</value>
        bool IsKeyPressed { get; set; }

        /// <summary>
        /// Gets a boolean telling if the grid is editable.
        /// </summary>
        bool IsDataEditable { get; }
    }
}
