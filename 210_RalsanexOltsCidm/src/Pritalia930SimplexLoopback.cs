/*
 * A Reference that adds two SimplexLoopbackOneSide parts, a results collection and a completion
 * flag. The constructors build it from an Oltsx.Pritalia930SimplexLoopback and can pass a
 * wavelength to both unit conversions. ToOltsx converts it back, with FillOltsxReference handling
 * the base fields. Clone goes through Reference.Clone, whose virtual call reaches the override
 * here.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "Pritalia930SimplexLoopback")]
    public class Pritalia930SimplexLoopback : Reference
    {
        private SimplexLoopbackOneSide unitA;
        private SimplexLoopbackOneSide unitB;
        private SimplexLoopbackResultsCollection results;


        /// <summary>
        /// Creates all three members, so ToOltsx, which calls ToOltsx on each of them, works on a
        /// freshly built object.
        /// </summary>
        public Pritalia930SimplexLoopback() : base()
        {
            unitA = new SimplexLoopbackOneSide();
            unitB = new SimplexLoopbackOneSide();
            results = new SimplexLoopbackResultsCollection();
        }


        public Pritalia930SimplexLoopback(Oltsx.Pritalia930SimplexLoopback oltsxReference) : base(oltsxReference)
        {
            IsCompleted = oltsxReference.IsCompleted;
            UnitA = new SimplexLoopbackOneSide(oltsxReference.UnitA);
            UnitB = new SimplexLoopbackOneSide(oltsxReference.UnitB);
            Results = new SimplexLoopbackResultsCollection(oltsxReference.Results);
        }

        /// <summary>
        /// Same as the one-argument constructor, except that waveLength goes to both unit
        /// conversions. The results collection is converted without it.
        /// </summary>
        public Pritalia930SimplexLoopback(Oltsx.Pritalia930SimplexLoopback oltsxReference,double waveLength) : base(oltsxReference)
        {
            IsCompleted = oltsxReference.IsCompleted;
            UnitA = new SimplexLoopbackOneSide(oltsxReference.UnitA,waveLength);
            UnitB = new SimplexLoopbackOneSide(oltsxReference.UnitB,waveLength);
            Results = new SimplexLoopbackResultsCollection(oltsxReference.Results);
        }

        /// <summary>
        /// Results, UnitA, UnitB, ABResults and BAResults must all be non-null, since ToOltsx is
        /// called on each of them.
        /// </summary>
        public Oltsx.Pritalia930SimplexLoopback ToOltsx()
        {
            Oltsx.Pritalia930SimplexLoopback oltsxReference = new Oltsx.Pritalia930SimplexLoopback();
            FillOltsxReference(oltsxReference);
            oltsxReference.Results = new Oltsx.SimplexLoopbackResultsCollection(Results.ToOltsx());
            oltsxReference.UnitA = UnitA.ToOltsx();
            oltsxReference.UnitB = UnitB.ToOltsx();

            return oltsxReference;
            
        }


        /// <summary>
        /// Calls the base first so ABResults and BAResults are copied too. It then replaces each
        /// non-null unit, and the results, with a clone. Null members stay null.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            if (unitA != null)
            {
                unitA = (SimplexLoopbackOneSide)unitA.Clone();
            }
            if (unitB != null)
            {
                unitB = (SimplexLoopbackOneSide)unitB.Clone();
            }
            if (results != null)
            {
                results = (SimplexLoopbackResultsCollection)results.Clone();
            }
        }

        [DataMember(IsRequired = false)]
        public SimplexLoopbackOneSide UnitA
        {
            get { return unitA; }
            set { unitA = value; }
        }

        [DataMember(IsRequired = false)]
        public SimplexLoopbackOneSide UnitB
        {
            get { return unitB; }
            set { unitB = value; }
        }

        [DataMember(IsRequired = false)]
        public SimplexLoopbackResultsCollection Results
        {
            get { return results; }
            set { results = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }
    }
}
