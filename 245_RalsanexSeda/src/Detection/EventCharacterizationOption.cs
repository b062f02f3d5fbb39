/*
 * Reports whether the event characterization option is active on an instrument and carries that
 * flag through cloning and serialization. The flag is read once, at construction, from the
 * software option bytes. The internal constructor stores the address and computes the status. The
 * deserializing constructor and GetObjectData carry the status after the base class data.
 * UpdateStatus does nothing, so Status keeps the value it got at construction or deserialization.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

using Ralsanex.Seda.Properties;

namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Represents the option to make the event characterization available on the instrument
	/// </summary>
	[Serializable]
	public class EventCharacterizationOption : Option
	{
        #region Construction

        internal EventCharacterizationOption(
            object address,
            byte[] softwareOptions
            )
        {
            this.address = address;
            // The status is checked at OptionIndex, which is 1, and is computed only here.
            this.status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, this.OptionIndex);
        }

        [CLSCompliant(false)]
        [DebuggerNonUserCode] // Non-user code should not stop debugger
        protected EventCharacterizationOption(
            ISerializationInfo info,
            StreamingContext context
            ) : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // A stream without a "status" entry throws SerializationException, which is swallowed,
            // so status stays false.
            try
            {
                this.status = info.GetBoolean("status");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Only status is written, because address is NonSerialized and stays null after
            // deserialization.
            info.AddValue("status", this.status);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // The address is deep-copied only when it implements ICloneable; otherwise the clone
            // shares the same object.
            if (address is ICloneable)
                address = ((ICloneable)address).Clone();
        }

        #endregion

		#region Properties

		public override string Description
		{
			get { return Resources.EventCharacterizationOptionDescription; }
		}

		public override string Name
		{
			get { return "EC"; }
		}

		public override string ID
		{
			get { return "EC"; }
		}

		public override int OptionIndex
		{
			get { return 1; }
		}

		public override bool Status
		{
			get { return this.status; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Unused. Only there to implement the inherited abstract interface
		/// </summary>
		public override void UpdateStatus()
		{
		}

		#endregion

		[NonSerialized]
		private object address;

		private bool status;
	}
}
