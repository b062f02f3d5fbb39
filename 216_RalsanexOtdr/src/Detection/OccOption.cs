/*
 * Represents the software option whose Name and ID both return the constant "IOCC", with its state
 * taken from position 19 of the unit's software-options byte array. The state can also be copied
 * from another Option, and after that it is never refreshed, since UpdateStatus is empty. Only the
 * base data and a "status" boolean are serialized. On clone, the address object is copied if it
 * implements ICloneable.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using CultureInfo = System.Globalization.CultureInfo;

namespace Ralsanex.Otdr.Detection
{
    [Serializable]
    public class OccOption : Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// Reads activation at OptionIndex 19 with OptionsInformation.IsOptionActivatedBytes, and
        /// keeps the address for cloning.
        /// </summary>
        internal OccOption(object address, Byte[] softwareOptions)
            :
            base()
        {
            _address = address;
            _status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, OptionIndex);
        }

        /// <summary>
        /// Takes only the status from another option through GetStatus. The address stays null, so
        /// nothing is copied for it on clone.
        /// </summary>
        internal OccOption(Option copyFrom)
            :
            base()
        {
            _status = copyFrom.GetStatus();
        }

        [CLSCompliant(false)]
        protected OccOption(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // A missing "status" entry is tolerated, and _status stays false.
            try
            {
                _status = info.GetBoolean("status");
            }
            catch (System.Runtime.Serialization.SerializationException)
            { }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base entries go first, then the single "status" flag.
            base.GetObjectData(info, context);
            info.AddValue("status", _status);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // If the address is not ICloneable, the reference is shared with the clone.
            ICloneable address = _address as ICloneable;
            if (address != null)
                _address = address.Clone();
        }



        #region Properties

        public override string Description
        {
            get
            {
                return Properties.Resources.OccOptionDescription;
            }
        }

        // This is the name as displayed in the board information: OPTIONS
        public override String Name
        {
            get
            {
                return OptionID;
            }
        }

        // This is the ID as it appears in the unit
        public override String ID
        {
            get
            {
                return OptionID;
            }
        }

        // This is the OptionIndex; it corresponds to the position within the softwareOptions byte array
        public override int OptionIndex
        {
            get
            {
                return 19;
            }
        }

        public override bool Status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Empty, so the status set by one of the constructors or by deserialization remains.
        /// </summary>
        public override void UpdateStatus()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Shared by Name and ID, so the two always return the same text.
        /// </summary>
        internal const string OptionID = "IOCC";

        private bool _status;
        [NonSerialized]
        private object _address = null;
        #endregion

    }
}
