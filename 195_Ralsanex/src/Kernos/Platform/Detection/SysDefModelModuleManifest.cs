using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Informational structure that contains details regarding a
    /// particular sysdef model module.
    /// </summary>
    [Serializable]
    class SysDefModelModuleManifest : ModuleManifest
    {
        /// <summary>
        /// additional data from the module.
        /// </summary>
        private Byte[] additionalInformation;

        /// <summary>
        /// Component names (readable)
        /// </summary>
        private String[] components = null;

        /// <summary>
        /// Command line URL.
        /// </summary>
        private String cmdLineUrl;

        #region Old-style Serialization
        /// <summary>
        /// Partial constructor that may be called by derived classes to
        /// extend serialization to include values defined in the derived
        /// class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        protected SysDefModelModuleManifest(
            SerializationInfo info,
            StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        { }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
        /// <summary>
        /// Constructor.
        /// </summary>
        public SysDefModelModuleManifest() { }

        /// <summary>
        /// Partial constructor that may be called by derived classes to
        /// extend serialization to include values defined in the derived
        /// class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [CLSCompliant(false)]
        protected SysDefModelModuleManifest(
            ISerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // This check runs only after the base constructor has already used info.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // make sure we handle the case where we are deserializing an older
            // version of this class or may be trying to deserialize something that
            // derives from this class
            try
            {
                // All three fields share one try block, so once one key is missing the later
                // fields stay null. Records from older versions may not have these keys at all.
                this.additionalInformation = (Byte[])info.GetValue("additionalInformation", typeof(Byte[]));
                this.components = (String[])info.GetValue("components", typeof(String[]));
                this.cmdLineUrl = (String)info.GetString("cmdLineUrl");
            }
            catch (SerializationException) { }
        }

        /// <summary>
        /// Populates a ISerializationInfo with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [CLSCompliant(false)]
        public override void GetObjectData(
            ISerializationInfo info,
            StreamingContext context)
        {
            // The base values are written first and the derived keys follow. The key names here
            // must match the names read by the serialization constructor.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            info.AddValue("additionalInformation", this.additionalInformation);
            info.AddValue("components", this.components);
            info.AddValue("cmdLineUrl", this.cmdLineUrl);
        }

        /// <summary>
        /// Clone helper so that derived classes can extend the 'Clone' implementation.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // An array implements ICloneable, so this null check covers an array that is null.
            ICloneable cloneableAdditionalInformation = this.additionalInformation;
            if (cloneableAdditionalInformation != null)
            {
                // The byte array is copied, so the clone's additional information can change
                // without changing the original.
                this.additionalInformation = (Byte[])cloneableAdditionalInformation.Clone();
            }

            ICloneable cloneableComponent = this.components;
            if (cloneableComponent != null)
            {
                // A string array clone is shallow, but strings are immutable, so the copy is still
                // independent in practice.
                this.components = (String[])cloneableComponent.Clone();
            }
        }

        #region Model Specific Properties
        #region Information Properties
        /// <summary>
        /// The getter returns the stored array itself, so a caller that changes it changes this
        /// manifest.
        /// </summary>
        public Byte[] AdditionalInformation
        {
            get { return additionalInformation; }
            set { additionalInformation = value; }
        }

        public String[] Components
        {
            get { return components; }
            set { components = value; }
        }
        #endregion
        #region URL Properties
        public String CmdLineUrl
        {
            get { return cmdLineUrl; }
            set { cmdLineUrl = value; }
        }
        #endregion
        #endregion
    }
}
