/*
 * Describes the QUAD software option of an OTDR module as a serializable platform Option. Its
 * activation status is read from the module's software-option bytes at index 12 when built, or
 * restored from serialized data. The status never changes afterwards. The address object is kept
 * only in memory and is cloned on its own when the option is cloned.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the QUAD option for an OTDR module.
    /// </summary>
    [Serializable]
    public class QuadOption : global::Ralsanex.Kernos.Platform.Option
    {

        private bool status;

        /// <summary>
        /// Marked NonSerialized, so an option rebuilt from serialized data has a null address.
        /// </summary>
        [NonSerialized]
        private object address;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="QuadOption"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="softwareOptions">The software options.</param>
        internal QuadOption(object address, byte[] softwareOptions)
        {
            this.address = address;
            // Status is decided once here from the byte array at OptionIndex 12, and UpdateStatus
            // leaves it unchanged.
            status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        [System.CLSCompliant(false)]
        protected QuadOption(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // A SerializationException while reading the status entry is ignored, leaving status
            // at false.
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
            // Only an address that implements ICloneable is replaced by a clone. Any other address
            // keeps the same reference in the copy.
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
                return Resources.QuadOptionDescription;
            }
        }

        public override string Name
        {
            get
            {
                // Name and ID both report "QUAD".
                return "QUAD";
            }
        }

        public override string ID
        {
            get
            {
                return "QUAD";
            }
        }

        public override int OptionIndex
        {
            get
            {
                return 12;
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
