using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;
namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Holds information about a device instance that Nucleus interacts with.
    /// </summary>
    [Serializable]
    public sealed class DeviceManifest : EquipmentManifest, ICloneable, ISerializableInfo
    {
        #region Public constructors
        /// <summary>
        /// Creates a new instance of the <see cref="DeviceManifest"/> class.
        /// </summary>
        public DeviceManifest()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DeviceManifest"/> class.
        /// </summary>
        /// <param name="deviceManifest"> Object to copy.</param>
        public DeviceManifest(DeviceManifest deviceManifest) : base(deviceManifest)
        {
            // The base copy constructor deep-copies the shared fields; only the slot values are
            // added here.
            this.DetectedSlot = deviceManifest.DetectedSlot;
            this.FirstSlot = deviceManifest.FirstSlot;
            this.SlotCount = deviceManifest.SlotCount;
        }

        #endregion

        #region Serialization


        /// <summary>
        /// Creates a new <see cref="DeviceManifest"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public DeviceManifest(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor reads its own fields first and handles its own
            // SerializationException. A missing slot key here leaves that slot and the ones after
            // it at 0.
            try
            {
                this.DetectedSlot = info.GetInt32(DeviceManifest.DetectedSlotField);
                this.FirstSlot = info.GetInt32(DeviceManifest.FirstSlotField);
                this.SlotCount = info.GetInt32(DeviceManifest.SlotCountField);
            }
            catch (SerializationException)
            {
            }
        }
        /// <summary>
        /// Serializes the data fields of this class.
        /// </summary>
        /// <param name="info"> Holds the serialized object data.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base fields are written first into the same info, so these keys must not clash
            // with the base's keys.
            base.GetObjectData(info, context);
            info.AddValue(DeviceManifest.DetectedSlotField, this.DetectedSlot);
            info.AddValue(DeviceManifest.FirstSlotField, this.FirstSlot);
            info.AddValue(DeviceManifest.SlotCountField, this.SlotCount);
        }
        #endregion

        #region ICloneable members
        /// <summary>
        /// Aggregate clone of this object.
        /// </summary>
        /// <returns> An <see cref="object"/> that implements <see cref="ICloneable"/>.</returns>
        public override object Clone()
        {
            return new DeviceManifest(this);
        }
        #endregion

        #region Public members

        /// <summary>
        /// Determines if <paramref name="obj"/> and the current object are equal.
        /// </summary>
        /// <param name="obj"> Object to be compared.</param>
        /// <returns> True if the fields of the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null ||
               GetType() != obj.GetType())
            {
                return false;
            }

            // The base Equals compares exact types too, so it checks only the shared fields for
            // two DeviceManifest objects.
            if (!base.Equals(obj))
            {
                return false;
            }

            DeviceManifest device = (DeviceManifest)obj;
            if (!DetectedSlot.Equals(device.DetectedSlot))
            {
                return false;
            }

            if (!SlotCount.Equals(device.SlotCount))
            {
                return false;
            }

            if (!FirstSlot.Equals(device.FirstSlot))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hashcode for object.
        /// </summary>
        /// <returns> Hashcode of the object.</returns>
        public override int GetHashCode()
        {
            // The slot values are XORed into the base hash. Equal slot values cancel, so
            // DetectedSlot 3 with SlotCount 3 adds nothing.
            return base.GetHashCode() ^ DetectedSlot.GetHashCode() ^ SlotCount.GetHashCode() ^ FirstSlot.GetHashCode();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Physical connector slot the instrument is connected to.
        /// </summary>
        public int DetectedSlot { get; set; }

        /// <summary>
        /// First slot the device covers.
        /// </summary>
        public int FirstSlot { get; set; }

        /// <summary>
        /// Number of slots the device covers.
        /// </summary>
        public int SlotCount { get; set; }
        #endregion

        #region Private members
        /// <summary>
        /// Stored key names differ from the property names and must stay as written for earlier
        /// data to load.
        /// </summary>
        private const string DetectedSlotField = "ConnectorPosition";
        private const string FirstSlotField = "SlotPosition";
        private const string SlotCountField = "SlotCount";
        #endregion
    }
}
