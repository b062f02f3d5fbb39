/*
 * Groups four range statistics for a fiber: splice loss, connector loss, connector reflectance and
 * fiber section attenuation, each a set of min, max and average strings. Every range is created by
 * a field initializer and recreated by its getter if found null, so readers always get an object,
 * and setters reject null. Clone copies memberwise and then gives the copy its own clone of every
 * range. Changing, say, the copy's splice loss minimum therefore leaves the original's unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name = "CidmiOlmFiberStatistics")]
    public class iOlmFiberStatistics : ICloneable
    {
        /// <summary>
        /// Field initializers run when a constructor is called, but not when a deserializer builds
        /// the object without one. That is why each getter also checks for null.
        /// </summary>
        private iOlmRangeValues spliceLoss = new iOlmRangeValues();
        private iOlmRangeValues connectorLoss = new iOlmRangeValues();
        private iOlmRangeValues connectorReflectance = new iOlmRangeValues();
        private iOlmRangeValues fiberSectionAttenuation = new iOlmRangeValues();

        ///<summary>Default iOlmFiberStatistics constructor.</summary>
        public iOlmFiberStatistics()
        {
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // Right after the memberwise copy, all four range objects are still shared with the
            // original.
            iOlmFiberStatistics cloned = (iOlmFiberStatistics)this.MemberwiseClone();

            // Must run on the copy, where it swaps the shared range references for fresh clones.
            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // iOlmRangeValues.Clone is itself a memberwise copy, which is enough because its Min,
            // Max and Average are strings.
            if (this.spliceLoss != null)
            {
                this.spliceLoss = (iOlmRangeValues)this.spliceLoss.Clone();
            }
            if (this.connectorLoss != null)
            {
                this.connectorLoss = (iOlmRangeValues)this.connectorLoss.Clone();
            }
            if (this.connectorReflectance != null)
            {
                this.connectorReflectance = (iOlmRangeValues)this.connectorReflectance.Clone();
            }
            if (this.fiberSectionAttenuation != null)
            {
                this.fiberSectionAttenuation = (iOlmRangeValues)this.fiberSectionAttenuation.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public iOlmRangeValues SpliceLoss
        {
            get
            {
                // Restores an empty range, with null Min, Max and Average, when deserialization
                // left the field unset.
                if (this.spliceLoss == null)
                {
                    this.spliceLoss = new iOlmRangeValues();
                }
                return this.spliceLoss;
            }
            set
            {
                // Rejecting null keeps the getter's non-null guarantee true after assignment. To
                // clear the values, assign a new empty range instead.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.spliceLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmRangeValues ConnectorLoss
        {
            get
            {
                if (this.connectorLoss == null)
                {
                    this.connectorLoss = new iOlmRangeValues();
                }
                return this.connectorLoss;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.connectorLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmRangeValues ConnectorReflectance
        {
            get
            {
                if (this.connectorReflectance == null)
                {
                    this.connectorReflectance = new iOlmRangeValues();
                }
                return this.connectorReflectance;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.connectorReflectance = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmRangeValues FiberSectionAttenuation
        {
            get
            {
                if (this.fiberSectionAttenuation == null)
                {
                    this.fiberSectionAttenuation = new iOlmRangeValues();
                }
                return this.fiberSectionAttenuation;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.fiberSectionAttenuation = value;
            }
        }
    }
}
