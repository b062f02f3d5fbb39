namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// This is the common data object for the entire process which includes steps , selected options and more.
    /// </summary>
    public class AutoNamingData
    {
        /// <summary>
        /// Flag to indicate whether the new fiiles is to be named after the first measurement file actually read into fastest. 
        /// One of the three naming options
        /// </summary>
        public bool UseFirstOriginalFileName { get; set; }

        /// <summary>
        /// Flag to indicate whether the new fiiles is to be named after the second measurement file actually read into fastest
        /// One of the three naming options
        /// </summary>
        public bool UseSecondOriginalFileName { get; set; }

        /// <summary>
        /// Flag to indicate whether the new fiiles is to be named after the selected identifers. 
        /// One of the three naming options
        /// </summary>
        public bool UseIdentifiers { get; set; }

        /// <summary>
        /// Flag indicating whether wavelength information to be used in file naming.
        /// </summary>
        public bool UseMeasurementWavelength { get; set; }

        /// <summary>
        /// Flag indicating whether to display the wavelength checkbox.
        /// </summary>
        public bool DisplayWavelengthCheckbox { get; set; }

        /// <summary>
        /// Separator to be used in separating identifier names
        /// </summary>
        public string Separator { get; set; }

        /// <summary>
        /// Flag to indicate whether to add direction information to new name.
        /// </summary>
        public bool UseDirection { get; set; }

        /// <summary>
        /// Direction selected by the user
        /// </summary>
        internal DirectionClassification Direction { get; set; }

        /// <summary>
        /// Directory location to save loopback measurements
        /// </summary>
        public string SaveAt { get; set; }
    }
}
