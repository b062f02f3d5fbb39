using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

using SerializationException = System.Runtime.Serialization.SerializationException;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace Ralsanex.Otdr.Detection
{
	/// <summary>
	/// An option that provides information about whether or not the Auto
	/// Diagnostic feature is available in an OTDR.
	/// </summary>
	[Serializable]
	public class AutoDiagnosticOption : Ralsanex.Kernos.Platform.Option
	{
        /// <summary>
        /// Sets the flag to false first, then true only for an Address whose card is not
        /// FreeAppAddressCardValue. A null address, or one of another type, leaves it false.
        /// </summary>
        private static void CheckRalleLixAddress(object address, ref bool retRalleLixAddress)
        {
            retRalleLixAddress = false;

            Address ebAddress = address as Address;

            //Auto diagnostic is activated Only for an DORLEREX Bus users App
            if (ebAddress != null && ebAddress.Card != FreeAppAddressCardValue)
            {
                retRalleLixAddress = true;
            }
        }

		#region Methods
		internal AutoDiagnosticOption(object address, byte[] softwareOptions)
		{
			this.address = address;
			// Status is the activation bit at OptionIndex in softwareOptions. It is read once
			// here, and UpdateStatus does not refresh it.
			this.status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AutoDiagnosticOption"/> class.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The context.</param>
		[System.CLSCompliant(false)]
		protected AutoDiagnosticOption(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			// A stream without "status" makes GetBoolean throw, and the catch leaves status false,
			// so an older stream reads as not activated.
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Read serialized fields
			try
			{
				this.status = info.GetBoolean("status");
			}
			catch (SerializationException)
			{
			}
		}

        /// <summary>
        /// Serializes the specified instance into the specified <see cref="ISerializationInfo"/>.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
		[System.CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// Write base object data
			base.GetObjectData(info, context);

			// Save serialized fields
			info.AddValue("status", this.status);
		}

		/// <summary>
		/// Makes reference clone of network address object if possible and updates reference members of this cloned object.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			// Call base's method first
			base.CloneReferenceMembers();

			// Clone mutable network address object members
			ICloneable networkAddressCloneable = this.address as ICloneable;
			// The address is copied, if it can be, so that the clone does not share a mutable
			// address with the original.
			if (networkAddressCloneable != null)
			{
				this.address = networkAddressCloneable.Clone();
			}
		}
		#endregion

		#region Properties
		
        /// <summary>
		/// Description of this option.
		/// </summary>
		/// <value>The description.</value>
		public override string Description
		{
			// Address is not serialized. After deserialization it is null, so this always returns
			// the general description.
			get
            {
                bool isRalleLixAddress = false;
                CheckRalleLixAddress(address, ref isRalleLixAddress);

                if (isRalleLixAddress)
                {
                    return Resources.AutoDiagnosticOptionDescriptionWithoutFreeApp;
                }
                else
                    return Resources.AutoDiagnosticOptionDescription;
            }
		}

		/// <summary>
		/// Name of this option.
		/// </summary>
		/// <value>The name.</value>
		public override string Name
		{
            get
            {
                return "AD";
            }
		}

		/// <summary>
		/// ID of this option.
		/// </summary>
		/// <value>The identifier.</value>
		public override string ID
		{
            get
            {
                return "AD";
            }
        }

        /// <summary>
        /// Index of this option.
        /// </summary>
        /// <value>The option index.</value>
        public override int OptionIndex
        {
            get
            {
                // Index 0 picks which activation bit is read. Changing it reads a different
                // option's bit.
                return 0;
            }
        }

        /// <summary>
        /// Gets the state of this option.
        /// </summary>
        /// <value><c>true</c> if status is activated; otherwise, <c>false</c>.</value>
        public override bool Status
        {
            get
            {
                return status;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Updates the status.
        /// </summary>
        public override void UpdateStatus()
        {
            //Nothing special to be done here
        }
        #endregion Methods

        #region Variables
        /// <summary>
        /// The Card value that marks the free-app address. With it, the description without the
        /// free-app text is not used.
        /// </summary>
        private const int FreeAppAddressCardValue = 100;

        private bool status;

        [NonSerialized]
        private object address;
        #endregion Variables
    }
}
