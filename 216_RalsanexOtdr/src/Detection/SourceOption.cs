/*
 * Describes the external source (SRC) software option of an OTDR module as a serializable platform
 * Option. Its status is taken once from the module's software-option bytes at index 6, or restored
 * from serialized data, and is not updated later. The address object is kept only in memory and
 * gets its own clone when the option is cloned.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the external source option for an OTDR module.
    /// </summary>
    [Serializable]
    public class SourceOption : global::Ralsanex.Kernos.Platform.Option
    {

        private bool status;

        /// <summary>
        /// Skipped by serialization, so a deserialized option carries no address.
        /// </summary>
        [NonSerialized]
        private object address;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceOption"/> class.
        /// </summary>
        /// <param name="address">The instrument address.</param>
        /// <param name="softwareOptions">The software options.</param>
        internal SourceOption(object address, byte[] softwareOptions)
        {
            this.address = address;
            // Checks the byte array at OptionIndex 6. UpdateStatus does nothing, so this value is
            // final.
            status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        [System.CLSCompliant(false)]
        protected SourceOption(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // If the status entry cannot be read and SerializationException is thrown, status
            // remains false.
            try
            {
                status = info.GetBoolean("status");
            }
            catch (SerializationException)
            {
            }
        }
        #endregion

        #region ISerializable Members

        [System.CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("status", status);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // An ICloneable address is replaced by its clone so the copy holds its own. Any other
            // address keeps the same reference.
            ICloneable clonableAddress = address as ICloneable;
            if(clonableAddress != null)
            {
                address = clonableAddress.Clone();
            }
        }

        #endregion

        #region Public Properties

        public override string Description
        {
            get
            {
                return Resources.SourceOptionDescription;
            }
        }

        public override string Name
        {
            get
            {
                // Name and ID both return "SRC".
                return "SRC";
            }
        }

        public override string ID
        {
            get
            {
                return "SRC";
            }
        }

        public override int OptionIndex
        {
            get
            {
                return 6;
            }
        }

        public override bool Status
        {
            get { return status; }
        }
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Updates the status.
        /// </summary>
        public override void UpdateStatus()
        {
        }

        #endregion

    }
}
