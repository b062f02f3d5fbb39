/*
 * Holds the name of an output port and keeps it across serialization and cloning. The name is the
 * only state. It is written under "name" and read back by the deserialization constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;

using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Contains configuration, identification, and status data for an independent set of outputs in the instrument.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class OutputPort : ISerializable, ISerializableInfo, ICloneable
    {
        #region fields

        /// <summary>
        /// Null until it is set or deserialized.
        /// </summary>
        private string name;

        #endregion

        #region constructor

        public OutputPort()
            : base()
        { }
        #endregion

        #region serialization

        protected OutputPort(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        { }

        /// <summary>
        /// If reading the name fails, the exception is swallowed and the name stays null.
        /// </summary>
        [CLSCompliant(false)]
        protected OutputPort(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                this.name = info.GetString("name");
            }
            catch (SerializationException)
            {
                // if a serialization error occurrs don't preserve the value.
            }
        }

        /// <summary>
        /// Wraps the framework SerializationInfo and delegates, so both overloads write the same
        /// entry.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("name", this.name);
        }
        #endregion
        #region clone

        /// <summary>
        /// MemberwiseClone is enough here because the only field is a string. CloneReferenceMembers
        /// is an override point for derived classes that add reference fields.
        /// </summary>
        public virtual object Clone()
        {
            OutputPort clone = (OutputPort)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        { }
        #endregion


        #region public properties

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

    }
}
