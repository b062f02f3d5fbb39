/*
 * Bundles the equipment manifest, instrument manifest and storage-access object found for one
 * piece of equipment, and supports copying, serialization, equality and hashing. The copy
 * constructor, which Clone uses, clones both manifests but shares the storage-access object
 * between the original and the copy. GetObjectData writes the three properties under fixed keys,
 * and the private deserialization constructor reads them back in the same order. Equals first
 * checks that each property is null on both sides or on neither, then compares the non-null ones
 * with their own Equals.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    public sealed class IdentifiedEquipment : ICloneable, ISerializableInfo
    {
        #region Constants
        const string EquipmentField = "Equipment";
        const string StorageAccessField = "StorageAccess";
        const string InstrumentField = "Instrument";
        #endregion


        public IdentifiedEquipment()
        {
        }

        /// <summary>
        /// Reads Equipment, StorageAccess and Instrument in that order. A SerializationException
        /// from any read is swallowed and leaves the remaining properties null.
        /// </summary>
        IdentifiedEquipment(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                this.Equipment = (EquipmentManifest)info.GetValue(EquipmentField, typeof(EquipmentManifest));
                this.StorageAccess = (IEquipmentStorage)info.GetValue(StorageAccessField, typeof(IEquipmentStorage));
                this.Instrument = (InstrumentManifest)info.GetValue(InstrumentField, typeof(InstrumentManifest));
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Null manifests stay null instead of being cloned. StorageAccess is copied by reference,
        /// so both instances point to the same storage object.
        /// </summary>
        public IdentifiedEquipment(IdentifiedEquipment identifiedEquipment)
        {
            if (identifiedEquipment.Equipment != null)
            {
                this.Equipment = (EquipmentManifest)identifiedEquipment.Equipment.Clone();
            }

            if (identifiedEquipment.Instrument != null)
            {
                this.Instrument = (InstrumentManifest)identifiedEquipment.Instrument.Clone();
            }

            this.StorageAccess = identifiedEquipment.StorageAccess;
        }


        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Each value is passed as an object, nulls included, under the key that the
            // deserialization constructor reads.
            info.AddValue(EquipmentField, this.Equipment);
            info.AddValue(StorageAccessField, this.StorageAccess);
            info.AddValue(InstrumentField, this.Instrument);
        }


        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            IdentifiedEquipment equipment = (IdentifiedEquipment)obj;

            // Check for nulls
            if (this.Equipment != null && equipment.Equipment == null ||
                this.Equipment == null && equipment.Equipment != null)
            {
                return false;
            }

            // Check for nulls
            if (this.StorageAccess != null && equipment.StorageAccess == null ||
                this.StorageAccess == null && equipment.StorageAccess != null)
            {
                return false;
            }

            // Check for nulls
            if (this.Instrument != null && equipment.Instrument == null ||
                this.Instrument == null && equipment.Instrument != null)
            {
                return false;
            }

            // The null-pattern checks above guarantee that when this side is non-null, the other
            // side is too. Each Equals call therefore gets a non-null argument, and two nulls
            // count as equal.
            if (Equipment != null && !this.Equipment.Equals(equipment.Equipment))
            {
                return false;
            }

            if (StorageAccess != null && !this.StorageAccess.Equals(equipment.StorageAccess))
            {
                return false;
            }

            if (Instrument != null && !this.Instrument.Equals(equipment.Instrument))
            {
                return false;
            }

            return true;
        }


        public override int GetHashCode()
        {
            // XORs the three hashes, using 0 for null, which matches Equals treating two nulls as
            // equal.
            return 0
                ^ (Equipment == null ? 0 : Equipment.GetHashCode())
                ^ (StorageAccess == null ? 0 : StorageAccess.GetHashCode())
                ^ (Instrument == null ? 0 : Instrument.GetHashCode());
        }


        #region ICloneable Members

        public object Clone()
        {
            return new IdentifiedEquipment(this);
        }

        #endregion


        #region Properties

        public EquipmentManifest Equipment
        {
            get;
            set;
        }

        public IEquipmentStorage StorageAccess
        {
            get;
            set;
        }

        public InstrumentManifest Instrument
        {
            get;
            set;
        }
        #endregion
    }
}
