/*
 * A Reference with three lengths tagged in kilometres and a completion flag, built from an
 * Oltsx.Pritalia930SimplexNoReference by its constructor and converted back by ToOltsx.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "Pritalia930SimplexNoReference")]
    public class Pritalia930SimplexNoReference : Reference
    {

        /// <summary>
        /// All three lengths start at NaN, so a length never set is distinct from 0 km. The
        /// constructor from Oltsx overwrites all three.
        /// </summary>
        private double userTc1Length = Double.NaN;
        private double unitATc1Length = Double.NaN;
        private double unitBTc1Length = Double.NaN;

        public Pritalia930SimplexNoReference() : base()
        {
           
        }

        public Pritalia930SimplexNoReference(Oltsx.Pritalia930SimplexNoReference oltsxReference) : base(oltsxReference)
        {
            UserTc1Length = oltsxReference.UserTc1Length;
            UnitATc1Length = oltsxReference.UnitATc1Length;
            UnitBTc1Length = oltsxReference.UnitBTc1Length;
            IsCompleted = oltsxReference.IsCompleted;
        }

        /// <summary>
        /// The lengths and the base fields are separate members, so filling the base fields last
        /// does not change the result. ABResults and BAResults must be non-null here.
        /// </summary>
        public Oltsx.Pritalia930SimplexNoReference ToOltsx()
        {
            Oltsx.Pritalia930SimplexNoReference oltsxReference = new Oltsx.Pritalia930SimplexNoReference();
            oltsxReference.UnitBTc1Length = UnitBTc1Length;
            oltsxReference.UnitATc1Length = UnitATc1Length;
            oltsxReference.UserTc1Length = UserTc1Length;
            
            FillOltsxReference(oltsxReference);
            return oltsxReference;
        }

        /// <summary>
        /// The Unit attribute records kilometres, but the setter does no conversion, so values must
        /// already be in km.
        /// </summary>
        [Unit(Kernos.Unit.km)]
        [DataMember(IsRequired = false)]
        public double UserTc1Length 
        {
            get { return userTc1Length; }
            set { userTc1Length = value; }
        }

        [Unit(Kernos.Unit.km)]
        [DataMember(IsRequired = false)]
        public double UnitATc1Length
        {
            get { return unitATc1Length; }
            set { unitATc1Length = value; }
        }

        [Unit(Kernos.Unit.km)]
        [DataMember(IsRequired = false)]
        public double UnitBTc1Length
        {
            get { return unitBTc1Length; }
            set { unitBTc1Length = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }
    }
}
