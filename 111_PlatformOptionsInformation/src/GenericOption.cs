using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;

namespace PlatformOptionsInformation
{
    /// <summary>
    /// Generic option class.
    /// </summary>
    /// <remarks>
    /// When using this class to create a dynamic option, it prooves the option when such option is registered 
    /// in the hardware option eeprom and responds with the status present in the eeprom.
    /// </remarks>
    [Serializable]
    public class GenericOption : Option
    {
        /// <summary>
        /// The fields are set once by a constructor; only status changes afterwards, through
        /// UpdateStatus.
        /// </summary>
        private string description;
        private string name;
        private string id;
        private int optionIndex;
        private bool status;
        /// <summary>
        /// Holds an Address, an SMBusAddress or null, and UpdateStatus picks the native query from
        /// this type.
        /// </summary>
        private object address;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericOption"/> class.
        /// </summary>
        /// <param name="address">Address of the device which for which the option status has to be determined.</param>
        /// <param name="description">Description of the option.</param>
        /// <param name="name">Name of the option.</param>
        /// <param name="id">Id of the option.</param>
        /// <param name="optionIndex">Index of the option.</param>
        /// <param name="status">Status of the option.</param>
        public GenericOption(object address, string description, string name, string id, int optionIndex, bool status)
        {
            this.description = description;
            this.name = name;
            this.id = id;
            this.optionIndex = optionIndex;
            this.status = status;
            this.address = address;
        }

        /// <summary>
        /// Serialization constructor, called when values are being deserialized from the specified eeprom section.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        protected GenericOption(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //validate parameter
            if (info == null) 
                throw new ArgumentNullException("info");

            // A missing entry ends the reads early, so any field after it keeps its default (null,
            // 0 or false) instead of failing the deserialization.
            try
            {
                this.description = info.GetString("description");
                this.name = info.GetString("name");
                this.id = info.GetString("id");
                this.optionIndex = info.GetInt32("optionIndex");
                // Status and Address are stored under capitalised keys, unlike the other four;
                // these keys must match GetObjectData exactly.
                this.status = (bool)info.GetValue("Status", typeof(bool));
                // The address is read back as a plain object, so its runtime type decides which
                // branch UpdateStatus later takes.
                this.address = info.GetValue("Address", typeof(object));
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets the description of the option.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// Gets the name of the option
        /// </summary>
        /// <value>The name of the option.</value>
        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the ID of the option.
        /// </summary>
        /// <value>The option ID.</value>
        public override string ID
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Gets the index of the option.
        /// </summary>
        /// <value>The index of the option.</value>
        public override int OptionIndex
        {
            get
            {
                return this.optionIndex;
            }
        }

        /// <summary>
        /// Gets the status of the option.
        /// </summary>
        /// <value>The status.</value>
        public override bool Status
        { 
            get
            {
                return this.status;
            }
        }

        /// <summary>
        /// Gets the address of the hardware
        /// </summary>
        /// <value>The address.</value>
        public object Address
        {
            get 
            { 
                return this.address; 
            }
        }

        #region ISerializable implementation
        
        /// <summary>
        /// Implementation of the ISerializable interface, invoked on serialization to indicate which
        /// values have to be serialized in which field.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base data goes in first so the base serialization constructor finds its own
            // entries.
            base.GetObjectData(info, context);

            // Each key added here must match the string read by the serialization constructor.
            info.AddValue("Status", this.status);
            info.AddValue("Address", this.address);
            info.AddValue("description", this.description);
            info.AddValue("name", this.name);
            info.AddValue("id", this.id);
            info.AddValue("optionIndex", this.optionIndex);
        }

        #endregion

        #region IOption methods

        /// <summary>
        /// Updates the status of the option.
        /// </summary>
        public override void UpdateStatus()
        {
            // Stays false when the address is of any other type, so an unknown address reports the
            // option as inactive.
            bool activated = false;

            if (this.address != null)
            {

                // RalleLix addresses are queried by card, link, unit and slot through the native
                // platform library.
                if (this.address is Address)
                {
                    Address a = this.address as Address;
                    // The returned result code is ignored; a failed call leaves activated as the
                    // native side set it or false.
                    SafeNativeMethods.pft_IsOptionActivated(a.Card, a.Link, a.Unit, a.Slot, this.OptionIndex, out activated);
                }
                else if (this.address is SMBusAddress)
                {
                    // SMBus addresses go through the base class helper instead of a native call.
                    activated = OptionsInformation.IsOptionActivated(this.address, this.OptionIndex);
                }
            }
            else
                SafeNativeMethods.pft_IsPlatformOptionActivated(this.OptionIndex, out activated);

            // The status is replaced each time, so a failed query turns a previously true status
            // into false.
            this.status = activated;
        }
        #endregion 

        /// <summary>
        /// Create a copy of all the value-types (except Object) 
        /// contained in this instance and all their children
        /// and return any type-specific members that must
        /// be cloned manually.
        /// </summary>
        /// <remarks>
        /// Each type of Option must override this method to 
        /// properly account for additions to the class.
        /// The base class gets the default references to
        /// clone.
        /// </remarks>
        protected override void CloneReferenceMembers()
        {
            // The base clones its own references first; the address is then replaced with a copy
            // only when it can be cloned, otherwise the clone shares it.
            base.CloneReferenceMembers();
            ICloneable address = this.address as ICloneable;
            if (address != null)
            {
                this.address = address.Clone();
            }
        }
    }
}
