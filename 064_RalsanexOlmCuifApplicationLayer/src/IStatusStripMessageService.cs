namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Holds the public interface for the Statuc Strip Message Service.
    /// </summary>
    public interface IStatusStripMessageService
    {
        /// <summary>
        /// Sets the status strip message. 
        /// </summary>
        string MessageText { get; set; }

        /// <summary>
        /// Sets the File Name for status strip message. 
        /// </summary>
        string FileNameText { get; set; }

        /// <summary>
        /// Sets the Full File Name for status strip message. 
        /// </summary>
        string FullFileNameText { get; set; }

        /// <summary>
        /// This method syncs loaded UI Text with cached statusStripMessageService
        /// </summary>
        void UpdateStatusStripUI();

        /// <summary>
        /// Displays progress bar on statusstat page on acquisition
        /// </summary>
        /// <param name="acquisitionProgressed">Progressed wavelength</param>
        /// <param name="wavelength">wavelength</param>
        void DisplayProgressBarWithCurrentWavelength(int acquisitionProgressed, double wavelength);
    }
}
