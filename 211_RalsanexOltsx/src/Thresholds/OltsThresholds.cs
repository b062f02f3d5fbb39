using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;
using Ralsanex.Oltsx.Properties;
using static Ralsanex.Oltsx.Results;
using static Ralsanex.Oltsx.Properties.Resources;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.Thresholds
  {
    /// <summary>
    /// Represents an OLTS threshold: a collection of thresholds for all wavelengths.
    /// </summary>
    [Serializable]
    public class OltsThresholds : ISerializableInfo, ICloneable, IComparable, IEquatable<OltsThresholds>
      {
        /// <summary>
        /// The maximum link loss value in dB.
        /// </summary>
        public const double LinkLossMaxValue = 50.0d;

        /// <summary>
        /// The minimum link loss value in dB.
        /// </summary>
        public const double LinkLossMinValue = 0.0d;

        /// <summary>
        /// The maximum link length value.
        /// </summary>
        public const double LinkLengthMaxValue = 300000.0d;

        /// <summary>
        /// The minimum connector or splice loss value in dB.
        /// </summary>
        public const double ConnectorOrSpliceLossMinValue = -5.0d;

        /// <summary>
        /// The maximum connector or splice loss value in dB.
        /// </summary>
        public const double ConnectorOrSpliceLossMaxValue = 5.0d;

        /// <summary>
        /// The minimum reflectance value.
        /// </summary>
        public const double ReflectanceMinValue = -5.0d;

        /// <summary>
        /// The maximum reflectance value.
        /// </summary>
        public const double ReflectanceMaxValue = 5.0d;

        /// <summary>
        /// The minimum optical return loss value in dB.
        /// </summary>
        public const double OrlMinValue = 0.0d;

        /// <summary>
        /// The maximum optical return loss value in dB.
        /// </summary>
        public const double OrlMaxValue = 60.0d;

        /// <summary>
        /// The maximum attenuation value per meter.
        /// </summary>
        public const double AttenMaxValuePerMeters = 0.005d;

        /// <summary>
        /// The maximum attenuation value per kilometer.
        /// </summary>
        public const double AttenMaxValuePerKm = 5.0d;

        /// <summary>
        /// The default pre-verification maximum loss in dB.
        /// </summary>
        public const double DefaultPreVerifMaxLoss = 2.0d;

        /// <summary>
        /// The default test reference test maximum attenuation loss. It is equal to two dB for all thresholds.
        /// </summary>
        public const Double DefaultRefMaxLoss = 2.0d;

        /// <summary>
        /// The default three connector reference test maximum attenuation loss. It is equal to four dB
        /// for all thresholds.
        /// </summary>
        public const Double DefaultThreeConnRefMaxLoss = 4.0d;

        /// <summary>
        /// The default maximum allowed verification loss value for reference grade multimode thresholds
        /// in dB.
        /// </summary>
        public const double DefaultRefGradeMmVerifMaxLoss = 0.15d;

        /// <summary>
        /// The default maximum allowed verification loss value for reference grade single mode thresholds
        /// in dB.
        /// </summary>
        public const double DefaultRefGradeSmVerifMaxLoss = 0.25;

        /// <summary>
        /// The default maximum allowed verification loss value for standard grade thresholds
        /// in dB.
        /// </summary>
        public const double DefaultStdGradeVerifMaxLoss = 0.75d;

        /// <summary>
        /// The default reference connection maximum negative loss value in dB.
        /// </summary>
        public const double DefaultRefGradeMaxNegativeLoss = -0.1d;

        /// <summary>
        /// The default standard connection maximum negative loss value in dB.
        /// </summary>
        public const double DefaultStdGradeMaxNegativeLoss = -0.25d;

        /// <summary>
        /// The default maximum allowed length value for a test cord (TC).
        /// </summary>
        public const double DefaultTcMaxLength = 10.0d;

        /// <summary>
        /// The default length of a test cord (TC).
        /// </summary>
        public const double DefaultTcLength = 2.0d;

        /// <summary>
        /// The default fiber length iteration precision that OLTS-XT will allow to obtain
        /// pass grade margin calculations.
        /// </summary>
        public const double DefaultLengthMarginPrecision = 6.0d;

        /// <summary>
        /// The default fiber length margin percentage used for pass grade margin calculations.
        /// </summary>
        public const double DefaultLengthMarginPercent = 0.50d;

        /// <summary>
        /// The default maximum allowed negative value for length in meters for
        /// non-calibration results.
        /// </summary>
        public const double DefaultMaxNegativeLength = -2.0d;

        /// <summary>
        /// The default amount of hours that must have transcurred since the verification test
        /// was performed before OLTS-XT must advice the user about this situation.
        /// </summary>
        public const int DefaultRefHoursWarning = 12;

        /// <summary>
        /// The default amount of delta power variation allowed between wavelengths before OLTS-XT
        /// aborts the test.
        /// </summary>
        public const Double DefaultMacrobendDelta = 1.0d;

        /// <summary>
        /// The default maximum negative loss for pre-verification tests.
        /// </summary>
        public const double DefaultPreVerifMaxNegativeLoss = -0.5d;

        /// <summary>
        /// The default maximum negative loss for reference grade tests.
        /// </summary>
        public const double DefaultRefMaxNegativeLoss = -0.7d;

        /// <summary>
        /// The minimum valid power in dBm.
        /// </summary>
        public const double MinValidPowerdBm = -89.0d;

        /// <summary>
        /// The maximum valid power in dBm.
        /// </summary>
        public const double MaxValidPowerdBm = 40.0d;

        /// <summary>
        /// The minimum valid loss in dB.
        /// </summary>
        public const double MinValidLoss = 0;

        /// <summary>
        /// The maximum valid loss in dB.
        /// </summary>
        public const double MaxValidLoss = 60.0d;

        /// <summary>
        /// Reserved keys that mark custom and manual thresholds. Instances with these keys get
        /// their names from resources.
        /// </summary>
        internal const string CustomThresholdsKey = "$ct";
        internal const string ManualThresholdsKey = "$mt";

        // Threshold key. Every single threshold has a unique key.
        private string key;  // Unique key
        private string name = String.Empty; // (i.e. "Standard Grade")
        private ThresholdValueCollection values;

        /// <summary>
        /// The delegate is not persisted. Deserialized instances get their values from the stream,
        /// or an empty collection.
        /// </summary>
        [NonSerialized]
        private ThresholdValuesDelegate valuesDelegate = null;

        /// <summary>
        /// Only this version is accepted when reading.
        /// </summary>
        const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsThresholds"/> class.
        /// </summary>
        public OltsThresholds()
          {
          }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsThresholds"/> class using the
        /// specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        public OltsThresholds(string key)
            : this(key, null)
          {
          }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsThresholds"/> class using the
        /// specified key and name.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="name">The name.</param>
        public OltsThresholds(string key, string name)
          {
            this.key = key;
            // Null is normalized to String.Empty so the Name getter can substitute an automatic
            // name.
            this.name = String.IsNullOrEmpty(name) ? String.Empty : name;
          }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsThresholds"/> class from
        /// serialization streams.
        /// </summary>
        /// <param name="info">The serialization info stream.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected OltsThresholds(ISerializationInfo info, StreamingContext context)
          {
            // A SerializationException is swallowed. Fields read before the failure keep their
            // values and the rest stay at their defaults. A null values field is rebuilt lazily by
            // the Values getter.
            try
              {
                key = info.GetString("k");
                
                // Key is read first because this test depends on it. For custom and manual keys
                // the stored name is ignored, so the Name getter supplies the localized resource
                // text instead.
                if (IsCustomThresholds() || IsManualThresholds())
                  {
                    name = String.Empty;  // will auto-generate name if user isn't allowed to rename it
                  }
                else
                  {
                    name = info.GetString("n");
                  }

                values = info.Get<ThresholdValueCollection>("v");
              }
            catch (SerializationException)
              {
              }
          }

        // Serialization
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
            StreamingContext context)
        {
            info.AddValue("k", key);
            info.AddValue("n", name);
            // This goes through the Values property, not the field, so a null collection is
            // written as an empty one, filled by valuesDelegate if one is set.
            info.AddValue("v", Values);
        }

        internal static void WriteTo(OltsThresholds thresholds, BinaryWriter bw)
          {
            if (thresholds != null)
              {
                // The version byte comes first. CreateFrom treats version 0 as "no instance" and
                // returns null, so 0 must stay reserved for the null case.
                bw.Write((byte)FieldsStreamVersion);  // version
                // Key, name, then values: CreateFrom reads them back in exactly this order.
                bw.Write(thresholds.key);
                bw.Write(thresholds.name);
                ThresholdValueCollection.WriteTo(thresholds.values, bw);
              }
            else
              {
                bw.Write((byte)0);  // version
              }
          }

        internal static OltsThresholds CreateFrom(BinaryReader br)
          {
            OltsThresholds thresholds = null;
              
            using (FsReader reader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
              {
                if ((int)reader.Version > 0)
                  {
                    thresholds = new OltsThresholds();
                    thresholds.key = br.ReadString();
                    thresholds.name = br.ReadString();

                    // This matches the deserialization constructor: custom and manual thresholds
                    // never keep a persisted name.
                    if (thresholds.IsCustomThresholds() || thresholds.IsManualThresholds())
                      {
                        thresholds.name = String.Empty;  // trigger auto-generation of name
                      }

                    thresholds.values = ThresholdValueCollection.CreateFrom(br);
                    reader.Align();
                  }
              }

            return thresholds;
          }

        /// <summary>
        /// Gets/sets an unique identification key for these thresholds. It matches the key stored on the OLTS-XT factory database.
        /// </summary>
        public string Key
          {
            get
              {
                return key;
              }
            set
              {
                // Null or empty keys are rejected here, but the constructors store whatever key
                // they are given.
                if (String.IsNullOrEmpty(value))
                  throw new ArgumentException();

                key = value;
              }
          }
        
        /// <summary>
        /// Gets/sets the thresholds name.
        /// </summary>
        public string Name
          {
            get
              {
                // The derived name is stored back into the field. Later reads return it even if
                // the key changes afterwards. For example, key "$ct" with an empty name yields
                // Resources.CustomPassFailThresh.
                if (String.IsNullOrEmpty(name))
                  {
                    if (IsCustomThresholds())
                      {
                        name = Properties.Resources.CustomPassFailThresh;
                      }
                    else if (IsManualThresholds())
                      {
                        name = Properties.Resources.ManualThresholdsName;
                      }
                    else
                      {
                        // Any other key with an empty name is named after its key.
                        name = key;  // give it a valid name
                      }
                  }

                return name;
              }
            set
              {
                name = String.IsNullOrEmpty(value) ? String.Empty : value;
              }
          }

        /// <summary>
        /// Gets/sets a <see cref="ThresholdValueCollection"/> collection that contains the individual
        /// <see cref="ThresholdValue"/> threshold values used to build these
        /// <see cref="OltsThresholds"/> thresholds.
        /// </summary>        
        public ThresholdValueCollection Values
          {
            get
              {
                // The delegate runs only once, when the collection is first needed. Assigning
                // ValuesDelegate after values exists has no effect on them.
                if (values == null)
                  {
                    values = new ThresholdValueCollection();
                    
                    if (valuesDelegate != null)
                      {
                        valuesDelegate(values);
                      }
                  }

                return values;
              }
            set
              {
                // Null is rejected so the getter's lazy path is the only way values becomes a new
                // collection.
                if (value == null)
                  throw new ArgumentNullException();

                values = value;
              }
          }

        /// <summary>
        /// Gets/sets the <see cref="ThresholdValuesDelegate"/> delegate which can be used
        /// to provide an efficient way of deserializing threshold values.
        /// </summary>
        [XmlIgnore()]
        public ThresholdValuesDelegate ValuesDelegate
          {
            get
              {
                return valuesDelegate;
              }
            set
              {
                valuesDelegate = value;
              }
          }

        /// <summary>
        /// Gets a value indicating whether these thresholds are custom thresholds.
        /// </summary>
        /// <returns><c>true</c> if these thresholds are custom; 
        /// otherwise <c>false</c>.
        /// </returns>
        public bool IsCustomThresholds()
          {
            // Precondition: key must be set before this is called, because calling Equals on a
            // null key throws NullReferenceException. The parameterless constructor leaves key
            // null, and the Name getter calls this method whenever name is empty.
            return key.Equals(CustomThresholdsKey, StringComparison.InvariantCulture);
          }

        /// <summary>
        /// Gets a value indicating whether these thresholds are manual values (thrs).
        /// </summary>
        /// <returns><c>true</c> if these thresholds are manual thresholds; 
        /// otherwise <c>false</c>.
        /// </returns>
        public bool IsManualThresholds()
          {
            return key.Equals(ManualThresholdsKey, StringComparison.InvariantCulture);
          }

        /// <summary>
        /// Creates a new instance of <see cref="OltsThresholds"/> filtered by the specified
        /// list of wavelengths. Only thresholds for the wavelengths specified in this list
        /// that are applicable for the given fiber types will be included in the new
        /// <see cref="OltsThresholds"/>.
        /// </summary>
        /// <param name="wavelengths">The wavelength list.</param>
        /// <param name="fiberTypes">The fiber types.</param>
        /// <returns>The new <see cref="OltsThresholds"/> object.</returns>
        public OltsThresholds FilterByWavelengths(List<Wavelength> wavelengths, FiberTypes fiberTypes)
          {
            OltsThresholds thresholds = new OltsThresholds(Key, Name);

            // A null or empty wavelength list yields thresholds with no values.
            if (wavelengths != null && wavelengths.Count > 0)
              {
                foreach (ThresholdValue thrVal in Values)
                  {
                    // Both conditions must hold: the wavelength is listed and applicable to the
                    // given fiber types.
                    if (wavelengths.Contains(thrVal.Wavelength) && thrVal.IsWavelengthApplicable(fiberTypes))
                      {
                        thresholds.Values.Add(thrVal);
                      }
                  }
              }

            return thresholds;
          }

        // ICloneable support
        public object Clone()
          {
            // MemberwiseClone shares key, name and valuesDelegate with the source. Only values is
            // replaced by a cloned collection.
            OltsThresholds inst = (OltsThresholds)this.MemberwiseClone();
            inst.CloneReferenceMembers();
            return inst;
          }

        /// <summary>
        /// When overriden, derived classes clone its reference members to fully clone all members,
        /// by using this method after <see cref="Clone"/>'s default cloning operation. The default
        /// implementation clones threshold values.
        /// </summary>
        protected virtual void CloneReferenceMembers()
          {
            // A null collection stays null in the clone, so it is built later through the shared
            // delegate.
            if (values != null)
              {
                values = (ThresholdValueCollection)Values.Clone();
              }
          }

        // IComparable support
        public int CompareTo(object obj)
          {
            if (obj == null)
              return 1;

            // Objects of another type throw InvalidCastException rather than comparing unequal.
            return CompareTo((OltsThresholds)obj);
          }

        public int CompareTo(OltsThresholds thresholds)
          {
            if (thresholds == null)
              return 1;

            int result = String.Compare(Name, thresholds.Name);
            if (result == 0)
              {
                result = String.Compare(Key, thresholds.Key);
                // When name and key match but the values differ, the result is 1 whichever side is
                // compared.
                if (result == 0 && !this.Values.Equals(thresholds.Values))
                  {
                    result = 1;
                  }
              }

            return result;
          }

        public override int GetHashCode()
          {
            return key == null ? 0 : key.GetHashCode();
          }

        public override bool Equals(object obj)
          {
            if (obj == null)
              return false;

            // Objects of another type throw InvalidCastException instead of returning false.
            return Equals((OltsThresholds)obj);
          }

        // IEquatable<OltsThresholds> support
        public bool Equals(OltsThresholds thresholds)
          {
            if (thresholds == null)
              return false;

            // Equality depends only on the key; name and values are ignored. Two instances with
            // null keys compare equal.
            return String.Compare(key, thresholds.key) == 0;
          }
      }
  }
