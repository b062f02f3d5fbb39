namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Windows.Forms;
    using Ralsanex.Kernos.Instrument;
    
    /// <summary>
    /// Holds the public interface for the UI manager.
    /// </summary>
    internal interface IUIManager
    {
        /// <summary>
        /// Manages Button StartStop measurement
        /// Clears the Trace and starts to Start the measurement
        /// </summary>
        void StartStopMeasurement();

        /// <summary>
        /// Updates the state of the UI based on the values of the requested variables.
        /// In this implementation no parameter validations are done.
        /// </summary>
        void UpdateUIState();

        /// <summary>
        /// Updates the state of the UI based on the values of the requested variables.
        /// In this implementation no parameter validations are done.
        /// </summary>
        /// <param name="isCalibration">the calibration flag</param>
        void UpdateUIState(bool isCalibration);

        /// <summary>
        /// Updates the state of the UI based on the platform instrument state.
        /// </summary>
        /// <param name="instrumentState">the state of the instrument</param>
        /// <param name="isCalibration">the calibration flag</param>
        void UpdateUIState(State instrumentState, bool isCalibration);
        
        /// <summary>
        /// Function to register acquisition specific controls
        /// </summary>
        /// <param name="control">control for registration</param>
        void RegisterAcquisitionControls(Control control);

        /// <summary>
        /// Function to register calibration specific controls
        /// </summary>
        /// <param name="control">control for registration</param>        
        void RegisterCalibrationControls(Control control);

        /// <summary>
        /// Function to deregister acquisition specific controls
        /// </summary>
        /// <param name="control">control for deregistration</param>
        void DeRegisterAcquisitionControls(Control control);

        /// <summary>
        /// Function to deregister calibration specific controls
        /// </summary>
        /// <param name="control">control for deregistration</param>
        void DeRegisterCalibrationControls(Control control);

        /// <summary>
        /// Focuses the tabs
        /// </summary>
        void FocusTabs();

        /// <summary>
        /// This function syncs StatusStrip UI with cached UI model.
        /// </summary>
        void UpdateStatusStripUI();

        /// <summary>
        /// Updates the Acquisition ProgressBar
        /// </summary>
        /// <param name="acquisitionProgressed">progress bar value</param>
        /// <param name="wavelength">wavelength</param>
        void UpdateProgressBar(int acquisitionProgressed, double wavelength);

        /// <summary>
        /// Saves the Olm data to File
        /// </summary>
        /// <param name="text">text</param>
        void SaveToFile(string text);
    }
}
