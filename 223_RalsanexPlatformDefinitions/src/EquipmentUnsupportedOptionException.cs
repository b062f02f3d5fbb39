/*
 * Defines a serializable exception that records an equipment serial number and a list of options
 * that equipment does not support. The two-argument constructor builds the message from both
 * values and rejects null or empty input. The serialization constructor and GetObjectData write
 * and read both properties under the same key constants, so the two values survive a serialization
 * round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Platform.Definitions
{
    /// <summary>
    /// The exception that is thrown when a software option is attempted to be enabled 
    /// that is not supported on the connected equipment.
    /// </summary>
    [Serializable]
    public class EquipmentUnsupportedOptionException : Exception
    {
        /// <summary>
        /// These constants serve both as parameter names in ArgumentNullException and as
        /// serialization keys, so renaming one changes both the error text and the stored format.
        /// </summary>
        const string OptionListField = "OptionList";
        const string SerialNumberField = "SerialNumber";

        public EquipmentUnsupportedOptionException() : base()
        {
        }

        public EquipmentUnsupportedOptionException(string message) : base(message)
        {
        }

        public EquipmentUnsupportedOptionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public EquipmentUnsupportedOptionException(string serialNumber, string optionList)
            : base(string.Format("The following options {0} are not supported on the equipment \"{1}\"", optionList, serialNumber))
        {
            // The base message has already been formatted when these checks run. For example, ("",
            // "A,B") throws ArgumentNullException naming "SerialNumber" instead of returning an
            // exception.
            if (string.IsNullOrEmpty(serialNumber))
            {
                throw new ArgumentNullException(SerialNumberField);
            }
            if (string.IsNullOrEmpty(optionList))
            {
                throw new ArgumentNullException(OptionListField);
            }
            SerialNumber = serialNumber;
            OptionList = optionList;
        }

        protected EquipmentUnsupportedOptionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info != null)
            {
                // GetString throws if the key is absent. OptionList is instead found by scanning
                // the entries, so a missing OptionList entry leaves that property null.
                SerialNumber = info.GetString(SerialNumberField);
                foreach (SerializationEntry entry in info)
                {
                    if (entry.Name == OptionListField)
                    {
                        OptionList = entry.Value as string;
                    }
                }
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class stores the message and inner exception first. The two custom entries
            // are then added under the same keys the deserializing constructor reads.
            base.GetObjectData(info, context);

            if (info != null)
            {
                info.AddValue(SerialNumberField, SerialNumber);
                info.AddValue(OptionListField, OptionList);
            }
        }

        /// <summary>
        /// Gets the option list that is not supported.
        /// </summary>
        public string OptionList { get; private set; }

        /// <summary>
        /// Gets the serial number of the related equipment.
        /// </summary>
        public string SerialNumber { get; private set; }
    }
}
