/*
 * Extends Reference with three lengths: a user Tc1 length and one each for unit A and unit B, all
 * NaN until set. It writes them by name after the base data, and only the user length decides
 * whether the object is completed.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexNoReference : Reference
    {
        public SimplexNoReference()
        {
        }

        [CLSCompliant(false)]
        protected SimplexNoReference(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // A SerializationException keeps whatever was read before the failing entry, and the
            // lengths after it stay NaN.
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

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Base data is written first, matching the base(info, context) call in the
            // constructor.
            base.GetObjectData(info, context);
            info.AddValue("userTc1Length", userTc1Length);
            info.AddValue("unitATc1Length", unitATc1Length);
            info.AddValue("unitBTc1Length", unitBTc1Length);
        }

        [Unit(Unit.m)]
        public double UserTc1Length { get { return userTc1Length; } set { userTc1Length = value; } }
        [Unit(Unit.m)]
        public double UnitATc1Length { get { return unitATc1Length; } set { unitATc1Length = value; } }
        [Unit(Unit.m)]
        public double UnitBTc1Length { get { return unitBTc1Length; } set { unitBTc1Length = value; } }

        /// <summary>
        /// The per-unit lengths play no part here, so they can still be NaN on a completed object.
        /// </summary>
        public override bool IsCompleted
        {
            get
            {
                // NOTE: in the init config case, the UserTc1Length will be NaN, and thus not completed
                return !double.IsNaN(userTc1Length);
            }
        }

        private double userTc1Length = double.NaN;
        private double unitATc1Length = double.NaN;
        private double unitBTc1Length = double.NaN;
    }
}
