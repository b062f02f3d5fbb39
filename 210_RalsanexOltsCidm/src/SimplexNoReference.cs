using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Configuration and results of a simplex no reference.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexNoReference")]
    public class SimplexNoReference : Reference
    {
        #region DataMembers
        /// <summary>
        /// Link length entered by the user
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double UserTc1Length
        {
            get { return this.userTc1Length; }
            set { this.userTc1Length = value; }
        }
        /// <summary>
        /// NaN means no length has been entered or estimated; 0 is a real length.
        /// </summary>
        private double userTc1Length = Double.NaN;

        /// <summary>
        /// Estimated link length on side A
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double UnitATc1Length
        {
            get { return this.unitATc1Length; }
            set { this.unitATc1Length = value; }
        }
        private double unitATc1Length = Double.NaN;

        /// <summary>
        /// Estimated link length on side B
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double UnitBTc1Length
        {
            get { return this.unitBTc1Length; }
            set { this.unitBTc1Length = value; }
        }
        private double unitBTc1Length = Double.NaN;

        /// <summary>
        /// Indicates whether the acquisition is correctly made or not.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Builds a simplex no reference.
        /// </summary>
        public SimplexNoReference()
        {
        }

        /// <summary>
        /// Builds a simplex no reference.
        /// </summary>
        public SimplexNoReference(Oltsx.SimplexNoReference oltsxReference) : base(oltsxReference)
        {
            // The base constructor loads the shared reference fields before these type-specific
            // fields are copied.
            this.UserTc1Length = oltsxReference.UserTc1Length;
            this.UnitATc1Length = oltsxReference.UnitATc1Length;
            this.UnitBTc1Length = oltsxReference.UnitBTc1Length;
            this.IsCompleted = oltsxReference.IsCompleted;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Convert into OLTSX object
        /// </summary>
        /// <returns>SimplexNoReference</returns>
        public Oltsx.SimplexNoReference ToOltsx()
        {
            // The type-specific fields are set in this initializer; the exchange type computes IsCompleted.
            Oltsx.SimplexNoReference result = new Oltsx.SimplexNoReference
            {
                UserTc1Length = this.UserTc1Length,
                UnitATc1Length = this.UnitATc1Length,
                UnitBTc1Length = this.UnitBTc1Length,
            };

            // This runs after the initializer, so any field that FillOltsxReference also writes
            // ends up with its value.
            this.FillOltsxReference(result);
            return result;
        }
        #endregion
}
}
