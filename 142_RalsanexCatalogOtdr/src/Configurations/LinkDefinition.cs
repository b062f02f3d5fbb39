/*
 * Holds the link settings: whether the fiber end is reflective, the event-detection thresholds and
 * the per-wavelength physical fiber characteristics. It carries them through the keyed
 * ISerializableInfo save and load and through a deep Clone. The loading constructor first applies
 * the same defaults as the public one, then overwrites them from the stored keys. Clone copies the
 * object and then gives the copy its own instances of both reference members.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;

    public class LinkDefinition : ISerializableInfo, ICloneable
    {
        public LinkDefinition()
        {
            PhysicalFiberCharacteristicsByWavelengths = new PhysicalFiberCharacteristicsByWavelengthCollection();
            EventDetectionThresholds = new EventDetectionThresholds();
            ReflectiveEndOfFiber = false;
        }

        /// <summary>
        /// Defaults are set before the null check and before any read, so keys not yet read when a
        /// SerializationException stops the reads keep them. Reads run in the order below: if the
        /// thresholds key fails, the reflective flag already read is kept and both objects stay at
        /// their new defaults.
        /// </summary>
        [CLSCompliant(false)]
        protected LinkDefinition(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            PhysicalFiberCharacteristicsByWavelengths = new PhysicalFiberCharacteristicsByWavelengthCollection();
            EventDetectionThresholds = new EventDetectionThresholds();
            ReflectiveEndOfFiber = false;

            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                ReflectiveEndOfFiber = info.GetBoolean("reflectiveEndOfFiber");
                EventDetectionThresholds = (EventDetectionThresholds)info.GetValue("eventDetectionThresholds", typeof(EventDetectionThresholds));
                PhysicalFiberCharacteristicsByWavelengths = (PhysicalFiberCharacteristicsByWavelengthCollection)info.GetValue("physicalFiberCharacteristicsByWavelengths", typeof(PhysicalFiberCharacteristicsByWavelengthCollection));
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        public bool ReflectiveEndOfFiber
        { get; set; }

        public EventDetectionThresholds EventDetectionThresholds
        { get; set; }

        public PhysicalFiberCharacteristicsByWavelengthCollection PhysicalFiberCharacteristicsByWavelengths
        { get; set; }

        /// <summary>
        /// Key names here must match those read by the protected constructor; a renamed key is lost
        /// on load and its member keeps the default.
        /// </summary>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("reflectiveEndOfFiber", ReflectiveEndOfFiber);
            info.AddValue("eventDetectionThresholds", EventDetectionThresholds);
            info.AddValue("physicalFiberCharacteristicsByWavelengths", PhysicalFiberCharacteristicsByWavelengths);
        }
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies the flag by value and both references as they are;
            // CloneReferenceMembers then swaps each reference for a clone, and a null member stays
            // null.
            LinkDefinition clone = (LinkDefinition)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable reference = EventDetectionThresholds;
            if (reference != null)
            {
                EventDetectionThresholds = (EventDetectionThresholds)reference.Clone();
            }
            reference = PhysicalFiberCharacteristicsByWavelengths;
            if (reference != null)
            {
                PhysicalFiberCharacteristicsByWavelengths = (PhysicalFiberCharacteristicsByWavelengthCollection)reference.Clone();
            }
        }

    }
}
