using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Enumeration of different lost events types.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:EnumeratorItemCanMatchTypeName", Justification = "Ignored because it is not GUI")]
    [DataContract(Name = "OtdrAcquisitionDataLocalErrorType")]
    public enum AcquisitionDataLocalErrorType
    {
        /// <summary>
        /// Characterizes not applicable.
        /// </summary>
        [EnumMember]
        NotApplicable = 0,
        /// <summary>
        /// Characterizes lost event tails estimation.
        /// </summary>
        [EnumMember]
        EstimatedTailing = 1,
        /// <summary>
        /// Characterizes correction of sampling error at the middle of the adc dynamic signal.
        /// </summary>
        [EnumMember]
        AdcPatchAmplitude = 2,
        /// <summary>
        /// Characterizes peak estimation for lost fresnel peak.
        /// </summary>
        [EnumMember]
        EstimatedFresnelPeakValue = 3,
        /// <summary>
        /// Characterizes incomplete avalanche photo diode protection signal.
        /// </summary>
        [EnumMember]
        ApdProtection = 4,
        /// <summary>
        /// Characterizes mask zone correction.
        /// </summary>
        [EnumMember]
        MaskZone = 5,
        /// <summary>
        /// Characterizes avalanche photo diode current value estimation with low gain.
        /// </summary>
        [EnumMember]
        ApdCurrentMeasurement = 6,
        /// <summary>
        /// Characterizes avalanche photo diode differential gain measurement.
        /// </summary>
        [EnumMember]
        ApdDiffGain = 7,
        /// <summary>
        /// Characterizes the signal fitting precision.
        /// </summary>
        [EnumMember]
        PeakFit = 8,
        /// <summary>
        /// Characterizes sample saturation mask correction
        /// </summary>
        [EnumMember]
        SaturationMaskThreshold = 9,
        /// <summary>
        /// Characterizes lost event tails correction.
        /// </summary>
        [EnumMember]
        DifferentialGainTailing = 10,
        /// <summary>
        /// Characterizes avalanche photo diode current measurement correction.
        /// </summary>
        [EnumMember]
        ApdCurrentStitchedMeasurement = 11,
        /// <summary>
        /// Characterizes reflectance oscillation mask correction
        /// </summary>
        [EnumMember]
        ReflectanceOscillationMaskThreshold = 12,
        /// <summary>
        /// Characterizes low gain peak measurement.
        /// </summary>
        [EnumMember]
        LowGainPeakMeasurement = 13,
        /// <summary>
        /// Characterizes normalization of main gain.
        /// </summary>
        [EnumMember]
        NormalizationMain = 14,
        /// <summary>
        /// Characterizes normalization of differential gain.
        /// </summary>
        [EnumMember]
        NormalizationDiffGain = 15,
        /// <summary>
        /// Characterizes undershoot mask correction
        /// </summary>
        [EnumMember]
        UndershootMaskThreshold = 16,
        /// <summary>
        /// Characterizes gain error of transimpedance amplified avalanche photo diode.
        /// </summary>
        [EnumMember]
        VapdGainError = 17,
        /// <summary>
        /// Characterizes Rayleigh back scattering with low gain.
        /// </summary>
        [EnumMember]
        RbsLevel = 18,
    }
}
