using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides Cidm acquisition data of a measurement.
    /// </summary>
    [Description("The order is to be defined")]
    [Serializable]
    [DataContract(Name = "AcquisitionData")]
    public class AcquisitionData : ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            AcquisitionData acquisitionData = (AcquisitionData)MemberwiseClone();
            acquisitionData.CloneReferenceMembers();
            return acquisitionData;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.Samples != null)
            {
                // Array.Clone copies the UInt16 values themselves, so the clone's samples are
                // independent of the source.
                this.Samples = (UInt16[])this.Samples.Clone();
            }

            if (this.OpticalConstants != null)
            {
                // The optical constants are copied through their own Clone, so how deep that copy
                // goes depends on OpticalConstantCollection.
                this.OpticalConstants = (OpticalConstantCollection)this.OpticalConstants.Clone();
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the Samples.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Raw data.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Sample)]
        public UInt16[] Samples
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sampling period.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Sampling period in seconds.  The Sampling Period is the number of seconds between each consecutive Sample - that is, the spacing of the Samples[] in the time dimension."
            )]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double SamplingPeriod
        {
            // Time values here are in seconds. For example, 20000 samples spaced 1e-5 s apart span
            // 0.2 s.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the used portion start.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Start of portion of acquisition used for calculations.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double UsedPortionStart
        {
            // The start and end of the used portion are not checked against Duration or against
            // each other.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the used portion end.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("End of portion of acquisition used for calculations.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double UsedPortionEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the duration of the acquisition in seconds.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Duration of the acquisition in seconds.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double Duration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the filter type.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Filter content.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Frequency)]
        [Ralsanex.Kernos.Annotations.Enumeration(
            "LPF_TRANSPARENT", "LPF_1_15KHz", "LPF_2_4KHz", "LPF_6_1KHz", "HPF_176_5HZ", "BPF_2KHz_60Hz", "BPF_176_5HZ_60HZ",
            "BPF_1_15KHz_60Hz", "BPF_138_51Hz_34_12Hz", "LPF_6_1KHz_space"
            )]
        public string FilterType
        {
            // The enumeration annotation lists the accepted names, but any string can be stored.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the electric constant of the detector used for acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "The electric constant of the detector used for acquisition.  Can not be negative.  On an electrical link, this value would be 0.0.  On an optical link, this value will be positive and represent the noise observed with a black optical detector."
            )]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double ElectricConstant
        {
            // The description states this value must not be negative and is 0.0 on an electrical
            // link; the setter does not enforce either.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the noise level measured right before this acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The noise level measured right before this acquisition.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double NoiseLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bandwidth.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Bandwidth of the acquisition in Hz.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Frequency)]
        public double Bandwidth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the detector used for acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Name of the detector used for acquisition.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.UnitCode)]
        public string DetectorName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the calibrated delay.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Delay inserted by the detector.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double CalibratedDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the optical constants used for acquisition calculations.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Optical constants used for acquisition calculations.")]
        public OpticalConstantCollection OpticalConstants
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the scale used for acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Scale of the acquisition.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.UnitCode)]
        [Ralsanex.Kernos.Annotations.Enumeration("-1", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11")]
        public int ScaleUsed
        {
            // The annotation lists -1 through 11 as the valid values, but the setter accepts any
            // int.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sampling delay.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Delay inserted at the time of the acquisition or the Sampling Period. Positive delay means shifting of the acquisition towards its start, negative towards its end."
            )]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double SamplingDelay
        {
            // Sign convention: a positive delay shifts the acquisition toward its start and a
            // negative one toward its end.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the modulated ratio.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Ratio of modulated parameter. On source, modulated source amplitude. On receiver, ratio of power of frequency fmod to power of DC bias. Irrelevant for retroreflection acquisition."
            )]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double ModulatedRatio
        {
            get;
            set;
        }
        #endregion
    }
}
