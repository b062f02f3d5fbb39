namespace Ralsanex.FastReporter.OtdrOlm.Enums
{
    /// <summary>
    /// Enumeration to determine which type of measurements are selected
    /// </summary>
    public enum SelectedMeasurementsType
    {
        /// <summary>
        /// Value to determine if Non-FTTx Tx measurements should be selected
        /// </summary>
        NonFtTx,

        /// <summary>
        /// Value to determine if FTTx Tx measurements should be selected
        /// </summary>
        FtTx,

        /// <summary>
        /// Value to determine if Non-FTTx and FTTx Tx measurements should be selected
        /// Only OC2000 support both Tx measurements in a LinkView
        /// </summary>
        Both,
        // No selection, which the iOLM plug-in's view menu (157) tells apart.
        None
    }
}
