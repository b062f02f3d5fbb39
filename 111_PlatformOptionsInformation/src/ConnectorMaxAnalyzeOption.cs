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
    /// Module option for one module's Address; it serializes its address and cached status under
    /// the same keys as IpToolsOption.
    /// </summary>
    [Serializable]
    public class ConnectorMaxAnalyzeOption : Option
    {
        /// <summary>
        /// Cached activation state; false until UpdateStatus runs or deserialization restores it.
        /// </summary>
        private bool status;

        private Address address;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorMaxAnalyzeOption"/> class.
        /// </summary>
        /// <param name="address">
        /// The address of the module.
        /// </param>
        /// 
        public ConnectorMaxAnalyzeOption(object address)
        {
            // The `as` cast turns any non-Address argument, including null, into a null address
            // without an exception. UpdateStatus dereferences it, so it needs a real Address.
            this.address = address as Address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorMaxAnalyzeOption"/> class.
        /// </summary>
        /// <param name="info">A object that holds all the data needed to obtain the class object.</param>
        /// <param name="context">The context of the stream.</param>
        /// 
        [CLSCompliant(false)]
        protected ConnectorMaxAnalyzeOption(
            ISerializationInfo info,
            S.StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new A("info");
            }

            // The second read happens only if the first succeeds. A SerializationException leaves
            // the remaining fields at their defaults and is not rethrown.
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
            // The base class writes its own entries first. These key names must stay in step with
            // the deserialization constructor.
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
            // Address must implement ICloneable for this assignment to compile. The clone replaces
            // the shared reference, so changing one copy's address does not affect the other.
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
        public override string Description
        {
            get
            {
                return Properties.Resource.ConnectorMaxAnalyzeOption;
            }
        }

        /// <summary>
        /// Specifies the terminology for the option.
        /// </summary>
        /// <returns> 
        /// Returns a name for the option. 
        /// </returns>
        /// 
        public override string Name
        {
            get
            {
                return "FPSA";
            }
        }

        /// <summary>
        /// Specifies the ID for the option.
        /// </summary>
        /// <returns> 
        /// Returns the string value of the option.  
        /// </returns>
        /// 
        public override string ID
        {
            get
            {
                return "FPSA";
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
                return 7;
            }
        }

        /// <summary>
        /// Provides a means to get if a platform option is activated.
        /// </summary>
        /// <returns>
        /// Returns true if the option is activated otherwise false.
        /// </returns> 
        /// 
        public override bool Status
        {
            get
            {
                // Returns the stored value without querying the module.
                return this.status;
            }
        }

        public override void UpdateStatus()
        {
            bool nStatus;
            // Uses the module's card, link, unit and slot, plus option index 7. It throws if
            // address is null.
            SafeNativeMethods.pft_IsOptionActivated(this.address.Card, this.address.Link, this.address.Unit, this.address.Slot, this.OptionIndex, out nStatus);
            this.status = nStatus;
        }
    }
}
