using System;
using System.Runtime.Serialization;
using System.Linq;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Holds information about a specific instance of a piece of equipment 
    /// that is in use by the Nucleus platform.
    /// </summary>
    [Serializable]
    public class EquipmentManifest : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Backing field for CalibrationDate, so that its setter can turn away values that are not
        /// UTC.
        /// </summary>
        private DateTime? m_calibrationDate;

        #region Public constructors
        
        /// <summary>
        /// Creates a new instance of the <see cref="EquipmentManifest"/> class.
        /// </summary>
        public EquipmentManifest()
        {
            // HotswapSupported starts out false; every other property keeps its type default, with
            // null arrays and strings.
            HotswapSupported = false;
        }

        #endregion

        #region Protected constructors

        /// <summary>
        /// Creates a new instance of the <see cref="EquipmentManifest"/> class.
        /// </summary>
        /// <param name="manifest"> The object to copy.</param>
        protected EquipmentManifest(EquipmentManifest manifest)
        {
            // Deep copy: the descriptions are cloned, so editing the copy's text never changes the
            // source.
            this.DetailedDescription = ((manifest.DetailedDescription == null) ? null : (MultilingualString)manifest.DetailedDescription.Clone());
            this.DevelopmentPhase = manifest.DevelopmentPhase;
            // A null array in the source becomes an empty array in the copy. Each element is
            // cloned, so every element has to be non-null.
            this.EquipmentComponents = ((manifest.EquipmentComponents == null) ? new EquipmentComponent[0] : manifest.EquipmentComponents.Select(delegate(EquipmentComponent c)
            {
                return (EquipmentComponent)c.Clone();
            }).ToArray());
            this.FamilyIdentifier = manifest.FamilyIdentifier;
            this.OfficialDescription = ((manifest.OfficialDescription == null) ? null : (MultilingualString)manifest.OfficialDescription.Clone());
            this.OfficialModel = manifest.OfficialModel;
            this.OptionExpirySupported = manifest.OptionExpirySupported;
            this.SerialNumber = manifest.SerialNumber;
            this.ShortModel = manifest.ShortModel;
            this.SupportedOptions = ((manifest.SupportedOptions == null) ? new Option[0] : manifest.SupportedOptions.Select(delegate(Option o)
            {
                return (Option)o.Clone();
            }).ToArray());
            this.NSNumber = manifest.NSNumber;
            this.HotswapSupported = manifest.HotswapSupported;
            // Cloning a byte array copies all of its bytes, so the two manifests never share the
            // same buffer.
            this.EquipmentData = ((manifest.EquipmentData == null) ? null : (byte[])manifest.EquipmentData.Clone());
            // This assignment goes back through the setter, so the UTC check runs again on the
            // copy.
            this.CalibrationDate = manifest.CalibrationDate;
            this.HardwareRevision = manifest.HardwareRevision;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Creates a new <see cref="EquipmentManifest"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        protected EquipmentManifest(ISerializationInfo info, StreamingContext context)
        {
            // Fields are read in this order. If one read throws SerializationException, the fields
            // after it are not read and keep their defaults. Other exceptions still propagate,
            // such as the FormatException from a non-UTC CalibrationDate.
            try
            {
                this.DetailedDescription = (MultilingualString)info.GetValue(EquipmentManifest.DetailedDescriptionField, typeof(MultilingualString));
                this.DevelopmentPhase = (DevelopmentPhase)info.GetValue(EquipmentManifest.DevelopmentPhaseField, typeof(DevelopmentPhase));
                this.EquipmentComponents = (EquipmentComponent[])info.GetValue(EquipmentManifest.EquipmentComponentsField, typeof(EquipmentComponent[]));
                this.FamilyIdentifier = info.GetInt32(EquipmentManifest.FamilyIdentifierField);
                this.OfficialDescription = (MultilingualString)info.GetValue(EquipmentManifest.OfficialDescriptionField, typeof(MultilingualString));
                this.OfficialModel = info.GetString(EquipmentManifest.OfficialModelField);
                this.OptionExpirySupported = info.GetBoolean(EquipmentManifest.OptionExpirySupportedField);
                this.SerialNumber = info.GetString(EquipmentManifest.SerialNumberField);
                this.ShortModel = info.GetString(EquipmentManifest.ShortModelField);
                this.SupportedOptions = (Option[])info.GetValue(EquipmentManifest.SupportedOptionsField, typeof(Option[]));
                this.NSNumber = info.GetInt32(EquipmentManifest.NSNumberField);
                this.HotswapSupported = info.GetBoolean(EquipmentManifest.HotswapSupportedField);
                this.EquipmentData = (byte[])info.GetValue(EquipmentManifest.EquipmentDataField, typeof(byte[]));
                this.CalibrationDate = info.GetDateTime(EquipmentManifest.CalibrationDateField);
                this.HardwareRevision = info.GetString(EquipmentManifest.HardwareRevisionField);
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
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Each key must match the one the deserializing constructor reads. The key strings are
            // what gets stored, so changing their values makes existing saved data unreadable.
            info.AddValue(EquipmentManifest.DetailedDescriptionField, this.DetailedDescription);
            info.AddValue(EquipmentManifest.DevelopmentPhaseField, this.DevelopmentPhase);
            info.AddValue(EquipmentManifest.EquipmentComponentsField, this.EquipmentComponents);
            info.AddValue(EquipmentManifest.FamilyIdentifierField, this.FamilyIdentifier);
            info.AddValue(EquipmentManifest.OfficialDescriptionField, this.OfficialDescription);
            info.AddValue(EquipmentManifest.OfficialModelField, this.OfficialModel);
            info.AddValue(EquipmentManifest.OptionExpirySupportedField, this.OptionExpirySupported);
            info.AddValue(EquipmentManifest.SerialNumberField, this.SerialNumber);
            info.AddValue(EquipmentManifest.ShortModelField, this.ShortModel);
            info.AddValue(EquipmentManifest.SupportedOptionsField, this.SupportedOptions);
            info.AddValue(EquipmentManifest.NSNumberField, this.NSNumber);
            info.AddValue(EquipmentManifest.HotswapSupportedField, this.HotswapSupported);
            info.AddValue(EquipmentManifest.EquipmentDataField, this.EquipmentData);
            info.AddValue(EquipmentManifest.CalibrationDateField, this.CalibrationDate);
            info.AddValue(EquipmentManifest.HardwareRevisionField, this.HardwareRevision);
        }
        #endregion

        #region ICloneable members

        /// <summary>
        /// Determines if <paramref name="obj"/> and the current object are equal.
        /// </summary>
        /// <param name="obj"> Object to be compared.</param>
        /// <returns> True if the fields of the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Types are compared exactly, so an EquipmentManifest never equals a DeviceManifest,
            // even when the shared fields match.
            if (obj == null ||
                GetType() != obj.GetType())
            {
                return false;
            }

            EquipmentManifest eman = (EquipmentManifest)obj;

            // The null-mismatch checks come first, so each later Equals or SequenceEqual call gets
            // a non-null argument whenever its receiver is non-null.
            if ((DetailedDescription == null && eman.DetailedDescription != null) ||
                (DetailedDescription != null && eman.DetailedDescription == null))
            {
                return false;
            }

            if ((EquipmentComponents == null && eman.EquipmentComponents != null) ||
                (EquipmentComponents != null && eman.EquipmentComponents == null))
            {
                return false;
            }

            if ((OfficialDescription == null && eman.OfficialDescription != null) ||
                 (OfficialDescription != null && eman.OfficialDescription == null))
            {
                return false;
            }

            if ((ShortModel == null && eman.ShortModel != null) ||
                 ShortModel != null && eman.ShortModel == null)
            {
                return false;
            }

            if ((SupportedOptions == null && eman.SupportedOptions != null) ||
                 SupportedOptions != null && eman.SupportedOptions == null)
            {
                return false;
            }

            if ((EquipmentData == null && eman.EquipmentData != null) ||
                 EquipmentData != null && eman.EquipmentData == null)
            {
                return false;
            }

            if (DetailedDescription != null && !DetailedDescription.Equals(eman.DetailedDescription))
            {
                return false;
            }

            if (!DevelopmentPhase.Equals(eman.DevelopmentPhase))
            {
                return false;
            }

            // SequenceEqual is order-sensitive and uses each element's Equals. The same components
            // in a different order compare unequal.
            if (EquipmentComponents != null && !EquipmentComponents.SequenceEqual(eman.EquipmentComponents))
            {
                return false;
            }

            if (!FamilyIdentifier.Equals(eman.FamilyIdentifier))
            {
                return false;
            }

            if (OfficialDescription != null && !OfficialDescription.Equals(eman.OfficialDescription))
            {
                return false;
            }

            // OfficialModel and SerialNumber are called on directly, so both must be non-null on
            // this instance.
            if (!OfficialModel.Equals(eman.OfficialModel))
            {
                return false;
            }

            if (!OptionExpirySupported.Equals(eman.OptionExpirySupported))
            {
                return false;
            }

            if (!SerialNumber.Equals(eman.SerialNumber))
            {
                return false;
            }

            if (ShortModel != null && !ShortModel.Equals(eman.ShortModel))
            {
                return false;
            }

            if (SupportedOptions != null && !SupportedOptions.SequenceEqual(eman.SupportedOptions))
            {
                return false;
            }

            if (!NSNumber.Equals(eman.NSNumber))
            {
                return false;
            }

            if (!HotswapSupported.Equals(eman.HotswapSupported))
            {
                return false;
            }

            if (EquipmentData != null && !EquipmentData.SequenceEqual(eman.EquipmentData))
            {
                return false;
            }

            // Nullable comparison: two null dates are equal, and a null date never equals a set
            // one.
            if (CalibrationDate != eman.CalibrationDate)
            {
                return false;
            }

            if (HardwareRevision != eman.HardwareRevision)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hash code for the current object.
        /// </summary>
        /// <returns> A hash value for the current object.</returns>
        public override int GetHashCode()
        {
            // Hashes are combined with XOR, which ignores order, and equal items cancel in pairs.
            // For example, EquipmentData {5, 5} hashes the same as no data at all. Equal objects
            // still get equal hashes.
            int hash = 0;

            hash ^= DetailedDescription == null ? 0 : DetailedDescription.GetHashCode();
            hash ^= DevelopmentPhase.GetHashCode();

            if (EquipmentComponents != null)
            {
                foreach (EquipmentComponent c in EquipmentComponents)
                {
                    hash ^= c == null ? 0 : c.GetHashCode();
                }
            }

            hash ^= FamilyIdentifier.GetHashCode();
            hash ^= OfficialDescription == null ? 0 : OfficialDescription.GetHashCode();
            // As in Equals, OfficialModel and SerialNumber must be non-null here.
            hash ^= OfficialModel.GetHashCode();
            hash ^= OptionExpirySupported.GetHashCode();
            hash ^= SerialNumber.GetHashCode();
            hash ^= ShortModel == null ? 0 : ShortModel.GetHashCode();

            if (SupportedOptions != null)
            {
                foreach (Option o in SupportedOptions)
                {
                    hash ^= o == null ? 0 : o.GetHashCode();
                }
            }

            hash ^= NSNumber.GetHashCode();
            hash ^= HotswapSupported.GetHashCode();

            if (EquipmentData != null)
            {
                foreach (byte b in EquipmentData)
                {
                    hash ^= b.GetHashCode();
                }
            }

            if (CalibrationDate != null)
            {
                hash ^= CalibrationDate.GetHashCode();
            }

            if (HardwareRevision != null)
            {
                hash ^= HardwareRevision.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Aggregate clone of this object.
        /// </summary>
        /// <returns> An <see cref="object"/> that implements <see cref="ICloneable"/>.</returns>
        public virtual object Clone()
        {
            // Virtual, so a derived manifest returns a copy of its own type rather than of the
            // base.
            return new EquipmentManifest(this);
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Optional detailed description of the equipment holding the manifest.
        /// </summary>
        public MultilingualString DetailedDescription { get; set; }

        /// <summary>
        /// Stage of development the equipment is in.
        /// </summary>
        public DevelopmentPhase DevelopmentPhase { get; set; }

        /// <summary>
        /// Describes individual equipment components with regards to
        /// part numbers and version numbers.
        /// </summary>
        public EquipmentComponent[] EquipmentComponents { get; set; }

        /// <summary>
        /// Optional family identifier that can be used instead of the 
        /// official model to determine what group this instance of equipment 
        /// belongs to.
        /// </summary>
        public int FamilyIdentifier { get; set; }

        /// <summary>
        /// Optional official description given to the equipment by the manufacturer.
        /// </summary>
        public MultilingualString OfficialDescription { get; set; }

        /// <summary>
        /// Official model of the equipment as given by the manufacturer.
        /// </summary>
        public string OfficialModel { get; set; }

        /// <summary>
        /// Specifies whether or not <see cref="Option"/> expiry is supported by the equipment.
        /// </summary>
        public bool OptionExpirySupported { get; set; }

        /// <summary>
        /// Serial number of the device holding the manifest.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Optional shortend official model.
        /// </summary>
        public string ShortModel { get; set; }

        /// <summary>
        /// Options supported by this type of equipment.
        /// </summary>
        public Option[] SupportedOptions { get; set; }

        /// <summary>
        /// Nucleus number designation of the equipment.
        /// </summary>
        public int NSNumber { get; set; }

        /// <summary>
        /// Specified whether or not the device in question is capable of handling
        /// asynchronous addition/removal events.
        /// </summary>
        public bool HotswapSupported { get; set; }

        /// <summary>
        /// Holds additional equipment specific data.
        /// </summary>
        public byte[] EquipmentData { get; set; }

        /// <summary>
        /// Calibration date of the equipment holding the manifest.
        /// </summary>
        public DateTime? CalibrationDate 
        { 
            get 
            {
                return this.m_calibrationDate;
            }
            set
            {
                // Only null or a value whose Kind is Utc is accepted. A value from DateTime.Now
                // has Kind Local and throws FormatException.
                if (value != null && value.HasValue && value.Value.Kind != DateTimeKind.Utc)
                {
                    throw new FormatException("The CalibrationDate must be in UTC.");
                }

                this.m_calibrationDate = value;
            }
        }
        
        public string HardwareRevision { get; set; }
        #endregion

        #region Private Members

        /// <summary>
        /// These strings are the stored keys. Some differ from their constant's name, for example
        /// the detailed description key, and must stay exactly as they are.
        /// </summary>
        private const string DetailedDescriptionField = "DetailedDescriptionField";
        private const string DevelopmentPhaseField = "DevelopmentPhase";
        private const string EquipmentComponentsField = "EquipmentComponents";
        private const string FamilyIdentifierField = "FamilyIdentifier";
        private const string OfficialDescriptionField = "OfficialDescription";
        private const string OfficialModelField = "OfficialModel";
        private const string OptionExpirySupportedField = "OptionExpirySupported";
        private const string SerialNumberField = "SerialNumber";
        private const string ShortModelField = "ShortModel";
        private const string SupportedOptionsField = "SupportedOptions";
        private const string NSNumberField = "NSNumber";
        private const string HotswapSupportedField = "HotswapSupported";
        private const string EquipmentDataField = "EquipmentData";
        private const string CalibrationDateField = "CalibrationDate";
        private const string HardwareRevisionField = "HardwareRevision";
        #endregion
    }
}
