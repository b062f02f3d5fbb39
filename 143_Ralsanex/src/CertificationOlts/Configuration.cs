/*
 * Bundles an InstrumentConfiguration, a PMDisplayConfiguration and a FiberConfiguration into one
 * object that can be serialized and copied. Each part is written under its own name, and the
 * deserialization constructor reads the parts back in the same order. Clone first copies the
 * object with MemberwiseClone. It then replaces each non-null part with the result of that part's
 * own Clone, so the copy does not refer to the original's part objects.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;

using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Holds the source of an instrument configuration.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class Configuration : ISerializable, ISerializableInfo, ICloneable
    {
        #region fields

        /// <summary>
        /// All three parts start null and stay null until they are set or deserialized. Clone skips
        /// the parts that are null.
        /// </summary>
        private InstrumentConfiguration instrumentConfiguration;
        private PMDisplayConfiguration pmDisplayConfiguration;
        private FiberConfiguration fiberConfiguration;

        #endregion

        #region constructor

        public Configuration()
            : base()
        { }
        #endregion

        #region serialization

        protected Configuration(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        protected Configuration(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Parts are read in order. If one read fails, the parts read before it keep their
            // loaded values and the later ones stay null.
            try
            {
                this.instrumentConfiguration = (InstrumentConfiguration)info.GetValue("instrumentConfiguration", typeof(InstrumentConfiguration));
                this.pmDisplayConfiguration = (PMDisplayConfiguration)info.GetValue("pmDisplayConfiguration", typeof(PMDisplayConfiguration));
                this.fiberConfiguration = (FiberConfiguration)info.GetValue("fiberConfiguration", typeof(FiberConfiguration));
            }
            catch (SerializationException)
            {
                // if a serialization error occurrs use the default value.
            }
        }

        /// <summary>
        /// Formatter entry point: it wraps the framework SerializationInfo and delegates, so both
        /// overloads write the same three names.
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

            info.AddValue("instrumentConfiguration", this.instrumentConfiguration);
            info.AddValue("pmDisplayConfiguration", this.pmDisplayConfiguration);
            info.AddValue("fiberConfiguration", this.fiberConfiguration);
        }
        #endregion
        #region clone

        /// <summary>
        /// MemberwiseClone alone would leave the copy pointing at the same three parts, so
        /// CloneReferenceMembers runs on the copy to replace them.
        /// </summary>
        public virtual object Clone()
        {
            Configuration clone = (Configuration)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Runs on the new copy, whose fields still refer to the original's parts. Each part is
        /// cloned and written back. The ICloneable variable lets one null check serve each part,
        /// and the cast back expects Clone to return the same type.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable cloneable = this.instrumentConfiguration;

            if (cloneable != null)
                instrumentConfiguration = (InstrumentConfiguration)cloneable.Clone();

            cloneable = this.pmDisplayConfiguration;

            if (cloneable != null)
                pmDisplayConfiguration = (PMDisplayConfiguration)cloneable.Clone();

            cloneable = this.fiberConfiguration;

            if (cloneable != null)
                fiberConfiguration = (FiberConfiguration)cloneable.Clone();
        }
        #endregion

        #region public properties

        /// <summary>
        /// The setters store the given reference without copying it, so the caller and this object
        /// share the part.
        /// </summary>
        public InstrumentConfiguration InstrumentConfiguration
        {
            get { return this.instrumentConfiguration; }
            set { this.instrumentConfiguration = value; }
        }

        public PMDisplayConfiguration PMDisplayConfiguration
        {
            get { return this.pmDisplayConfiguration; }
            set { pmDisplayConfiguration = value; }
        }

        public FiberConfiguration FiberConfiguration
        {
            get { return this.fiberConfiguration; }
            set { this.fiberConfiguration = value; }
        }

        #endregion
    }
}
