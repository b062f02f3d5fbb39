using Com.Dorlerex.Models.SedaX.Measurement.Shared;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.CD
{
    /// <summary>
    /// Pass/fail limits for a chromatic dispersion result, in min/max pairs. They cover lambda
    /// zero, dispersion over the analysis range, dispersion at 1550 nm and at the secondary
    /// wavelength, and the slope at lambda zero.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CD Thresholds")]
    public class CdThreshold
    {
        /// <summary>
        /// Gets or sets Name of the Fiber type
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Standard of the Fiber type
        /// </summary>
        [DataMember]
        public bool Standard { get; set; }

        /// <summary>
        /// Gets or sets Lambda 0 Min threshold
        /// </summary>
        [DataMember]
        public Reference LambdaZeroMin { get; set; }

        /// <summary>
        /// Gets or sets Lambda 0 Max threshold
        /// </summary>
        [DataMember]
        public Reference LambdaZeroMax { get; set; }

        /// <summary>
        /// Gets or sets Lambda0 Uncertainty
        /// </summary>
        [DataMember]
        public Reference LambdaZeroUncertainty { get; set; }

        /// <summary>
        /// Gets or sets Lambda0 Precision
        /// </summary>
        [DataMember]
        public Reference LambdaZeroPrecision { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Min Over Analysis Range threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMinOverAnalysisRange { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Max Over Analysis Range threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMaxOverAnalysisRange { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Min at 1550nm threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMinAt1550 { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Max at 1550nm threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMaxAt1550 { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Coefficient Min at 1550nm threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficientMinAt1550 { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Coefficient Max at 1550nm threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficientMaxAt1550 { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Min at secondary  wavelength threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMinAtSecondary { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Max at secondary wavelength threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionMaxAtSecondary { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Coefficient Min at secondary Wavelength threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficientMinAtSecondary { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Coefficient Max at secondary Wavelength threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficientMaxAtSecondary { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Slope Min at Lambda Zero threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeMinAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Slope Max at Lambda Zero threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeMaxAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Slope Coefficient Min at Lambda Zero threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeMinCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Dispersion Slope Coefficient Max at Lambda Zero threshold value in ps/nm
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeMaxCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets SecondaryWavelengthCoefficientMin
        /// </summary>
        [DataMember]
        public Reference SecondaryWavelengthCoefficientMin { get; set; }

        /// <summary>
        /// Gets or sets SecondaryWavelengthCoefficientMax
        /// </summary>
        [DataMember]
        public Reference SecondaryWavelengthCoefficientMax { get; set; }
    }
}
