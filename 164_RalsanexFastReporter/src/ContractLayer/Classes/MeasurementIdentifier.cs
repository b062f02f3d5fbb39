#region Using directives


#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Identifies a measurement by its measurement id and the name of its file. The measurement's
    /// TestFile must not be null.
    /// </summary>
    public class MeasurementIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the MeasurementIdentifier class
        /// </summary>
        /// <param name="measurement"> Param is used to get measurement ID and file name</param>
        public MeasurementIdentifier(IMeasurement measurement)
        {
            // A measurement without window info gets the id "0", so all such measurements in one
            // file compare as equal.
            if (measurement.MeasurementWindowInfo != null)
            {
                MeasurementId = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
            }
            else
            {
                MeasurementId = "0";
            }

            FileName = measurement.TestFile.FileName;
        }

        /// <summary>
        /// Gets the Measurement Id
        /// </summary>
        public string MeasurementId { get; }

        /// <summary>
        /// Gets the filename
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// This method compares MeasurementId and filename
        /// </summary>
        /// <param name="measurement">Param is used to extract ID and filename</param>
        /// <returns>True if a measurement has same MeasurementId and Filename</returns>
        public bool EqualIdentifier(IMeasurement measurement)
        {
            bool result = false;

            // Uses the same "0" fallback as the constructor so that both sides are derived the
            // same way.
            string measurementId = measurement.MeasurementWindowInfo != null
                ? measurement.MeasurementWindowInfo.MeasurementId.DisplayValue
                : "0";

            // Ordinal string comparison on both the id and the file name.
            if (MeasurementId == measurementId &&
                FileName == measurement.TestFile.FileName)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The plug-ins also keep a threshold's identifier as the text of its measurement id followed by its file
        /// name, and read it back as that text.
        /// </summary>
        private MeasurementIdentifier(string identifier)
        {
            MeasurementId = identifier;
            FileName = string.Empty;
        }

        public static implicit operator MeasurementIdentifier(string identifier)
        {
            return identifier == null ? null : new MeasurementIdentifier(identifier);
        }

        public static explicit operator string(MeasurementIdentifier identifier)
        {
            return identifier == null ? null : identifier.MeasurementId + identifier.FileName;
        }
    }
}
