/*
 * Carries the settings a measurement was run with. These include the wavelengths used, the
 * required and actual launch, receive and loop fiber lengths, mode, channel and frequency strings,
 * detection options, and optional specialized test parameters. Clone copies the object memberwise
 * and then gives the copy its own wavelength array.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmiOlmMeasurementParameters")]
    public class iOlmMeasurementParameters : ICloneable
    {
        ///<summary>Default iOlmMeasurementParameters constructor.</summary>
        public iOlmMeasurementParameters()
        {
            // This empty default applies only when the constructor is called. An instance built by
            // a deserializer with no Frequency element keeps null, so readers should handle both
            // values.
            this.Frequency = string.Empty;
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            iOlmMeasurementParameters cloned = (iOlmMeasurementParameters)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // Array.Clone makes a shallow copy, which is enough because strings are immutable.
            // Setting an element of the copy, for example index 0, leaves the original array's
            // entry unchanged.
            if (this.WavelengthsUsed != null)
            {
                this.WavelengthsUsed = (string[])this.WavelengthsUsed.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public string[] WavelengthsUsed { get; set; }

        [DataMember(IsRequired = false)]
        public bool LaunchFiberLengthRequired { get; set; }

        [DataMember(IsRequired = false)]
        public bool LoopFiberLengthRequired { get; set; }

        [DataMember(IsRequired = false)]
        public bool ReceiveFiberLengthRequired { get; set; }

        [DataMember(IsRequired = false)]
        public string LaunchFiberLength { get; set; }

        [DataMember(IsRequired = false)]
        public string ReceiveFiberLength { get; set; }

        [DataMember(IsRequired = false)]
        public string LoopLength { get; set; }

        [DataMember(IsRequired = false)]
        public string Optimode { get; set; }

        [DataMember(IsRequired = false)]
        public bool iCERT { get; set; }

        /// <summary>
        /// The wire name is ITUChannel while the property is named ItuChannel. The attribute keeps
        /// the serialized spelling independent of the C# name.
        /// </summary>
        [DataMember(Name = "ITUChannel", IsRequired = false)]
        public string ItuChannel { get; set; }

        [DataMember(IsRequired = false)]
        public string Frequency { get; set; }

        [DataMember(IsRequired = false)]
        public string MacrobendDetectionThreshold { get; set; }

        [DataMember(IsRequired = false)]
        public bool CouplerDetection { get; set; }

        [DataMember(IsRequired = false)]
        public bool AutoWavelengths { get; set; }

        /// <summary>
        /// Omitted from the serialized output when it is null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public OlxSpecializedTestParameters SpecializedTests { get; set; }
    }
}
