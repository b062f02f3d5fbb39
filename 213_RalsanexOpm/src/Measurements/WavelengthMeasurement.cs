namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// A Power and optional Reference Measurement for the specified wavelength
    /// </summary>
    public class WavelengthMeasurement
    {
        /// <summary>
        /// Initializes the WavelengthMeasurement
        /// </summary>
        public WavelengthMeasurement()
        {
        }

        /// <summary>
        /// Initializes the WavelengthMeasurement from another object
        /// </summary>
        /// <param name="wavelengthMeasurement">Other Wavelength Measurement to use as the source.</param>
        public WavelengthMeasurement(WavelengthMeasurementJsonModel wavelengthMeasurement)
        {
            // Copies the serialized fields one to one; ToDataModel is the inverse mapping.
            Wavelength = wavelengthMeasurement.Wavelength;
            Validity = wavelengthMeasurement.Validity;
            Value = wavelengthMeasurement.Value;
        }

        #region Public Properties

        /// <summary>
        /// The wavelength of the result
        /// </summary>
        public int Wavelength { get; set; }

        /// <summary>
        /// The validity of the result
        /// </summary>
        public Validity Validity { get; set; }

        /// <summary>
        /// The value of the result
        /// </summary>
        public double Value { get; set; }

        #endregion

        /// <summary>
        /// Builds a new model each call, so later edits to this object do not change a model
        /// already returned.
        /// </summary>
        public WavelengthMeasurementJsonModel ToDataModel()
        {
            return new WavelengthMeasurementJsonModel()
            {
                Wavelength = Wavelength,
                Validity = Validity,
                Value = Value
            };
        }
    }
}
