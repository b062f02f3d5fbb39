/*
 * Describes the PSWRD software option of an OTDR module as a serializable platform Option whose
 * activation status is fixed when the object is built. The status comes from the module's
 * software-option bytes at index 20, from another Option, or from serialized data. The address
 * object lives only in memory and is cloned separately when the option is cloned.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the PSWRD option for an OTDR module.
    /// </summary>
    [Serializable]
    public class PswrdOption : global::Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// Returned by both Name and ID.
        /// </summary>
        internal const string OptionID = "PSWRD";

        private bool status;

        /// <summary>
        /// Excluded from serialization, so a deserialized option has a null address.
        /// </summary>
        [NonSerialized]
        private object address;

        #region Construction

        internal PswrdOption(object address, byte[] softwareOptions)
        {
            this.address = address;
            // Read once from the byte array at OptionIndex 20. UpdateStatus does nothing, so this
            // value lasts for the object's lifetime.
            status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        internal PswrdOption(Option copyFrom)
        {
            // Only the status is carried over from copyFrom, and address stays null.
            status = copyFrom.GetStatus();
        }

        [System.CLSCompliant(false)]
        protected PswrdOption(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // If reading the status entry throws SerializationException, status keeps its default
            // of false.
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
            // An ICloneable address is replaced by its own clone so the copy does not share it.
            // Any other address keeps the same reference.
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
                return Resources.PswrdOptionDescription;
            }
        }

        public override string Name
        {
            get
            {
                return OptionID;
            }
        }

        public override string ID
        {
            get
            {
                return OptionID;
            }
        }

        public override int OptionIndex
        {
            get
            {
                return 20;
            }
        }

        public override bool Status
        {
            get { return status; }
        }
        #endregion

        #region Public Methods

        public override void UpdateStatus()
        {
        }

        #endregion

    }
}
