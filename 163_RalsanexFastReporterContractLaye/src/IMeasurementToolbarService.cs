namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// MeasurementToolbarSerivce interface to handle measurement toolbar or ribbonrelated stuffs.
	/// </summary>
	public interface IMeasurementToolbarService
    {
        /// <summary>
        /// Main Measurement selected on the main measurement toolbar or combobox.
        /// </summary>
        IMeasurement MainMeasurement { get; set; }

        /// <summary>
        /// Reference Measurement selected on the main measurement toolbar or combobox.
        /// </summary>
        IMeasurement ReferenceMeasurement { get; set; }

        /// <summary>
        /// Event handler to be subscribed whenever the Main Measurement selection changer.
        /// </summary>
        event System.EventHandler MainMeasurementSelectionChanged;

        /// <summary>
        /// Event handler to be subscribed whenever the Reference Measurement selection changer.
        /// </summary>
        event System.EventHandler ReferenceMeasurementSelectionChanged;

        /// <summary>
        /// Event handler to be subscribed whenever the measurement windows changed.
        /// </summary>
        event System.EventHandler MeasurementsOrderChanged;
    }
}
