/*
 * A Reference for the two-cord side-by-side method, with ReferenceLength and ReferenceLoss
 * acquisitions, a results collection and two status flags. The constructors convert the Oltsx
 * acquisitions through OltsToJsonConverter, optionally with a wavelength. ToOltsx converts them
 * back with JsonToOltsConverter and then fills the base fields and the results.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.Kernos;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "Pritalia930SimplexSideBySideTwoCords")]
    public class Pritalia930SimplexSideBySideTwoCords : Reference
    {
        private SimplexSideBySideTwoCordsResultsCollection results;

        /// <summary>
        /// Creates the results collection here because the Results getter, unlike the three-cord
        /// class's getter, never creates one and returns null when the field is null.
        /// </summary>
        public Pritalia930SimplexSideBySideTwoCords() : base()
        {
            results = new SimplexSideBySideTwoCordsResultsCollection();
        }

        public Pritalia930SimplexSideBySideTwoCords(Oltsx.Pritalia930SimplexSideBySideTwoCords oltsxReference) : base(oltsxReference)
        {


            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength);
            
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss);
            
            Results = new SimplexSideBySideTwoCordsResultsCollection(oltsxReference.Results);
           
        }

        /// <summary>
        /// waveLength is passed to both acquisition conversions but not to the results conversion.
        /// </summary>
        public Pritalia930SimplexSideBySideTwoCords(Oltsx.Pritalia930SimplexSideBySideTwoCords oltsxReference,double waveLength) : base(oltsxReference)
        {


            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength,waveLength);

            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss,waveLength);

            Results = new SimplexSideBySideTwoCordsResultsCollection(oltsxReference.Results);

        }

        /// <summary>
        /// Results must be non-null, since its ToOltsx is called directly. ABResults and BAResults
        /// must also be non-null for FillOltsxReference.
        /// </summary>
        public Oltsx.Pritalia930SimplexSideBySideTwoCords ToOltsx()
        {
            Oltsx.Pritalia930SimplexSideBySideTwoCords oltsxReference = new Oltsx.Pritalia930SimplexSideBySideTwoCords
            {
                ReferenceLength = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLength),
                ReferenceLoss = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLoss)
                

            };

            FillOltsxReference(oltsxReference);
            oltsxReference.Results = new Oltsx.SimplexSideBySideTwoCordsResultsCollection(Results.ToOltsx());
            return oltsxReference;
        }


        /// <summary>
        /// As in the three-cord class, ReferenceLength and ReferenceLoss are cloned here, so a
        /// copy does not share those acquisitions with its source.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // The base call copies ABResults and BAResults before the members declared here are
            // cloned. Each null member stays null.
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
                results = (SimplexSideBySideTwoCordsResultsCollection)results.Clone();
            }

        }

        /// <summary>
        /// Neither acquisition has a DataMember attribute, so data-contract serialization leaves
        /// both out and they are null after deserialization.
        /// </summary>
        public Acquisition ReferenceLength { get; set; }

        public Acquisition ReferenceLoss { get; set; }

        [DataMember(IsRequired = false)]
        public SimplexSideBySideTwoCordsResultsCollection Results 
        { 
            get
            {
                return results;
            }
            set
            {
                results = value;
            }

        }

        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsAtLeastOneStepSkipped { get; set; }
    }
}
