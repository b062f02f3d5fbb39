/*
 * Holds a name and a unique identifier string for one component of a piece of equipment. Both are
 * fixed once the object is constructed, because their setters are private. An instance can be
 * built from the two strings, copied through the copy constructor that Clone uses, or restored
 * from the ISerializationInfo keys written by GetObjectData. Equals and GetHashCode both use the
 * two strings.
 */
using System;
using System.Text;

using System.Runtime.Serialization;

using Ralsanex.Platform.Definitions.Serialization;


namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Defines the characteristics of an <see cref="EquipmentManifest"/>'s component.
    /// </summary>
    [Serializable]
    public sealed class EquipmentComponent : ICloneable, ISerializableInfo
    {
        const string NameField = "Name";
        const string UniqueIdentifierField = "UniqueIdentifier";


        public EquipmentComponent(EquipmentComponent component)
        {
            this.Name = component.Name;
            this.UniqueIdentifier = component.UniqueIdentifier;
        }


        public EquipmentComponent(String name, String uniqueIdentifier)
        {
            this.Name = name;
            this.UniqueIdentifier = uniqueIdentifier;
        }

        /// <summary>
        /// Reads Name, then UniqueIdentifier. If a read throws SerializationException, the
        /// exception is swallowed and any property not yet read stays null.
        /// </summary>
        [CLSCompliant(false)]
        public EquipmentComponent(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                this.Name = info.GetString(NameField);
                this.UniqueIdentifier = info.GetString(UniqueIdentifierField);
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="EquipmentManifest"/>'s component.
        /// </summary>
        public String Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the unique identifier of the <see cref="EquipmentManifest"/>'s component.
        /// </summary>
        public String UniqueIdentifier
        {
            get;
            private set;
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(NameField, this.Name);
            info.AddValue(UniqueIdentifierField, this.UniqueIdentifier);
        }

        public object Clone()
        {
            return new EquipmentComponent(this);
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares the identifiers before the names,
        /// both with ordinal string equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            EquipmentComponent component = (EquipmentComponent)obj;

            if (!this.UniqueIdentifier.Equals(component.UniqueIdentifier))
            {
                return false;
            }

            if (!this.Name.Equals(component.Name))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // XOR of the two string hashes, so swapping the name and identifier values gives the
            // same hash; Equals still tells those two apart.
            int hash = 0;

            hash ^= this.UniqueIdentifier.GetHashCode();
            hash ^= this.Name.GetHashCode();

            return hash;
        }
    }
}
