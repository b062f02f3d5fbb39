namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Results for one wavelength: measured values stored as strings, each with its own Verdict.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmLinkResult")]
    public class LinkResult : ICloneable {
        private LinkResultDeviation deviation;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LinkResult() {
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // The strings and Verdict values are copied by MemberwiseClone. Only Deviation is an
            // object that needs its own clone.
            LinkResult clone = (LinkResult)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // Deviation is optional. When it is null it stays null in the clone and is left out of
            // the serialized output.
            if (this.deviation != null)
                this.deviation = (LinkResultDeviation)this.deviation.Clone();
        }

        /// <summary>
        /// The wavelength for which the link result values are reported.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        /// <summary>
        /// The link loss at the wavelength in dB.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Loss { get; set; }

        /// <summary>
        /// The pass/fail verdict for the link loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict LossVerdict { get; set; }

        /// <summary>
        /// The link orl at the wavelength in dB
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Orl { get; set; }
        
        /// <summary>
        /// The pass/fail verdict for the link orl.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict OrlVerdict { get; set; }

        /// <summary>
        /// The link propagation delay at the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PropagationDelay { get; set; }

        /// <summary>
        /// The link result deviation parameter.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue=false)]
        public LinkResultDeviation Deviation {
            get {
                return this.deviation;
            }
            set {
                this.deviation = value;
            }
        }
        /// <summary>
        /// The average splice loss of the link in dB/km over 1 km.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AverageSpliceLoss { get; set; }

        /// <summary>
        /// The pass/fail verdict for the average splice loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict AverageSpliceLossVerdict { get; set; }
        
        /// <summary>
        /// The maximum front end loss of the link at the given wavelength in dB.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FrontEndLoss { get; set; }

        /// <summary>
        /// The pass/fail verdict for the front end loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict FrontEndLossVerdict { get; set; }
    }
}
