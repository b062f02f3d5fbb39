using System;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;

using PlatformOptionsInformation.Properties;

using A = System.ArgumentNullException;
using S = global::System.Runtime.Serialization;

namespace PlatformOptionsInformation
{
    /// <summary>
    /// Module option: bound to one module's Address, and serialized together with its cached
    /// status.
    /// </summary>
    [Serializable]
    public class IpToolsOption : Option
    {

        /// <summary>
        /// Cached activation state; false until UpdateStatus or deserialization sets it.
        /// </summary>
        private bool status;

        private Address address;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IpToolsOption"/> class.
        /// </summary>
        /// <param name="address">
        /// The address of the module.
        /// </param>
        /// 
        public IpToolsOption(Object address)
        {
            // An argument that is not an Address, including null, gives a null address instead of
            // throwing. UpdateStatus needs a non-null address.
            this.address = address as Address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IpToolsOption"/> class.
        /// </summary>
        /// <param name="info">A object that holds all the data needed to obtain the class object.</param>
        /// <param name="context">The context of the stream.</param>
        /// 
        [CLSCompliant(false)]
        protected IpToolsOption(ISerializationInfo info , S.StreamingContext context) : base(info, context)
        {
            if (info == null) 
            {
                throw new A("info");
            }

            // Entries are read in order and a SerializationException is swallowed. If "Address" is
            // missing, "Status" is never read, so both keep their defaults (null, false).
            try
            {
                this.address = (Address)info.GetValue("Address", typeof(Address));
                this.status = (Boolean)info.GetValue("Status", typeof(Boolean));
            }
            catch (S.SerializationException)
            {
            }
        }

        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// 
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "info")]
        public override void GetObjectData(ISerializationInfo info, S.StreamingContext context)
        {
            // Base state is written first. The keys "Address" and "Status" must match the ones the
            // deserialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("Address", this.address);
            info.AddValue("Status", this.status);
        }

        /// <summary>
        /// Called when the cloning process needs to clone reference members
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // The cast compiles only because Address implements ICloneable. Cloning gives the copy
            // its own Address, so it does not share the original's. A null address stays null.
            ICloneable address = this.address;
            if (address != null)
            {
                this.address = (Address)address.Clone();
            }
        }

        /// <summary>
        /// Specifies context information about an option.
        /// </summary>
        /// <returns> 
        /// Returns a description of the option.  
        /// </returns>
        /// 
        public override String Description
        {
            get
            {
                return Properties.Resource.IPToolsDescription;
            }
        }

        /// <summary>
        /// Specifies the terminology for the option.
        /// </summary>
        /// <returns> 
        /// Returns a name for the option. 
        /// </returns>
        public override String Name
        {
            get
            {
                return "IPT";
            }
        }

        /// <summary>
        /// Specifies the ID for the option.
        /// </summary>
        /// <returns> 
        /// Returns the string value of the option.  
        /// </returns>
        /// 
        public override String ID
        {
            get
            {
                return "IPT";
            }
        }

        /// <summary>
        /// Specifies the option index for the option.
        /// </summary>
        /// <returns> 
        /// Returns  an option index of the option.
        /// </returns>
        /// 
        public override Int32 OptionIndex
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Provides a means to get if a platform option is activated.
        /// </summary>
        /// <returns>
        /// Returns true if the option is activated otherwise false.
        /// </returns> 
        /// 
        public override Boolean Status
        {
            get
            {
                // Cached value; only UpdateStatus and deserialization change it.
                return this.status;
            }
        }

        public override void UpdateStatus()
        {
            bool nStatus;
            // The module is located by the card, link, unit and slot of address, and the option by
            // index 1.
            SafeNativeMethods.pft_IsOptionActivated(this.address.Card, this.address.Link, this.address.Unit, this.address.Slot, this.OptionIndex, out nStatus);
            this.status = nStatus;
        }

    }    
}
