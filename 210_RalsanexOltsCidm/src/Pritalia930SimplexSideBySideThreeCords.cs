/*
 * A Reference for the three-cord side-by-side method. It adds ReferenceLength and ReferenceLoss
 * acquisitions, a results collection, a third-cord length and two status flags. Construction from
 * Oltsx converts the acquisitions through OltsToJsonConverter, optionally with a wavelength.
 * ToOltsx converts them back through JsonToOltsConverter and then fills the base fields and the
 * results.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.Kernos;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "Pritalia930SimplexSideBySideThreeCords")]
    public class Pritalia930SimplexSideBySideThreeCords : Reference
    {
        /// <summary>
        /// Left null by the default constructor. The Results getter creates an empty collection on
        /// first read.
        /// </summary>
        private SimplexSideBySideThreeCordsResultsCollection results;

        private double userTc3Length = Double.NaN;

        public Pritalia930SimplexSideBySideThreeCords() : base()
        {
        }

        public Pritalia930SimplexSideBySideThreeCords(Oltsx.Pritalia930SimplexSideBySideThreeCords oltsxReference) : base(oltsxReference)
        {
            Results = new SimplexSideBySideThreeCordsResultsCollection(oltsxReference.Results);
            
            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength);
            
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss);
        }

        /// <summary>
        /// waveLength goes only to the two acquisition conversions. Results is built as in the
        /// one-argument constructor.
        /// </summary>
        public Pritalia930SimplexSideBySideThreeCords(Oltsx.Pritalia930SimplexSideBySideThreeCords oltsxReference,double waveLength) : base(oltsxReference)
        {
            Results = new SimplexSideBySideThreeCordsResultsCollection(oltsxReference.Results);

            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength,waveLength);

            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss,waveLength);
            
        }


        /// <summary>
        /// Results is read through its getter, which replaces a null field with an empty
        /// collection, so the results conversion never sees null. ABResults and BAResults must
        /// still be non-null.
        /// </summary>
        public Oltsx.Pritalia930SimplexSideBySideThreeCords ToOltsx()
        {
            Oltsx.Pritalia930SimplexSideBySideThreeCords oltsxReference = new Oltsx.Pritalia930SimplexSideBySideThreeCords
            {
                ReferenceLength = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLength),
                ReferenceLoss = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLoss)
                

            };

            FillOltsxReference(oltsxReference);
            oltsxReference.Results = new Oltsx.SimplexSideBySideThreeCordsResultsCollection(Results.ToOltsx());
            return oltsxReference;
        }

        /// <summary>
        /// The results are cloned only if the field was set. A field still null stays null in both
        /// objects, and the first read of Results on each then creates its own empty collection.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            if (ReferenceLength != null)
            {
                  ReferenceLength = (Acquisition)ReferenceLength.Clone();
            }

            if (ReferenceLoss != null)
            {
                ReferenceLoss = (Acquisition)ReferenceLoss.Clone();
            }

            if (results != null)
            {
                results = (SimplexSideBySideThreeCordsResultsCollection)results.Clone();
            }
        }

        /// <summary>
        /// ReferenceLength and ReferenceLoss have no DataMember attribute, so data-contract
        /// serialization does not write them, and they are null after deserialization.
        /// </summary>
        public Acquisition ReferenceLength { get; set; }

        public Acquisition ReferenceLoss { get; set; }

        [DataMember(IsRequired = false)]
        public SimplexSideBySideThreeCordsResultsCollection Results 
        {
            get 
            {
                if (results == null)
                {
                    results = new SimplexSideBySideThreeCordsResultsCollection();
                }
                return results;
            }

            set
            {
                results = value;
            }

        }

        [Unit(Kernos.Unit.km)]
        [DataMember(IsRequired = false)]
        public double UserTc3Length
        {
            get { return userTc3Length; }
            set { userTc3Length = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsAtLeastOneStepSkipped { get; set; }
    }
}
