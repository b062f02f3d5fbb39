/*
 * A Reference with no fields of its own. Serialization passes straight through to the base class,
 * and IsCompleted is always false, so this reference never reports itself as done.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Dfb;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class UnidirNoReference : Reference{
        #region Ctor/Dtor
        public UnidirNoReference() {}
        #endregion

        #region Serialization
        [CLSCompliant(false)]
        protected UnidirNoReference(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
            if (info == null) throw new ArgumentNullException("info");
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");
            // Only the base fields are stored, which matches the constructor, since it reads
            // nothing of its own.
            base.GetObjectData(info, context);
        }
        #endregion

        #region Overrides
        public override bool IsCompleted {
            get {
                return false;
            }
        }
        #endregion
    }
}
