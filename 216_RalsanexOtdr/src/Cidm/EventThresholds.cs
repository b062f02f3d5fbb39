/*
 * Groups six Threshold values for link length, connector, splice, splitter and fiber-section
 * checks into one serializable object. The constructor gives each of them a new Threshold. Each
 * property reads and writes its backing field directly with no null guard, so a setter can put
 * null back. Clone makes a memberwise copy and then replaces each non-null Threshold on the copy
 * with that Threshold's own Clone, so the two objects no longer share those references.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrEventThresholds")]
    [Serializable]
    public class EventThresholds : ICloneable
    {
        /// <summary>
        /// The backing fields are kept separate from the properties so that CloneReferenceMembers
        /// can replace them on the copy.
        /// </summary>
        private Threshold minimumLinkLength;
        private Threshold connectorLoss;
        private Threshold connectorReflectance;
        private Threshold spliceLoss;
        private Threshold splitterLoss;
        private Threshold fiberSectionAttenuation;

        #region constructors

        public EventThresholds()
        {
            // Every threshold starts as a new instance, so callers can set limits without creating
            // one first. Data contract deserialization does not run this constructor, so members
            // missing from the data stay null.
            minimumLinkLength = new Threshold();
            connectorLoss = new Threshold();
            connectorReflectance = new Threshold();
            spliceLoss = new Threshold();
            splitterLoss = new Threshold();
            fiberSectionAttenuation = new Threshold();
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (EventThresholds)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// This is called only on the fresh memberwise copy. Each null check keeps a null threshold
        /// null instead of throwing, and each Clone result is cast back to Threshold.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (minimumLinkLength != null)
            {
                minimumLinkLength = (Threshold)minimumLinkLength.Clone();
            }
            if (connectorLoss != null)
            {
                connectorLoss = (Threshold)connectorLoss.Clone();
            }
            if (connectorReflectance != null)
            {
                connectorReflectance = (Threshold)connectorReflectance.Clone();
            }
            if (spliceLoss != null)
            {
                spliceLoss = (Threshold)spliceLoss.Clone();
            }
            if (splitterLoss != null)
            {
                splitterLoss = (Threshold)splitterLoss.Clone();
            }
            if (fiberSectionAttenuation != null)
            {
                fiberSectionAttenuation = (Threshold)fiberSectionAttenuation.Clone();
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// These properties carry the DataMember attribute, so serialization goes through the
        /// accessors rather than the fields.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MinimumLinkLength
        {
            get { return minimumLinkLength; }
            set { minimumLinkLength = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold ConnectorLoss
        {
            get { return connectorLoss; }
            set { connectorLoss = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold ConnectorReflectance
        {
            get { return connectorReflectance; }
            set { connectorReflectance = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold SpliceLoss
        {
            get { return spliceLoss; }
            set { spliceLoss = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold SplitterLoss
        {
            get { return splitterLoss; }
            set { splitterLoss = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold FiberSectionAttenuation
        {
            get { return fiberSectionAttenuation; }
            set { fiberSectionAttenuation = value; }
        }
        #endregion
    }
}
