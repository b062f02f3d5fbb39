/*
 * Base class for a named option with a status, an index and an ID, all supplied by derived
 * classes, which also decide how UpdateStatus refreshes the status. Cloning is a shallow
 * MemberwiseClone followed by the CloneReferenceMembers hook. Serialization at this level writes
 * and reads nothing; the standard SerializationInfo members wrap their argument and defer to the
 * ISerializationInfo overloads that derived classes override.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    public abstract class Option : ICloneable, ISerializableInfo, ISerializable
    {
        public abstract string Description { get; }

        public abstract string Name { get; }

        public abstract bool Status { get; }

        public abstract string ID { get; }

        public abstract int OptionIndex { get; }

        public abstract void UpdateStatus();

        public Option()
        {
        }

        #region Implement ISerializable

        [CLSCompliant(false)]
        protected Option(ISerializationInfo info, StreamingContext context)
        {
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
        }
        #endregion

        #region Implement ICloneable
        public virtual object Clone()
        {
            // MemberwiseClone copies fields shallowly, so reference fields stay shared until
            // CloneReferenceMembers replaces them in the clone.
            Option clone = (Option)this.MemberwiseClone();
            clone.CloneReferenceMembers();

            return clone;
        }

        /// <summary>
        /// Called on the new clone, not on the original; derived classes override it to copy their
        /// reference-type fields.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        /// <summary>
        /// Every option is visible unless a derived class overrides this.
        /// </summary>
        public virtual bool Visible
        {
            get { return true; }
        }

        #region Implement ISerializable

        protected Option(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Because the ISerializationInfo overload is virtual, a derived override runs here as
            // well.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
