/*
 * Serializable, data-contract settings for the ADC pipeline patch, the ADC model and the glitch,
 * distortion and undershoot handling. Each property is a plain pass-through to a private field
 * that starts at a nonzero default, except the model name and the undershoot mode. Clone makes a
 * memberwise copy, then calls a virtual hook so subclasses can deep-copy any reference members
 * they add.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
    [Serializable]
    [DataContract(Name = "OtdrAdcPatch")]
    public class AdcPatch : ICloneable
    {
        private double adcPipelinePatchDurationToApply = 20e-9;
        private double adcPipelinePatchFilterBandwidth = 5e6;
        private int adcPipelinePatchTriggerLevel = 400;
        private string adcModel = string.Empty;
        private double relativeGlitchAmplitude = 0.0004;
        private double highSnrMaximumTraceDistortion = 0.05;

        /// <summary>
        /// OptionalField lets binary-serialized data that lacks this field still deserialize,
        /// leaving it at zero.
        /// </summary>
        [OptionalField] private int undershootCorrectionMode;

        public AdcPatch()
        {
        }

        #region ICloneable Implementation

        /// <overloads>
        /// Returns a clone of this instance.
        /// </overloads>
        /// <summary>
        /// Creates a shallow copy of the object.
        /// </summary>
        /// <seealso cref="M:System.Object.MemberwiseClone" />
        public virtual object Clone()
        {
            // The memberwise copy already duplicates every field declared here, since they are all
            // values or immutable strings.
            var clone = (AdcPatch)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Empty here; a subclass overrides it to copy its own reference-type fields onto the
        /// clone.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Unit attribute marks this value as seconds; the default is 20e-9, which is 20 ns.
        /// </summary>
        [Unit(Unit.s)]
        [DataMember(IsRequired = false)]
        public double AdcPipelinePatchDurationToApply
        {
            get { return adcPipelinePatchDurationToApply; }
            set { adcPipelinePatchDurationToApply = value; }
        }

        [Unit(Unit.Hz)]
        [DataMember(IsRequired = false)]
        public double AdcPipelinePatchFilterBandwidth
        {
            get { return adcPipelinePatchFilterBandwidth; }
            set { adcPipelinePatchFilterBandwidth = value; }
        }

        /// <summary>
        /// No unit attribute here; the default level is 400.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AdcPipelinePatchTriggerLevel
        {
            get { return adcPipelinePatchTriggerLevel; }
            set { adcPipelinePatchTriggerLevel = value; }
        }

        [DataMember(IsRequired = false)]
        public string AdcModel
        {
            // The getter and setter both turn null into an empty string, so readers never see null
            // from this property.
            get { return adcModel ?? string.Empty; }
            set { adcModel = value ?? string.Empty; }
        }

        [DataMember(IsRequired = false)]
        public double RelativeGlitchAmplitude
        {
            get { return relativeGlitchAmplitude; }
            set { relativeGlitchAmplitude = value; }
        }

        [DataMember(IsRequired = false)]
        public double HighSnrMaximumTraceDistortion
        {
            get { return highSnrMaximumTraceDistortion; }
            set { highSnrMaximumTraceDistortion = value; }
        }

        [DataMember(IsRequired = false)]
        public int UndershootCorrectionMode
        {
            get { return undershootCorrectionMode; }
            set { undershootCorrectionMode = value; }
        }

        #endregion
    }
}
