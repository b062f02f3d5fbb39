/*
 * Describes the real-time (RT) software option of an OTDR module as a serializable platform
 * Option. Activation is read once from the module's software-option bytes at index 4, or restored
 * from serialized data, and no later call changes it. The address object is held only in memory
 * and is cloned separately when the option is cloned.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the real-time option for an OTDR module.
    /// </summary>
    [Serializable]
    public class RealTimeOption : global::Ralsanex.Kernos.Platform.Option
    {

        private bool status;

        /// <summary>
        /// Not serialized, so a deserialized instance starts with a null address.
        /// </summary>
        [NonSerialized]
        private object address;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RealTimeOption"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="softwareOptions">The software options.</param>
        internal RealTimeOption(object address, byte[] softwareOptions)
        {
            this.address = address;
            // OptionIndex gives 4, the position checked in softwareOptions. UpdateStatus is empty,
            // so this result is kept.
            status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        [System.CLSCompliant(false)]
        protected RealTimeOption(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // A SerializationException on the status entry is swallowed, and status then stays
            // false.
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
            // An ICloneable address is swapped for its clone so the cloned option has its own. Any
            // other address stays the same reference.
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
                return Resources.RealTimeOptionDescription;
            }
        }

        public override string Name
        {
            get
            {
                // "RT" is used as both the display name and the ID.
                return "RT";
            }
        }

        public override string ID
        {
            get
            {
                return "RT";
            }
        }

        public override int OptionIndex
        {
            get
            {
                return 4;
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
