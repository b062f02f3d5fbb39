/*
 * Holds link-length limits and a per-wavelength threshold collection as a data contract. The
 * collection is created by the constructor and recreated by OnDeserialized when the payload omits
 * it, while the two length limits start null. Clone shallow-copies, then CloneReferenceMembers
 * replaces every non-null reference with its own clone.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmLinkThresholds")]
    public class LinkThresholds : ICloneable
    {
        LinkThresholdsPerWavelengthCollection thresholdsPerWavelength;               
        Threshold minimumLinkLength;
        Threshold maximumLinkLength;

        public LinkThresholds()
        {
            thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
        }

        public virtual object Clone()
        {
            LinkThresholds cloned = (LinkThresholds)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// Runs on the copy; each field is checked for null because the length limits are optional
        /// and the collection setter also accepts null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (thresholdsPerWavelength != null)
            {
                thresholdsPerWavelength = (LinkThresholdsPerWavelengthCollection)thresholdsPerWavelength.Clone();
            }
            if (minimumLinkLength != null)
            {
                minimumLinkLength = (Threshold)minimumLinkLength.Clone();
            }
            if (maximumLinkLength != null)
            {
                maximumLinkLength = (Threshold)maximumLinkLength.Clone();
            }
        }

        /// <summary>
        /// Needed because deserialization does not run the constructor, so a missing
        /// ThresholdsPerWavelength member would otherwise stay null.
        /// </summary>
        [OnDeserialized, EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            if (thresholdsPerWavelength == null)
            {
                thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
            }
        }	

        [DataMember(IsRequired = false)]
        public LinkThresholdsPerWavelengthCollection ThresholdsPerWavelength
        {
            get { return thresholdsPerWavelength; }
            // Accepts null, unlike LinkResults.Results; the field then stays null until another
            // value is assigned.
            set { thresholdsPerWavelength = value; }
        }
        [DataMember(IsRequired = false)]
        public Threshold MinimumLinkLength
        {
            get { return minimumLinkLength; }
            set { minimumLinkLength = value; }
        }        
        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLength
        {
            get { return maximumLinkLength; }
            set { maximumLinkLength = value; }
        }
    }
}
