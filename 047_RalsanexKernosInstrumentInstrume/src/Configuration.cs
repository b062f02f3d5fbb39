using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// Base of an instrument's configuration: instruments hand out clones of it, and derived classes
    /// add their settings to its serialization and cloning.
    /// </summary>
    [Serializable]
    public abstract class Configuration : ICloneable, ISerializableInfo, ISerializable
    {
        protected Configuration()
        {
        }

        [CLSCompliant(false)]
        protected Configuration(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
        /// A member-wise copy whose reference members are cloned by <see cref="CloneReferenceMembers"/>.
        /// </summary>
        public virtual object Clone()
        {
            Configuration clone = (Configuration)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Replaces the reference members of a fresh member-wise copy by copies of their own.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
