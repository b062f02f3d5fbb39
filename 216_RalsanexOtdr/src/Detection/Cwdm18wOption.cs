/*
 * Reports whether the CWDM-18W option is active, taking its flag once at construction from the
 * software-option byte array at index 14. On serialization only the flag is written; the device
 * address never leaves memory and is copied during cloning if it is ICloneable.
 */
namespace Ralsanex.Otdr.Detection
{
    using System;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Platform;
    using Ralsanex.Otdr.Properties;
    using SerializationException = System.Runtime.Serialization.SerializationException;
    using StreamingContext = System.Runtime.Serialization.StreamingContext;

    /// <summary>
    /// An option that provides information about whether or not the CWDM-18W Option is available in an OTD-10w300.
    /// </summary>
    [Serializable]
    public class Cwdm18wOption : Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// Keeps its constructed or deserialized value; UpdateStatus does nothing to it.
        /// </summary>
        private bool status;

        /// <summary>
        /// Marked NonSerialized, so it is null once the option is deserialized.
        /// </summary>
        [NonSerialized]
        private object address;

        internal const string OptionID = "CWDM-18W";

        internal Cwdm18wOption(object address, byte[] softwareOptions)
        {
            this.address = address;
            // OptionIndex is called from the constructor; it returns the constant 14 and reads no
            // field, so the lookup position is known.
            this.status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        [CLSCompliant(false)]
        protected Cwdm18wOption(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A SerializationException from reading "status" is caught and ignored, so status
            // stays false.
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
            info.AddValue("status", this.status);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // A non-cloneable address is kept by reference and shared with the clone.
            ICloneable cloneable = this.address as ICloneable;
            
            if (cloneable != null)
            {
                this.address = cloneable.Clone();
            }
        }

        public override string Description
        {
            get { return Resources.Cwdm18wOptionDescription; }
        }

        public override string Name
        {
            get { return OptionID; }
        }

        /// <summary>
        /// Same constant as Name.
        /// </summary>
        public override string ID
        {
            get { return OptionID; }
        }

        public override int OptionIndex
        {
            get { return 14; }
        }

        public override bool Status
        {
            get { return this.status; }
        }

        public override void UpdateStatus()
        {
        }
    }
}
