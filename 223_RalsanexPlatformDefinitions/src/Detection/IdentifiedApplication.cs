/*
 * Pairs an application manifest with the instrument and equipment manifests it was identified
 * against, holding its own clones so later changes to the caller's objects do not reach it. The
 * three properties have private setters, so they are only set by the constructors: directly,
 * through the copy constructor that Clone uses, or through the serialization constructor, which
 * reads back the keys GetObjectData writes. Equals and GetHashCode compare the three members by
 * value, and a null on both sides counts as equal.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;
namespace Ralsanex.Platform.Definitions.Detection
{
    [Serializable]
    public sealed class IdentifiedApplication : ICloneable, ISerializableInfo
    {
        #region Public constructors
        public IdentifiedApplication(ApplicationManifest application, InstrumentManifest instrument, EquipmentManifest equipment)
        {
            // The application is cloned unconditionally, while instrument and equipment are
            // optional and are left null when not given.
            this.Application = (ApplicationManifest)application.Clone();
            if (instrument != null)
            {
                this.Instrument = (InstrumentManifest)instrument.Clone();
            }
            if (equipment != null)
            {
                // Clone on EquipmentManifest is virtual, so a DeviceManifest passed here is copied
                // as a DeviceManifest and keeps its slot fields.
                this.Equipment = (EquipmentManifest)equipment.Clone();
            }
        }

        /// <summary>
        /// Deep copy used by Clone; it follows the same null rules as the first constructor.
        /// </summary>
        public IdentifiedApplication(IdentifiedApplication identifiedApplication)
        {
            this.Application = (ApplicationManifest)identifiedApplication.Application.Clone();
            if (identifiedApplication.Instrument != null)
            {
                this.Instrument = (InstrumentManifest)identifiedApplication.Instrument.Clone();
            }
            if (identifiedApplication.Equipment != null)
            {
                this.Equipment = (EquipmentManifest)identifiedApplication.Equipment.Clone();
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Creates a new <see cref="IdentifiedApplication"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public IdentifiedApplication(ISerializationInfo info, StreamingContext context)
        {
            // Keys are read in order and a SerializationException is swallowed, so a missing key
            // leaves that property and every later one null; for example, without the Instrument
            // key, Equipment stays null even if its key is present.
            try
            {
                this.Application = (ApplicationManifest)info.GetValue(IdentifiedApplication.ApplicationField, typeof(ApplicationManifest));
                this.Instrument = (InstrumentManifest)info.GetValue(IdentifiedApplication.InstrumentField, typeof(InstrumentManifest));
                this.Equipment = (EquipmentManifest)info.GetValue(IdentifiedApplication.EquipmentField, typeof(EquipmentManifest));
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
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The keys written here must match those read by the serialization constructor.
            info.AddValue(IdentifiedApplication.ApplicationField, this.Application);
            info.AddValue(IdentifiedApplication.InstrumentField, this.Instrument);
            info.AddValue(IdentifiedApplication.EquipmentField, this.Equipment);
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
            // The exact runtime type must match; since the class is sealed, this only rejects
            // objects of other types.
            if (obj == null ||
                GetType() != obj.GetType())
            {
                return false;
            }

            IdentifiedApplication identifiedApplication = (IdentifiedApplication)obj;

            // Null mismatches are rejected first, so the later member Equals calls only run when
            // both sides are non-null.
            if ((Application == null && identifiedApplication.Application != null) ||
                (Application != null && identifiedApplication.Application == null))
            {
                return false;
            }

            if ((Instrument == null && identifiedApplication.Instrument != null) ||
                 (Instrument != null && identifiedApplication.Instrument == null))
            {
                return false;
            }

            if ((Equipment == null && identifiedApplication.Equipment != null) ||
                 (Equipment != null && identifiedApplication.Equipment == null))
            {
                return false;
            }

            // EquipmentManifest.Equals also requires the same runtime type, so a DeviceManifest
            // never equals a plain EquipmentManifest with the same base fields.
            if (Equipment != null && !Equipment.Equals(identifiedApplication.Equipment))
            {
                return false;
            }

            if (Instrument != null && !Instrument.Equals(identifiedApplication.Instrument))
            {
                return false;
            }

            if (Application != null && !Application.Equals(identifiedApplication.Application))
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
            // XOR of the member hashes, with null contributing 0; objects that are equal have
            // equal members and therefore equal hashes.
            return 0 ^
                (Application == null ? 0 : Application.GetHashCode()) ^
                (Instrument == null ? 0 : Instrument.GetHashCode()) ^
                (Equipment == null ? 0 : Equipment.GetHashCode());
        }
        #endregion 

        #region ICloneable Members

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns> A copy of this object.</returns>
        public Object Clone()
        {
            // Returns a deep copy, so changing the copy's manifests leaves this object unchanged.
            return new IdentifiedApplication(this);
        }
        #endregion

        #region Public Properties
        public EquipmentManifest Equipment { get; private set; }

        public InstrumentManifest Instrument { get; private set; }

        public ApplicationManifest Application { get; private set; }
        #endregion

        #region Private Members
        /// <summary>
        /// These key strings are stored in the serialized data; renaming one means data written
        /// with the old key can no longer be read back.
        /// </summary>
        private const string EquipmentField = "Equipment";
        private const string InstrumentField = "Instrument";
        private const string ApplicationField = "Application";
        #endregion
    }
}
