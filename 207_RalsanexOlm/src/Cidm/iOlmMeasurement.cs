/*
 * Represents one complete measurement. It holds the measurement type, a global deviation verdict,
 * the run parameters, a collection of elements, diagnostics, optional thresholds, link definition,
 * worst deviation and PON details, a live fiber power string, and Opm results and thresholds.
 * Parameters, Elements and Diagnostics are created by the constructor, rebuilt by their getters
 * when null and protected against null assignment. Thresholds, LinkDefinition, WorstDeviation and
 * PonDetails are optional and may be null. Clone makes a memberwise copy and then replaces, on the
 * copy, each non-null one of the seven private references with its own clone, which for thresholds
 * and link definitions continues into their nested members.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Unlike the other contracts here, this name has no Cidm prefix. Changing it changes the name
    /// written to and expected in serialized data.
    /// </summary>
    [Serializable]
    [DataContract(Name = "iOlmMeasurement")]
    public class iOlmMeasurement : ICloneable
    {
        /// <summary>
        /// Backing fields for the object-valued properties. thresholds, linkDefinition,
        /// worstDeviation and ponDetails have no default and stay null until assigned.
        /// </summary>
        private iOlmMeasurementParameters   parameters;
        private iOlmThresholds              thresholds;
        private iOlmLinkDefinition          linkDefinition;
        private iOlmElementCollection       elements;
        private iOlmWorstDeviation          worstDeviation;
        private iOlmPonDetails              ponDetails;
        private iOlmDiagnosticCollection    diagnostics;

        #region " Initialization "

        ///<summary>Default iOlmMeasurement constructor.</summary>
        public iOlmMeasurement()
        {
            // Only the three always-present parts are created here.
            this.parameters = new iOlmMeasurementParameters();
            this.elements = new iOlmElementCollection();
            this.diagnostics = new iOlmDiagnosticCollection();
        }

        #endregion

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // Immediately after the memberwise copy, every reference is still shared with the
            // original.
            iOlmMeasurement cloned = (iOlmMeasurement)this.MemberwiseClone();

            // Runs on the copy, so the original's members are left as they are.
            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each member is cloned only when present, so a null thresholds or link definition
            // stays null in the copy.
            if (this.parameters != null)
            {
                this.parameters = (iOlmMeasurementParameters)this.parameters.Clone();
            }
            if (this.thresholds != null)
            {
                // iOlmThresholds.Clone in turn clones its per-wavelength collection, deviation,
                // demarcation section and loss budget delta, wherever they are non-null.
                this.thresholds = (iOlmThresholds)this.thresholds.Clone();
            }
            if (this.linkDefinition != null)
            {
                // iOlmLinkDefinition.Clone replaces its three collections with their clones.
                this.linkDefinition = (iOlmLinkDefinition)this.linkDefinition.Clone();
            }
            if (this.elements != null)
            {
                this.elements = (iOlmElementCollection)this.elements.Clone();
            }
            if (this.worstDeviation != null)
            {
                this.worstDeviation = (iOlmWorstDeviation)this.worstDeviation.Clone();
            }
            if (this.ponDetails != null)
            {
                // iOlmPonDetails.Clone is a memberwise copy whose hook does nothing.
                this.ponDetails = (iOlmPonDetails)this.ponDetails.Clone();
            }
            if (this.diagnostics != null)
            {
                this.diagnostics = (iOlmDiagnosticCollection)this.diagnostics.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public iOlmMeasurementType MeasurementType { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict GlobalDeviationVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public iOlmMeasurementParameters Parameters
        {
            get
            {
                if (this.parameters == null)
                {
                    this.parameters = new iOlmMeasurementParameters();
                }
                return this.parameters;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.parameters = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmThresholds Thresholds
        {
            get
            {
                // Returns null when no thresholds were set. Unlike Parameters, there is no lazy
                // default here.
                return this.thresholds;
            }
            set
            {
                this.thresholds = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmLinkDefinition LinkDefinition
        {
            get
            {
                return this.linkDefinition;
            }
            set
            {
                this.linkDefinition = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmElementCollection Elements
        {
            get
            {
                if (this.elements == null)
                {
                    this.elements = new iOlmElementCollection();
                }
                return this.elements;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.elements = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmWorstDeviation WorstDeviation
        {
            get
            {
                return this.worstDeviation;
            }
            set
            {
                this.worstDeviation = value;
            }
        }

        /// <summary>
        /// With EmitDefaultValue set to false, a null PonDetails is left out of the serialized
        /// output instead of being written as an empty element.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public iOlmPonDetails PonDetails
        {
            get
            {
                return ponDetails;
            }
            set
            {
                ponDetails = value;
            }
        }
        [DataMember(IsRequired = false)]
        public iOlmDiagnosticCollection Diagnostics
        {
            get
            {
                // Lazy fallback for a field that deserialization left null.
                if (this.diagnostics == null)
                {
                    this.diagnostics = new iOlmDiagnosticCollection();
                }
                return this.diagnostics;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.diagnostics = value;
            }
        }
        [DataMember(IsRequired = false)]
        public string LiveFiberPower { get; set; }

        [DataMember(IsRequired = false)]
        public OpmResults OpmResults { get; set; }

        [DataMember(IsRequired = false)]
        public OpmThresholds OpmThresholds { get; set; }
    }
}
