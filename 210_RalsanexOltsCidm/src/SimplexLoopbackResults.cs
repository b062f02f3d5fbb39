using System;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results of a simplex loopback link acquisition.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexLoopbackResults")]
    public class SimplexLoopbackResults:IConvertibleResult<Ralsanex.Oltsx.SimplexLoopbackResults>, ICloneable
    {
        #region constructor
        /// <summary>
        /// Initialize a new SimplexLoopbackResults.
        /// </summary>
        public SimplexLoopbackResults()
        {
            // Both sides are created up front; the getters also recreate them if null is assigned
            // later.
            this.loopbackResultsA = new LoopbackResults();
            this.loopbackResultsB=new LoopbackResults();
        }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone the SimplexLoopbackResults.
        /// </summary>
        public virtual object Clone()
        {
            SimplexLoopbackResults result=(SimplexLoopbackResults)this.MemberwiseClone();
            
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>
        /// Clone the object members that are not value objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each side is deep-copied, so changing a side of the copy does not affect this
            // instance.
            if (this.loopbackResultsA != null)
                this.loopbackResultsA = (LoopbackResults)this.loopbackResultsA.Clone();
            
            if (this.loopbackResultsB != null)
                this.loopbackResultsB = (LoopbackResults)this.loopbackResultsB.Clone();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Load from a OltsxResults.
        /// </summary>
        public void LoadFromOltsx(Oltsx.SimplexLoopbackResults oltsxResult)
        {
            // The load goes through the getters, so a side that was set to null is recreated
            // before it is filled.
            this.LoopbackResultsA.LoadFromOltsx(oltsxResult.LoopbackResultsA);
            this.LoopbackResultsB.LoadFromOltsx(oltsxResult.LoopbackResultsB);
            this.Wavelength = oltsxResult.Wavelength;
        }

        /// <summary>
        /// Convert a SimplexLoopbackResults into a OltsxResults.
        /// </summary>
        public Oltsx.SimplexLoopbackResults ToOltsx()
        {
            Oltsx.SimplexLoopbackResults oltsxResult=new Oltsx.SimplexLoopbackResults();
            
            oltsxResult.LoopbackResultsA = this.LoopbackResultsA.ToOltsx();
            oltsxResult.LoopbackResultsB = this.LoopbackResultsB.ToOltsx();
            oltsxResult.Wavelength = this.Wavelength;
            
            return oltsxResult;
        }
        #endregion

        #region Datamembers
        /// <summary>
        /// Wavelength at which these results have been acquired.
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double Wavelength
        {
            set
            {
                this.wavelength = value;
            }
            get
            {
                return this.wavelength;
            }
        }
        private double wavelength;

        /// <summary>
        /// Gets or sets Loopback results for side A.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LoopbackResults LoopbackResultsA
        {
            set { loopbackResultsA = value; }
            get
            {
                if (loopbackResultsA == null)
                    loopbackResultsA = new LoopbackResults(); 

                return loopbackResultsA;
            }
        }
        private LoopbackResults loopbackResultsA;

        /// <summary>
        /// Gets or sets Loopback results for side B.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LoopbackResults LoopbackResultsB
        {
            set { loopbackResultsB = value; }
            get
            {
                if (loopbackResultsB == null)
                    loopbackResultsB = new LoopbackResults();

                return loopbackResultsB;
            }
        }
        private LoopbackResults loopbackResultsB;
        #endregion
    }
}
