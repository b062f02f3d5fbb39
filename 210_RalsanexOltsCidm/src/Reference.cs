/*
 * Base for the reference types: it holds a key, timestamp, length, grade and validity flags, plus
 * AB and BA result collections. It reads these from Oltsx.Reference in its constructor and writes
 * them back through FillOltsxReference, which the derived ToOltsx methods call. Clone deep-copies
 * both collections.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "Reference")]
    public class Reference : ICloneable
    {
        /// <summary>
        /// MemberwiseClone keeps the runtime type, so cloning a derived object returns that derived
        /// type, and the virtual call reaches the derived CloneReferenceMembers.
        /// </summary>
        public virtual object Clone()
        {
            Reference oltsReference = (Reference)MemberwiseClone();
            oltsReference.CloneReferenceMembers();

            return oltsReference;
        }


        protected virtual void CloneReferenceMembers()
        {
            if (ABResults != null)
            {
                ABResults = (ReferenceResultsCollection) ABResults.Clone();
            }

            if (BAResults != null)
            {
                BAResults = (ReferenceResultsCollection)BAResults.Clone();
            }
        }

        public Reference()
        {
        }

        /// <summary>
        /// oltsxReference must not be null. Both result collections are built from its AB and BA
        /// results.
        /// </summary>
        public Reference(Oltsx.Reference oltsxReference)
        {
            DateTime = oltsxReference.DateTime;
            Key = oltsxReference.Key;
            Length = oltsxReference.Length;
            RefGrade = oltsxReference.RefGrade;
            Valid = oltsxReference.Valid;

            ABResults = new ReferenceResultsCollection(oltsxReference.ABResults);
            BAResults = new ReferenceResultsCollection(oltsxReference.BAResults);
        }

        /// <summary>
        /// Writes into an object the caller supplies, so derived classes can pass their own Oltsx
        /// subtype. ABResults and BAResults must be non-null.
        /// </summary>
        public void FillOltsxReference(Oltsx.Reference oltsxReference)
        {
            oltsxReference.DateTime = DateTime;
            oltsxReference.Key = Key;
            oltsxReference.Length = Length;
            oltsxReference.RefGrade = RefGrade;
            oltsxReference.Valid = Valid;
            oltsxReference.ABResults = ABResults.ToOltsx();
            oltsxReference.BAResults = BAResults.ToOltsx();
        }

        /// <summary>
        /// Empty at this level, so calling it on a plain Reference changes nothing.
        /// </summary>
        public virtual void TrimAcquisionResults(double waveLength) { }



        [DataMember(IsRequired = false)]
        public string Key { get; set; }

        [DataMember(IsRequired = false)]
        public ReferenceResultsCollection ABResults { get; set; }

        [DataMember(IsRequired = false)]
        public ReferenceResultsCollection BAResults { get; set; }

        [DataMember(IsRequired = false)]
        public bool RefGrade { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime DateTime { get; set; }

        [DataMember(IsRequired = false)]
        public bool Valid { get; set; }

        [DataMember(IsRequired = false)]
        public double Length { get; set; }
    }
}
