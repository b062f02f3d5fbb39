/*
 * Stores the settings of a manual test: a key, a name, a bit set of flags, fiber types, displayed
 * units and a wavelength. Serialization packs all fields into one byte array "fs" with a version
 * number. Version 1 data has no units or wavelength, so reading it fills those in with defaults
 * and keeps the thresholds flag. Clone copies the object and gives it its own wavelength, but the
 * key is shared until RenewKey is called.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx {

    /// <summary>
    /// Encapsulates all configuration properties of a manual measurement test.
    /// </summary>
    [Serializable]
    public class ManualTestConfiguration : ISerializableInfo, ICloneable {

        /// <summary>
        /// Passed to FsReader as the highest version, and written into the "fs" stream by
        /// GetObjectData.
        /// </summary>
        private const byte FieldsStreamVersion = 2;

        /// <summary>
        /// Serialized as an Int16 together, so the bits must keep their values for stored data to
        /// read back correctly.
        /// </summary>
        [Flags]
        private enum CfgFlags {
            None = 0x0,
            ReadOnly = 0x1,
            ActiveCertification = 0x02,
            ActiveThresholds = 0x04,
        }

        private string key;
        private string name;
        private CfgFlags flags = CfgFlags.None;
        private FiberTypes fiberTypes;

        private TestConfigWavelength wavelength;

        private Unit measurementDisplayedUnit;
        private Unit thresholdsDisplayedUnit;

        #region Constructor and cloning

        /// <summary>
        /// Defaults for the fields added in version 2. This also clears ActiveThresholds, which is
        /// why the version 1 branch of the constructor saves that flag and restores it around the
        /// call.
        /// </summary>
        private void SetDefaultValuesOfVersion2() {
            wavelength = new TestConfigWavelength();
            this.ActiveThresholds = false;
            measurementDisplayedUnit = default(Unit);
            thresholdsDisplayedUnit = default(Unit);
        }

        /// <summary>
        /// Creates a new instance of the default test configuration.
        /// </summary>
        public ManualTestConfiguration() {
            fiberTypes = FiberTypes.Unspecified;
            this.SetDefaultValuesOfVersion2();
        }

        /// <summary>
        /// The key goes straight to the field, skipping the setter's empty check; an empty key is
        /// replaced by a new one on the next read. The wavelength is stored by reference, not
        /// cloned.
        /// </summary>
        public ManualTestConfiguration(OltsTestConfiguration oltsTestConfig) {

            this.key = oltsTestConfig.Key;
            this.name = oltsTestConfig.Name;
            this.ActiveCertification = oltsTestConfig.ActiveCertification;
            this.fiberTypes = oltsTestConfig.FiberTypes;
            this.ActiveThresholds = oltsTestConfig.ActivatedThreshold;
            this.measurementDisplayedUnit = oltsTestConfig.Unit;
            this.thresholdsDisplayedUnit = oltsTestConfig.ThresholdsDisplayedUnit;
            this.Wavelength = oltsTestConfig.Wavelength;
        }

        /// <summary>
        /// SerializationConstructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected ManualTestConfiguration(ISerializationInfo info, StreamingContext context) {

            using (FsReader reader = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), 1, FieldsStreamVersion)) {
                BinaryReader binaryReader = reader.BinaryReader;

                // Version 2 data has one extra byte before the key, written second in
                // GetObjectData; it is read and discarded.
                if (reader.Version > 1) {
                    binaryReader.ReadByte();
                }

                key = binaryReader.ReadString();
                name = binaryReader.ReadString();
                // Both values are read as Int16, matching the casts in GetObjectData.
                this.flags = (CfgFlags)binaryReader.ReadInt16();
                this.fiberTypes = (FiberTypes)binaryReader.ReadInt16();

                if (reader.Version > 1) {
                    measurementDisplayedUnit = (Unit)binaryReader.ReadInt32();
                    thresholdsDisplayedUnit = (Unit)binaryReader.ReadInt32();

                    wavelength = new TestConfigWavelength();
                    wavelength.Mode = (TestConfigWavelength.WavelengthType)binaryReader.ReadInt16();
                    wavelength.Value = binaryReader.ReadDouble();
                } else {
                    bool activeThresholds = this.ActiveThresholds;
                    this.SetDefaultValuesOfVersion2();
                    this.ActiveThresholds = activeThresholds;
                }
                reader.Align();
            }
        }


        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context) {

            using (FsWriter writer = new FsWriter()) {
                BinaryWriter binaryWriter = writer.BinaryWriter;
                // The type codes given to AddVersion match the four version-2 fields written at
                // the end: two Int32 units, an Int16 wavelength mode and a Double wavelength
                // value.
                binaryWriter.Write(FieldsStreamVersion);
                writer.AddVersion(
                    TypeCode.Int32,
                    TypeCode.Int32,
                    TypeCode.Int16,
                    TypeCode.Double);

                // This second version byte is the one the constructor skips before reading the
                // key, so it must stay just ahead of Key.
                binaryWriter.Write(FieldsStreamVersion);
                // Key and Name are written through their properties: a missing key is generated
                // and a null name becomes empty, so neither string is null here.
                binaryWriter.Write(this.Key);
                binaryWriter.Write(this.Name);
                binaryWriter.Write((Int16)flags);
                binaryWriter.Write((Int16)this.FiberTypes);

                // FieldVersion 2
                binaryWriter.Write((int)measurementDisplayedUnit);
                binaryWriter.Write((int)thresholdsDisplayedUnit);
                binaryWriter.Write((Int16)wavelength.Mode);
                binaryWriter.Write(wavelength.Value);

                info.AddValue("fs", writer.GetBytes());
            }
        }

        #endregion // Constructor and cloning

        /// <summary>
        /// Gets or sets the unique Key identifying this configuration instance.
        /// </summary>
        public string Key {
            get { // lazily create default instance
                // Null and empty both count as missing, so the first read stores a fresh key.
                if (string.IsNullOrEmpty(key)) {
                    key = OltsTestConfiguration.NewUniqueKey();
                }
                return key;
            }
            set {
                // Rejects null and empty; only the OltsTestConfiguration constructor and the
                // deserializer can leave the field empty.
                if (string.IsNullOrEmpty(value)) { throw new ArgumentException(); }
                key = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name {
            get {
                // A null name is replaced by an empty string and stored, so readers never get
                // null.
                if (name == null) { name = string.Empty; }
                return name;
            }
            set {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the configuration is read-only.
        /// </summary>
        /// <remarks>Setup actions may not be reverted for a read-only configuration.</remarks>
        public bool ReadOnly {
            get {
                return this.AreAllFlagsSet(CfgFlags.ReadOnly);
            }
            set {
                this.SetFlags(CfgFlags.ReadOnly, value);
            }
        }

        /// <summary>
        /// Gets or sets the flags encoded as Int32.
        /// </summary>
        /// <remarks>Serialization support.</remarks>
        public Int32 Flags {
            // Exposes the raw flag bits; any value is accepted without a check.
            get { return (Int32)this.flags; }
            set { this.flags = (CfgFlags)value; }
        }

        /// <summary>
        /// Gets or sets the fiber types of an OLTS link.
        /// </summary>
        public FiberTypes FiberTypes {
            get {
                return this.fiberTypes;
            }
            set {
                this.fiberTypes = value;
            }
        }

        public bool ActiveCertification {
            get {
                return this.AreAllFlagsSet(CfgFlags.ActiveCertification);
            }
            set {
                this.SetFlags(CfgFlags.ActiveCertification, value);
            }
        }

        public bool ActiveThresholds {
            get {
                return this.AreAllFlagsSet(CfgFlags.ActiveThresholds);
            }
            set {
                this.SetFlags(CfgFlags.ActiveThresholds, value);
            }
        }

        [CLSCompliant(false)]
        public Unit MeasurementDisplayedUnit {
            get { return measurementDisplayedUnit; }
            set { measurementDisplayedUnit = value; }
        }

        [CLSCompliant(false)]
        public Unit ThresholdsDisplayedUnit {
            get { return thresholdsDisplayedUnit; }
            set { thresholdsDisplayedUnit = value; }
        }

        [CLSCompliant(false)]
        public Unit ThresholdsPersistedUnit {
            // Always dBm, whatever ThresholdsDisplayedUnit holds.
            get { return Unit.dBm; }
        }

        public TestConfigWavelength Wavelength {
            get { return wavelength; }
            set { wavelength = value; }
        }

        /// <summary>
        /// Creates a new unique OLTS test key. Use when configuration object is duplicated.
        /// </summary>
        public void RenewKey() {
            key = OltsTestConfiguration.NewUniqueKey();
        }

        private bool AreAllFlagsSet(CfgFlags setFlags) {
            // Returns true when any bit of the mask is set; every caller passes a single flag,
            // where any and all give the same result.
            return (this.flags & setFlags) != 0;
        }
        /// <summary>
        /// Sets or clears only the bits in the mask and leaves the other flags as they are.
        /// </summary>
        private void SetFlags(CfgFlags setFlags, bool set) {
            if (set) {
                this.flags = this.flags | setFlags;
            } else {
                this.flags = this.flags & ~setFlags;
            }
        }

        #region ICloneable Member

        /// <summary>
        /// Returns a close copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // The memberwise copy shares the key, name and wavelength reference;
            // CloneReferenceMembers then gives the copy its own wavelength.
            ManualTestConfiguration clone = (ManualTestConfiguration)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones deep members.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // A null wavelength stays null in the copy.
            if (wavelength != null) {
                wavelength = (TestConfigWavelength)wavelength.Clone();
            }
        }

        #endregion
    }

}
