using System;
using System.Linq;
using Ralsanex.Kernos;
using System.Runtime.Serialization;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Configuration and results of a side by side reference.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexSideBySideOneCord")]
    public class SimplexSideBySideOneCord : Reference
    {
        #region DataMembers
        /// <summary>
        /// Reference length of the unit
        /// </summary>
        [DataMember(IsRequired = false)]
        public Acquisition ReferenceLength
        {
            get
            {
                // Created on first read, so ReferenceLength never returns null.
                if (this.referenceLength == null)
                    this.referenceLength = new Acquisition();

                return this.referenceLength;
            }

            set { this.referenceLength = value;}
        }
        private Acquisition referenceLength;

        /// <summary>
        /// Reference loss of the unit
        /// </summary>
        [DataMember(IsRequired = false)]
        public Acquisition ReferenceLoss
        {
            get
            {
                if (this.referenceLoss == null)
                    this.referenceLoss = new Acquisition();

                return this.referenceLoss;
            }

            set { this.referenceLoss = value; }
        }
        private Acquisition referenceLoss;

        /// <summary>
        /// Results of Side by Side
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexSideBySideOneCordResultsCollection Results
        {
            get 
            {
                // Unlike SimplexLoopback.Results, this getter creates the collection on first
                // read, so it is never null.
                if(this.results == null)
                    this.results = new SimplexSideBySideOneCordResultsCollection();

                return this.results; 
            }

            set { this.results = value;}
        }
        private SimplexSideBySideOneCordResultsCollection results;

        /// <summary>
        /// Indicates whether the acquisition is correctly made or not.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Indicates whether at least one step has been skipped.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsAtLeastOneStepSkipped { get; set; }

        /// <summary>
        /// Indicates whether the Loopback was acquired on this unit, or the unit on the other end of the fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsRemoteOrlLoopback { get; set; }
        #endregion

        #region constructors
        /// <summary>
        /// Builds a simplex side by side reference.
        /// </summary>
        public SimplexSideBySideOneCord()
            : base()
        {
        }

        /// <summary>
        /// Builds a simplex side by side reference from an OltsxSideBySideOneCord.
        /// </summary>
        public SimplexSideBySideOneCord(Oltsx.SimplexSideBySideOneCord oltsxReference)
            : base(oltsxReference)
        {
            // IsCompleted, IsAtLeastOneStepSkipped and IsRemoteOrlLoopback are not copied here and
            // keep their defaults unless the base constructor sets them.
            this.Results = new SimplexSideBySideOneCordResultsCollection(oltsxReference.Results);
            this.ReferenceLength = Olts.OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength);
            this.ReferenceLoss = Olts.OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss);
        }

        /// <summary>
        /// Builds a simplex side by side reference from an OltsxSideBySideOneCord.
        /// </summary>
        public SimplexSideBySideOneCord(Oltsx.SimplexSideBySideOneCord oltsxReference, Double waveLength)
            : base(oltsxReference)
        {
            this.Results = new SimplexSideBySideOneCordResultsCollection(oltsxReference.Results);
            // The wavelength overload applies only to the two acquisitions; Results is converted
            // without it.
            this.ReferenceLength = Olts.OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength, waveLength);
            this.ReferenceLoss = Olts.OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss, waveLength);
        }

        /// <summary>
        /// Clone the object members that are not value objects.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // The fields are read directly so that a member that was never created stays null in
            // the copy.
            base.CloneReferenceMembers();
            if (this.referenceLength != null)
                this.referenceLength = (Acquisition)this.referenceLength.Clone();

            if (this.referenceLoss != null)
                this.referenceLoss = (Acquisition)this.referenceLoss.Clone();
            
            if (this.results != null)
                this.results = (SimplexSideBySideOneCordResultsCollection)this.results.Clone();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Convert into OLTSX object
        /// </summary>
        /// <returns>SimplexSideBySideOneCord</returns>
        public Oltsx.SimplexSideBySideOneCord ToOltsx()
        {
            // The flags on this type are not set in this initializer; only FillOltsxReference can
            // carry them over.
            Oltsx.SimplexSideBySideOneCord result = new Oltsx.SimplexSideBySideOneCord
            {
                Results=this.Results.ToOltsx(),
                ReferenceLength=Olts.JsonToOltsConverter.ConvertCidmAcquisition(this.ReferenceLength),
                ReferenceLoss=Olts.JsonToOltsConverter.ConvertCidmAcquisition(this.ReferenceLoss),
            };
            // This runs after the initializer, so a field also written by FillOltsxReference ends
            // up with its value.
            this.FillOltsxReference(result);
            return result;
        }
        #endregion
}
}
