/*
 * Holds one manual power meter measurement and adds to its base measurement a unique key, a manual
 * test configuration, a name separator and channel range limits in dBm. The key and the
 * configuration are created on first access, so serialization and cloning always see values for
 * them. The measurement is stored in two ways: a full named-field form, and a short binary preview
 * of key, test name, time, certification flag and fiber types, which must be read back in the same
 * order it was written. Setting the custom ID list renames matching custom-field configurations
 * and rebuilds TestName from the ID values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Oltsx {
    /// <summary>
    /// Represents one manual optical power meter measurement.
    /// </summary>
    [Serializable]
    public class ManualMeasurement : PMMeasure, ISerializablePreview {

        /// <summary>
        /// Written as the first byte of the preview stream, ahead of the fields that SetObjectData
        /// reads back.
        /// </summary>
        private const byte PreviewStreamVersion = 1;

        /// <summary>
        /// Empty until Key is first read, when a new unique key is generated.
        /// </summary>
        private string key;

        /// <summary>
        /// May be null; reach it through ManualConfiguration, which creates a default one on
        /// demand.
        /// </summary>
        protected ManualTestConfiguration manualTestConfiguration;
        /// <summary>
        /// Text placed between custom ID values when SynchronizeCustomIDNames builds TestName;
        /// serialized as a byte.
        /// </summary>
        private AutoNamingSeparator separator;
        /// <summary>
        /// These infinite defaults stay in place when the serialized data has no "orp" or "urp"
        /// entry.
        /// </summary>
        private double channelOverRangePower = double.PositiveInfinity;
        private double channelUnderRangePower = double.NegativeInfinity;

        #region Constructor/Cloning

        /// <summary>
        /// Creates a manual measurement.
        /// </summary>
        public ManualMeasurement() {
        }

        /// <summary>
        /// Takes the base properties from a clone of pmMeasure rather than from pmMeasure itself;
        /// the manual fields keep their defaults, so the key is generated on first read and the
        /// configuration is created on first use.
        /// </summary>
        public ManualMeasurement(PMMeasure pmMeasure) {
            var clone = (PMMeasure)pmMeasure.Clone();
            this.SignalType = clone.SignalType;
            this.ChannelIndex = clone.ChannelIndex;
            this.DetectorType = clone.DetectorType;
            this.Frequency = clone.Frequency;
            this.Index = clone.Index;
            this.Measures = clone.Measures;
            this.Thresholds = clone.Thresholds;
            this.SoftwareVersions = clone.SoftwareVersions;
            this.DateTime = clone.DateTime;
            this.Tone = clone.Tone;
        }

        /// <summary>
        /// SerializationConstructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected ManualMeasurement(ISerializationInfo info, StreamingContext context)
          : base(info, context) {

            // A SerializationException at any read stops the rest: fields read before it keep
            // their values, later ones keep their defaults.
            try {
                key = info.GetString("key");
                manualTestConfiguration = (ManualTestConfiguration)info.GetValue("mtc", typeof(ManualTestConfiguration));
                separator = (AutoNamingSeparator)info.GetByte("sep");
                info.TryGet("orp", double.PositiveInfinity, out channelOverRangePower);
                info.TryGet("urp", double.NegativeInfinity, out channelUnderRangePower);
            }
            catch (SerializationException) {
                // Ignore
            }

        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            info.AddValue("key", Key);
            info.AddValue("mtc", ManualConfiguration);
            info.AddValue("sep", (byte)separator);
            info.AddValue("orp", channelOverRangePower);
            info.AddValue("urp", channelUnderRangePower);
        }

        protected override void CloneReferenceMembers() {
            // After the base copy, the clone would share the configuration object with the source;
            // replacing it with its own copy keeps edits to one from changing the other.
            base.CloneReferenceMembers();

            if (manualTestConfiguration != null) {
                manualTestConfiguration = (ManualTestConfiguration)manualTestConfiguration.Clone();
            }
        }

        /// <summary>
        /// Field order here must match the read order in SetObjectData. Key and ManualConfiguration
        /// create their values if missing.
        /// </summary>
        void ISerializablePreview.GetObjectData(SerializationInfo info, StreamingContext context) {

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream)) {
                writer.Write(PreviewStreamVersion);
                writer.Write(this.Key);
                writer.Write(this.TestName);
                // Only the ticks are written; SetObjectData rebuilds the time as UTC, whatever its
                // original kind.
                writer.Write(this.DateTime.Ticks);
                writer.Write(this.ManualConfiguration.ActiveCertification);
                writer.Write((short)this.ManualConfiguration.FiberTypes);
                info.AddValue("ps", stream.ToArray());
            }
        }

        /// <summary>
        /// Restores only the preview fields. It builds a fresh default configuration and then sets
        /// certification and fiber types, so the other configuration values stay at their defaults.
        /// </summary>
        void ISerializablePreview.SetObjectData(SerializationInfo info, StreamingContext context) {

            using (FsReader reader = new FsReader((byte[])info.GetValue("ps", typeof(byte[])), 1, 1)) {
                BinaryReader binaryReader = reader.BinaryReader;
                key = binaryReader.ReadString();
                this.TestName = binaryReader.ReadString();
                this.DateTime = new DateTime(binaryReader.ReadInt64(), DateTimeKind.Utc);
                manualTestConfiguration = new ManualTestConfiguration();
                this.manualTestConfiguration.ActiveCertification = binaryReader.ReadBoolean();
                this.manualTestConfiguration.FiberTypes = (FiberTypes)binaryReader.ReadInt16();
                reader.Align();
            }
        }

        #endregion //  Constructor/Cloning

        /// <summary>
        /// Gets or sets the custom identifier configurations.
        /// </summary>
        public List<OltsCustomIDConfiguration> OltsCustomIDConfigurationList {
            // Returns a new list holding only the items of type OltsCustomIDConfiguration; adding
            // to or removing from it does not change the stored collection.
            get {
                if (this.CustomIDConfigurationList == null) {
                    this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
                }
                return (from config in this.CustomIDConfigurationList.OfType<OltsCustomIDConfiguration>() select config).ToList();
            }
            // Replaces the whole collection; null gives an empty one. Unlike OltsCustomIDList,
            // this does not resync names, so set the configurations before the ID list.
            set {
                this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
                if (value != null) {
                    foreach (var config in value) {
                        this.CustomIDConfigurationList.Add(config);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom identifier list.
        /// </summary>
        public List<OltsCustomID> OltsCustomIDList {
            // Like OltsCustomIDConfigurationList, returns a filtered copy that is detached from
            // the stored collection.
            get {
                if (this.CustomIDList == null) {
                    this.CustomIDList = new CustomIDCollection();
                }
                return (from customID in this.CustomIDList.OfType<OltsCustomID>() select customID).ToList();
            }
            set {
                // After the collection is replaced, the call below renames custom-field
                // configurations and rebuilds TestName from the new IDs.
                this.CustomIDList = new CustomIDCollection();
                if (value != null) {
                    foreach (var configuration in value) {
                        this.CustomIDList.Add(configuration);
                    }
                }

                this.SynchronizeCustomIDNames();
            }
        }

        /// <summary>
        /// Gets or sets the unique key.
        /// </summary>
        public string Key {
            get {
                // Null and empty both count as missing, so a key set to "" is replaced by a new
                // one on the next read.
                if (string.IsNullOrEmpty(key)) {
                    key = OltsMeasurement.NewUniqueKey();
                }
                return key;
            }
            set {
                key = value;
            }
        }

        /// <summary>
        /// Gets or sets the test configuration.
        /// </summary>
        /// <remarks>Getter creates a new test configuration object, setter supplies thresholds only.</remarks>
        public OltsTestConfiguration TestConfiguration {
            get {
                // A new object is built on every read, so changes to the returned configuration do
                // not reach this measurement.
                OltsTestConfiguration testConfiguration = this.CreateOltsTestConfigurationFromManualTestConfiguration();
                if (Thresholds != null) {
                    testConfiguration.ManualThresholds = Thresholds.ToOltsThresholds();
                }
                return testConfiguration;
            }
            set {
                // Replaces the manual configuration with one built from the value and copies its
                // manual thresholds into the base Thresholds.
                if (value == null) { throw new ArgumentNullException(typeof(OltsTestConfiguration).Name); }
                this.manualTestConfiguration = new ManualTestConfiguration(value);
                base.Thresholds = value.ManualThresholds.ToBasicPMThresholdGroup();
            }
        }

        /// <summary>
        /// Reads through ManualConfiguration, so a default configuration is created if none exists.
        /// The wavelength is cloned so the result does not share it.
        /// </summary>
        protected OltsTestConfiguration CreateOltsTestConfigurationFromManualTestConfiguration() {
            ManualTestConfiguration manualConfiguration = this.ManualConfiguration;
            return new OltsTestConfiguration(manualConfiguration.Key, manualConfiguration.Name, false) {
                ActiveCertification = manualConfiguration.ActiveCertification,
                FiberTypes = manualConfiguration.FiberTypes,
                Name = manualConfiguration.Name,
                ActivatedThreshold = manualConfiguration.ActiveThresholds,
                Unit = manualConfiguration.MeasurementDisplayedUnit,
                ThresholdsDisplayedUnit = manualConfiguration.ThresholdsDisplayedUnit,
                Wavelength = (TestConfigWavelength)manualConfiguration.Wavelength.Clone()};
        }

        public AutoNamingSeparator Separator {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Stored as given, with no check against ChannelUnderRangePower.
        /// </summary>
        [UnitAttribute(Unit.dBm)]
        public double ChannelOverRangePower {
            get { return channelOverRangePower; }
            set { channelOverRangePower = value; }
        }

        [UnitAttribute(Unit.dBm)]
        public double ChannelUnderRangePower {
            get { return channelUnderRangePower; }
            set { channelUnderRangePower = value; }
        }

        /// <summary>
        /// Never returns null: the first access stores a default configuration, which is then kept
        /// and serialized.
        /// </summary>
        internal ManualTestConfiguration ManualConfiguration {
            get {
                if (manualTestConfiguration == null) {
                    manualTestConfiguration = new ManualTestConfiguration();
                }
                return manualTestConfiguration;
            }
        }

        /// <summary>
        /// Synchronizes custom identifier names from analysis custom identifier list
        /// and updates the automatically created test name.
        /// </summary>
        public void SynchronizeCustomIDNames() {
            // Both lists are copies of the stored collections, so the Sort below does not reorder
            // the stored IDs.
            List<OltsCustomIDConfiguration> configList = this.OltsCustomIDConfigurationList;
            List<OltsCustomID> analysisOltsCustomIDList = this.OltsCustomIDList;

            foreach (var customIDConfig in configList) {
                // Only custom-field configurations are renamed; an ID with no matching ID number
                // clears the name to empty.
                if (customIDConfig.IsCustomField()) {
                    var associatedCustomID = analysisOltsCustomIDList.FirstOrDefault(x => x.ID == customIDConfig.ID);
                    if (associatedCustomID != null) {
                        customIDConfig.Name = associatedCustomID.Name;
                    }
                    else {
                        customIDConfig.Name = string.Empty;
                    }
                }
            }
            analysisOltsCustomIDList.Sort();

            // IDs with empty values are skipped and the separator goes only between kept values:
            // values "A", "", "B" with separator text "-" give "A-B". If every value is empty,
            // TestName becomes an empty string.
            StringBuilder testNameBuilder = new StringBuilder();
            foreach (OltsCustomID customID in analysisOltsCustomIDList) {
                if (!string.IsNullOrEmpty(customID.Value)) {
                    if (testNameBuilder.Length > 0) {
                        testNameBuilder.Append(separator.GetText());
                    }
                    testNameBuilder.Append(customID.Value);
                }
            }
            this.TestName = testNameBuilder.ToString();
        }
    }
}
