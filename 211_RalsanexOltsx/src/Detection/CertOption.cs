using System;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Oltsx.Detection
{

    /// <summary>
    /// Cert. option for optical power meter
    /// </summary>
    [Serializable]
    public class CertOption : Option
    {

        private bool status;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="softwareOptions">Software options' eeeprom raw data</param>
        internal CertOption(byte[] softwareOptions) : base()
        {
            // The constructor writes true first, but the byte array lookup below always replaces
            // it.
            status = true;

            // The option is active when bit OptionIndex (0) of the software option bytes is set.
            status  = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }


        /// <summary>
        /// Used by serialization mechanism
        /// </summary>
        [CLSCompliant(false)]
        protected CertOption(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Serialized data without a "status" entry is accepted, and status then keeps its
            // default of false.
            try
            {
                this.status = info.GetBoolean("status");
            }
            catch (System.Runtime.Serialization.SerializationException) { }
            
        }

        #region ISerializable Members


        /// <summary>
        /// Used by serialization mechanism
        /// </summary>
        [CLSCompliant(false)]
        public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("status", status);
        }

        #endregion

        /// <summary>
        /// Gets the description of this Option
        /// </summary>
        public override string Description
        {
            get { return Ralsanex.Oltsx.Properties.Resources.CertOptionDescription; }
        }

        /// <summary>
        /// Gets the name of this Option
        /// </summary>
        public override string Name
        {
            // Name and ID return the same string, and code may look the option up by either.
            get { return "ICERT"; }
        }

        /// <summary>
        /// Gets the ID of this Option
        /// </summary>
        public override string ID
        {
            get { return "ICERT"; }
        }

        /// <summary>
        /// Gets the index of this Option
        /// </summary>
        public override int OptionIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the availability status of this Option
        /// </summary>
        public override bool Status
        {
            get { return status; }
        }


        /// <summary>
        /// Updates the status of the option
        /// </summary>
        /// <param name="value">new status of option</param>
        internal void SetStatus(bool value)
        {
            this.status = value;
        }

        /// <summary>
        /// Updates the status of this Option
        /// when called.
        /// CertOption does not need validation. Just return.
        /// </summary>
        public override void UpdateStatus()
        {            
        }
    }
}
