using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;


namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Serializable class representing a fiber length and loss TLTS 1 cord acquisition on PRITALIA930.
    /// </summary>
    [Serializable]
    public class Pritalia930SimplexNoReference : Reference
    {
        #region private fields

        /// <summary>
        /// User provided reference cord length.
        /// </summary>
        double userTc1Length = double.NaN;

        /// <summary>
        /// Unit A reference cord length.
        /// </summary>
        double unitATc1Length = double.NaN;

        /// <summary>
        /// Unit B reference cord length.
        /// </summary>
        double unitBTc1Length = double.NaN;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Pritalia930SimplexNoReference" /> class.
        /// </summary>
        public Pritalia930SimplexNoReference() : base() { }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        protected Pritalia930SimplexNoReference(ISerializationInfo info, StreamingContext context) : base (info, context)
        {
            // This check runs after the base constructor, which has already been given info.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A missing key stops the reads there, and the remaining lengths stay NaN, which marks
            // a length as not provided.
            try
            {
                this.userTc1Length = info.GetDouble("userTc1Length");
                this.unitATc1Length = info.GetDouble("unitATc1Length");
                this.unitBTc1Length = info.GetDouble("unitBTc1Length");
            }
            catch (SerializationException)
            {
            }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        ///  Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information needed to serialize the target object.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            // Key names must match the ones the deserialization constructor reads; NaN is written
            // as is.
            info.AddValue("userTc1Length", this.userTc1Length);
            info.AddValue("unitATc1Length", this.unitATc1Length);
            info.AddValue("unitBTc1Length", this.unitBTc1Length);
        }

        #endregion

        #region public properties

        /// <summary>
        /// User provided reference cord length.
        /// </summary>
        [Unit(Kernos.Unit.m)]
        public double UserTc1Length
        {
            get
            {
                return this.userTc1Length;
            }
            set
            {
                this.userTc1Length = value;
            }
        }

        /// <summary>
        /// Unit A reference cord length.
        /// </summary>
        [Unit(Kernos.Unit.m)]
        public double UnitATc1Length
        {
            get
            {
                return this.unitATc1Length;
            }
            set
            {
                this.unitATc1Length = value;
            }
        }

        /// <summary>
        /// Unit B reference cord length.
        /// </summary>
        [Unit(Kernos.Unit.m)]
        public double UnitBTc1Length
        {
            get
            {
                return this.unitBTc1Length;
            }
            set
            {
                this.unitBTc1Length = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has known length and loss.
        /// A no reference test has always know length and loss.
        /// </summary>
        /// <value>
        /// 	Always <c>true</c>.
        /// </value>
        public override bool IsCompleted
        {
            get
            {
                // This test needs no acquisitions, so it counts as complete even while all three
                // lengths are NaN.
                return true;
            }
        }
        #endregion
    }
}
