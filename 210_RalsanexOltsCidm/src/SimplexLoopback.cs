using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Configuration and results of a simplex loopback reference acquisition.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexLoopback")]
    public class SimplexLoopback : Reference
    {
        #region constructor
        /// <summary>
        /// Initialize a new SimplexLoopback.
        /// </summary>
        public SimplexLoopback()
        {
            // A fresh instance gets its own LinkId; the constructors that load from the exchange
            // format overwrite it with the stored one.
            results = new SimplexLoopbackResultsCollection();
            LinkId = Guid.NewGuid().ToString();
        }
        #endregion

        #region DataMembers
        /// <summary>
        /// Properties of the UnitA.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexLoopbackOneSide UnitA
        {
            get
            {
                // The field is created on first read, so UnitA never returns null, even after null
                // is assigned or after deserialization leaves it unset.
                if (unitA == null)
                    unitA = new SimplexLoopbackOneSide();

                return unitA;
            }

            set { unitA = value; }
        }
        private SimplexLoopbackOneSide unitA;

        /// <summary>
        /// Properties of the UnitB.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexLoopbackOneSide UnitB
        {
            get
            {
                if (unitB == null)
                    unitB = new SimplexLoopbackOneSide();

                return unitB;
            }

            set { unitB = value; }
        }
        private SimplexLoopbackOneSide unitB;
        
        /// <summary>
        /// Simplex loopback acquisition results
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexLoopbackResultsCollection Results 
        { 
            // Unlike UnitA and UnitB, this getter creates nothing, so Results can be null after
            // deserialization or after null is assigned.
            get { return results; } 
            set { results = value; } 
        }
        private SimplexLoopbackResultsCollection results;

        /// <summary>
        /// Links unit a and b
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LinkId { get; set; }

        /// <summary>
        /// Identify the other unit
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OtherUnitLinkId { get; set; }

        /// <summary>
        /// is Completed or not yet
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }
        #endregion

        #region constructors

        /// <summary>
        /// Builds a simplex loopback.
        /// </summary>
        public SimplexLoopback(Oltsx.SimplexLoopback oltsxReference) : base(oltsxReference)
        {
            // Only the exchange constructors copy IsCompleted and LinkId from the source; the base
            // constructor loads the rest of the reference fields.
            this.IsCompleted = oltsxReference.IsCompleted;
            this.LinkId = oltsxReference.LinkId;
            this.OtherUnitLinkId = oltsxReference.OtherUnitLinkId;
            this.UnitA = new SimplexLoopbackOneSide(oltsxReference.UnitA);
            this.UnitB = new SimplexLoopbackOneSide(oltsxReference.UnitB);
            this.Results = new SimplexLoopbackResultsCollection(oltsxReference.Results);
        }

        /// <summary>
        /// Builds a simplex loopback.
        /// </summary>
        public SimplexLoopback(Oltsx.SimplexLoopback oltsxReference, Double waveLength)
            : base(oltsxReference)
        {
            this.IsCompleted = oltsxReference.IsCompleted;
            this.LinkId = oltsxReference.LinkId;
            this.OtherUnitLinkId = oltsxReference.OtherUnitLinkId;
            // The wavelength is passed down to each side's conversion, while Results is converted
            // without it, as in the single-argument constructor.
            this.UnitA = new SimplexLoopbackOneSide(oltsxReference.UnitA, waveLength);
            this.UnitB = new SimplexLoopbackOneSide(oltsxReference.UnitB, waveLength);
            this.Results = new SimplexLoopbackResultsCollection(oltsxReference.Results);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Convert into OLTSX object
        /// </summary>
        /// <returns>SimplexLoopback</returns>
        public Oltsx.SimplexLoopback ToOltsx()
        {
            Oltsx.SimplexLoopback result=new Oltsx.SimplexLoopback();

            // FillOltsxReference writes the shared reference fields first, and the lines after it
            // set the fields specific to this type.
            this.FillOltsxReference(result);
            // LinkId and IsCompleted are read-only in the exchange type: it makes its own LinkId and
            // computes IsCompleted from the acquisitions below.
            result.OtherUnitLinkId = this.OtherUnitLinkId;
            result.Results = new Oltsx.SimplexLoopbackResultsCollection(this.Results.ToOltsx());
            result.UnitA = this.UnitA.ToOltsx();
            result.UnitB = this.UnitB.ToOltsx();
            return result;
        }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone this SimplexLoopback.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // The base copies its own reference fields first; the fields below belong to this type
            // and are copied here.
            base.CloneReferenceMembers();
            // The private fields are used instead of the properties so a null side stays null in
            // the copy and is not created just by cloning.
            if (this.unitA != null)
            {
                this.unitA = (SimplexLoopbackOneSide)this.unitA.Clone();
            }
            if (this.unitB != null)
            {
                this.unitB = (SimplexLoopbackOneSide)this.unitB.Clone();
            }
            if (this.results != null)
            {
                this.results = (SimplexLoopbackResultsCollection)this.results.Clone();
            }
        }
        #endregion
}
}
