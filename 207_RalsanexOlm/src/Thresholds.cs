/*
 * Holds one set of OLM thresholds: per-wavelength OTDR and bidirectional thresholds, macrobend
 * wavelength pairs, OPM thresholds, global minimum and maximum link lengths, monitoring and loss
 * budget settings, a name list and flags for bidirectional handling. It can be saved through
 * ISerializableInfo, whose constructor accepts any missing entry, and through data contracts,
 * where OnDeserializing restores the enabled default. Clone gives a copy whose reference members
 * are cloned too. Combine merges another set into this one for a single wavelength and fibre type.
 * GetUsedLinkLengthThresholds derives the span length bounds for one measurement from the OTDR
 * thresholds and the global link lengths.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Value;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.Threshold;

namespace Ralsanex.Olm {
  /// <summary>
  /// The contract name "OlmThresholds", not the class name, is what appears in data-contract
  /// output.
  /// </summary>
  [DataContract(Name = "OlmThresholds")]
  [Serializable]
  public class Thresholds : ICloneable, ISerializableInfo {
 
    /// <summary>
    /// Creates every collection and an empty name list, so a new instance has no null collection;
    /// link lengths, monitoring and loss budget start null.
    /// </summary>
    public Thresholds() {
      otdr = new BasicThresholdCollection();
      bidir = new BasicThresholdCollection();
      macrobend = new MacrobendThresholdCollection();
      this.names = new string[0];
      opm = new OpmThresholdCollection();
    }
    /// <summary>
    /// Field initializers run before this body, so name, enabled and ignoreUnidirElements keep
    /// their defaults when their entries are absent. Each entry is read in its own try, so one
    /// missing entry leaves only that field unchanged. A missing collection stays null until its
    /// property getter creates it.
    /// </summary>
    [CLSCompliant(false)]
    [DebuggerNonUserCode]
    protected Thresholds(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new ArgumentNullException("info");
      }

      try {
        try { otdr = (BasicThresholdCollection)info.GetValue("otdr", typeof(BasicThresholdCollection)); } catch (SerializationException) {}
        try { macrobend = (MacrobendThresholdCollection)info.GetValue("macrobend", typeof(MacrobendThresholdCollection)); } catch (SerializationException) {}
        try { maximumLinkLength = (ThresholdValue)info.GetValue("maximumLinkLength", typeof(ThresholdValue)); } catch (SerializationException) { }
        try { minimumLinkLength = (ThresholdValue)info.GetValue("minimumLinkLength", typeof(ThresholdValue)); } catch (SerializationException) { }
        try { monitoring = (MonitoringThreshold)info.GetValue("monitoring", typeof(MonitoringThreshold)); } catch (SerializationException) { }
        try { lossBudget = (LossBudgetThreshold)info.GetValue("lossBudget", typeof(LossBudgetThreshold)); } catch (SerializationException) { 
          try {
            // For backward compatibility with the old spelling used in previous releases
            lossBudget = (LossBudgetThreshold)info.GetValue("budgetLoss", typeof(LossBudgetThreshold));
          } catch (SerializationException) { }
        }
        try { name = (string)info.GetString("name"); } catch (SerializationException) { }
        // Unlike the other entries, a missing name list is replaced by an empty array instead of
        // being left null.
        try { names = (string[])info.GetValue("names", typeof(string[])); } catch (SerializationException) { names = new string[0]; }
        try { enabled = info.GetBoolean("enabled"); } catch (SerializationException) {}
        try { opm = (OpmThresholdCollection)info.GetValue("opm", typeof(OpmThresholdCollection)); } catch (SerializationException) {}
        try { bidir = (BasicThresholdCollection)info.GetValue("bidir", typeof(BasicThresholdCollection)); } catch (SerializationException) { }
        // The four flags are read as one group: if any entry is missing, all four take defaults,
        // even those already read, and bidirLegacy becomes true, so data lacking these entries is
        // treated as legacy bidirectional data.
        try { 
          bidirLegacy = info.GetBoolean("bidirLegacy");
          applyBidirSpecificThresholds = info.GetBoolean("applyBidirSpecificThresholds");
          applyUnidirThreshold = info.GetBoolean("applyUnidirThreshold");
          ignoreUnidirElements = info.GetBoolean("ignoreUnidirElements");
        } catch (SerializationException) {
          bidirLegacy = true;
          applyBidirSpecificThresholds = DefaultValues.DefaultApplySpecificBidirThresholds;
          applyUnidirThreshold = DefaultValues.DefaultApplyUnidirThreshold;
          ignoreUnidirElements = DefaultValues.DefaultIgnoreUnidirElements;
        }
      } catch (SerializationException) {}
    }
    /// <summary>
    /// Writes every field under the same keys the serialization constructor reads; the loss budget
    /// is written only under "lossBudget", never under the fallback key.
    /// </summary>
    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new ArgumentNullException("info");
      }
      info.AddValue("otdr", this.otdr);
      info.AddValue("macrobend", this.macrobend);
      info.AddValue("maximumLinkLength", this.maximumLinkLength);
      info.AddValue("minimumLinkLength", this.minimumLinkLength);
      info.AddValue("monitoring", this.monitoring);
      info.AddValue("lossBudget", this.lossBudget);
      info.AddValue("name", this.name);
      info.AddValue("names", this.names);
      info.AddValue("enabled", this.enabled);
      info.AddValue("opm", this.opm);
      info.AddValue("bidir", this.bidir);

      info.AddValue("bidirLegacy", bidirLegacy);
      info.AddValue("applyBidirSpecificThresholds", applyBidirSpecificThresholds);
      info.AddValue("applyUnidirThreshold", applyUnidirThreshold);
      info.AddValue("ignoreUnidirElements", ignoreUnidirElements);
    }

    /// <summary>
    /// Data-contract deserialization runs neither constructors nor field initializers; this
    /// callback runs before members are read, so data without an Enabled member loads as enabled.
    /// </summary>
    [OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnDeserializing(StreamingContext context) {
      this.enabled = true;
    }

    #region fields
    private BasicThresholdCollection otdr;
    private BasicThresholdCollection bidir;
    private MacrobendThresholdCollection macrobend;
    private ThresholdValue maximumLinkLength;
    private ThresholdValue minimumLinkLength;
    private MonitoringThreshold monitoring;
    private LossBudgetThreshold lossBudget;
    /// <summary>
    /// OptionalField lets formatter-based deserialization accept data in which this field is
    /// absent.
    /// </summary>
    [OptionalField]
    private string name = string.Empty;
    [OptionalField]
    private string[] names;
    [OptionalField]
    private bool enabled = true;
    [OptionalField]
    private OpmThresholdCollection opm;
    #region New fields because of bidirectional. They are placed here to ensure backwards compatibility with old configuration save files.
    [OptionalField]
    private bool bidirLegacy;
    [OptionalField]
    private bool applyBidirSpecificThresholds;
    [OptionalField]
    private bool applyUnidirThreshold;
    [OptionalField]
    private bool ignoreUnidirElements = DefaultValues.DefaultIgnoreUnidirElements;
    #endregion

    #endregion
    #region cloning
    /// <summary>
    /// MemberwiseClone copies every field, so the copy first shares each collection and value
    /// object with this instance; CloneReferenceMembers then replaces those references on the copy.
    /// </summary>
    public virtual object Clone() {
      Thresholds thresholds = (Thresholds)MemberwiseClone();
      thresholds.CloneReferenceMembers();
      return thresholds;
    }

    /// <summary>
    /// Runs on the copy and swaps each non-null reference for the result of its own Clone, so
    /// changes to the copy's collections do not reach the original; name is a string and stays
    /// shared, since strings are immutable.
    /// </summary>
    protected virtual void CloneReferenceMembers() {
      if (this.otdr != null) {
        this.otdr = (BasicThresholdCollection)this.otdr.Clone();
      }
      if (this.macrobend != null) {
        this.macrobend = (MacrobendThresholdCollection)this.macrobend.Clone();
      }
      if (this.maximumLinkLength != null) {
        this.maximumLinkLength = (ThresholdValue)maximumLinkLength.Clone();
      }
      if (this.minimumLinkLength != null) {
        this.minimumLinkLength = (ThresholdValue)minimumLinkLength.Clone();
      }
      if (this.monitoring != null) {
        this.monitoring = (MonitoringThreshold)monitoring.Clone();
      }
      if (this.lossBudget != null) {
        this.lossBudget = (LossBudgetThreshold)lossBudget.Clone();
      }
      if (this.names != null) {
        // Array cloning copies the array itself; the immutable strings inside are shared.
        this.names = (string[])this.names.Clone();
      }
      if (this.opm != null) {
        this.opm = (OpmThresholdCollection)this.opm.Clone();
      }
      if (this.bidir != null) {
        this.bidir = (BasicThresholdCollection)this.bidir.Clone();
      }
    }
    #endregion
    #region properties
    /// <summary>
    /// The getter never returns null: a missing collection, possible after deserialization, is
    /// created on first read and kept. The setter rejects null so that rule holds.
    /// </summary>
    [DataMember(IsRequired = false)]
    public BasicThresholdCollection Otdr {
      get { return otdr ?? (otdr = new BasicThresholdCollection()); }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        this.otdr = value;
      }
    }
    /// <summary>
    /// Same lazy creation and null rejection as Otdr.
    /// </summary>
    [DataMember(IsRequired = false)]
    public MacrobendThresholdCollection Macrobend {
      get { return macrobend ?? (macrobend = new MacrobendThresholdCollection()); }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        this.macrobend = value;
      }
    }
    /// <summary>
    /// Unlike the collections, the two link lengths, monitoring and the loss budget may be null;
    /// Combine and GetUsedLinkLengthThresholds pass the link lengths to CombineMin and CombineMax
    /// as they are.
    /// </summary>
    [DataMember(IsRequired = false)]
    public ThresholdValue MinimumLinkLength {
      get { return this.minimumLinkLength; }
      set { this.minimumLinkLength = value; }
    }
    [DataMember(IsRequired = false)]
    public ThresholdValue MaximumLinkLength {
      get { return this.maximumLinkLength; }
      set { this.maximumLinkLength = value; }
    }
    [DataMember(IsRequired = false)]
    public MonitoringThreshold Monitoring {
      get { return monitoring;}
      set { monitoring = value; }
    }
    [DataMember(IsRequired = false)]
    public LossBudgetThreshold LossBudget {
      get { return this.lossBudget; }
      set { this.lossBudget = value; }
    }
    [DataMember(IsRequired = false)]
    public string Name {
      // Null is stored and returned as an empty string, so callers can test the name with
      // string.IsNullOrEmpty.
      get { return name ?? string.Empty; }
      set { this.name = value ?? string.Empty; }
    }
    [DataMember(IsRequired = false)]
    public string[] Names {
      // Never returns null: a null field, from the setter or from deserialization, becomes an
      // empty array.
      get { return names ?? (names = new string[0]); }
      set { this.names = value ?? new string[0]; }
    }
    [DataMember(IsRequired = false)]
    public bool Enabled {
      get { 
        return enabled; 
      }
      set { enabled = value; }
    }
    [DataMember(IsRequired = false)]
    public bool BidirLegacy {
      get {
        return bidirLegacy;
      }
      set {
        bidirLegacy = value;
      }
    }
    [DataMember(IsRequired = false)]
    public bool ApplyBidirSpecificThreshold {
      get {
        return applyBidirSpecificThresholds;
      }
      set {
        applyBidirSpecificThresholds = value;
      }
    }
    [DataMember(IsRequired = false)]
    public bool ApplyUnidirThreshold {
      get {
        return applyUnidirThreshold;
      }
      set {
        applyUnidirThreshold = value;
      }
    }
    [DataMember(IsRequired = false)]
    public bool IgnoreUnidirElements {
      get {
        return ignoreUnidirElements;
      }
      set {
        ignoreUnidirElements = value;
      }
    }
    /// <summary>
    /// Same lazy creation and null rejection as Otdr.
    /// </summary>
    [DataMember(IsRequired = false)]
    public OpmThresholdCollection Opm {
      get { return this.opm ?? (opm = new OpmThresholdCollection()); }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        this.opm = value;
      }
    }
    [DataMember(IsRequired = false)]
    public BasicThresholdCollection Bidir {
      get { return bidir ?? (bidir = new BasicThresholdCollection()); }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        this.bidir = value;
      }
    }
    #endregion

    /// <summary>
    /// The fibre type a measurement of fibre type <paramref name="previousFiberType"/> is judged with at this wavelength: the
    /// same type, a multi-fibre or unknown one resolved from the wavelength (single mode or multimode).
    /// </summary>
    public FiberTypes UpdateOlmMeasurementFiberType(double wavelength, FiberTypes previousFiberType) {
      // Resolves against this instance's thresholds with the first argument fixed to false.
      return ThresholdsValidator.UpdateOlmMeasurementFiberType(false, this, wavelength, previousFiberType);
    }

    #region Combine
    /// <summary>
    /// Merges using the default value of FiberTypes as the fibre type.
    /// </summary>
    public void Combine(Thresholds thresholds, double wavelength) {
      Combine(thresholds, wavelength, default(FiberTypes));
    }
    /// <summary>
    /// Only the entries for one wavelength and fibre type are merged from the OTDR and
    /// bidirectional collections, but every macrobend threshold of the other set is merged. A null
    /// argument leaves this instance unchanged. OPM, monitoring, loss budget, name and flags are
    /// not touched.
    /// </summary>
    public void Combine(Thresholds thresholds, double wavelength, FiberTypes fiberTypes) {
      if (thresholds != null) {
              // The otdr field is used directly here, so it must be non-null. The bidir collection
              // is read through its public getter on this instance, which creates it when missing.
              BasicThreshold thresholdsOtdrEx = thresholds.Otdr.FindByWavelength(wavelength, fiberTypes);
        // Nothing happens when the other set has no entry here. When this set lacks one, an empty
        // threshold is added with the other entry's wavelength and fibre code but with the
        // requested fibre type, and is then combined like an existing entry.
        if (thresholdsOtdrEx != null) {
                BasicThreshold otdrEx = otdr.FindByWavelength(wavelength, fiberTypes);
          if (otdrEx == null) {
            otdrEx = new BasicThreshold();
            otdrEx.Wavelength = thresholdsOtdrEx.Wavelength;
            otdrEx.FiberCode = thresholdsOtdrEx.FiberCode;
            otdrEx.FiberTypes = fiberTypes;
            otdr.Add(otdrEx);
          }
          otdrEx.Combine(thresholdsOtdrEx);
        }
        BasicThreshold thresholdsBidirEx = thresholds.Bidir.FindByWavelength(wavelength, fiberTypes);
        if (thresholdsBidirEx != null) {
          BasicThreshold bidirEx = Bidir.FindByWavelength(wavelength, fiberTypes);
          if (bidirEx == null) {
            bidirEx = new BasicThreshold();
            bidirEx.Wavelength = thresholdsBidirEx.Wavelength;
            bidirEx.FiberCode = thresholdsBidirEx.FiberCode;
            bidirEx.FiberTypes = fiberTypes;
            bidir.Add(bidirEx);
          }
          bidirEx.Combine(thresholdsBidirEx);
        }
        // Each of the other set's macrobend thresholds is paired with one here whose first and
        // second wavelengths both match.
        foreach (MacrobendThreshold macrobendThreshold in thresholds.Macrobend) {
                MacrobendThreshold macrobendEx = null;
          foreach (MacrobendThreshold threshold in macrobend) {
            // Wavelengths are doubles, so a difference below 1e-13 counts as equal instead of
            // using ==.
            if (Math.Abs(threshold.FirstWavelength.Wavelength - macrobendThreshold.FirstWavelength.Wavelength) < 1.0E-13 &&
                Math.Abs(threshold.SecondWavelength.Wavelength - macrobendThreshold.SecondWavelength.Wavelength) < 1.0E-13) {
              macrobendEx = threshold;
              break;
            }
          }
          // An unmatched threshold is added as a clone, and that clone is then combined with the
          // threshold it was cloned from.
          if (macrobendEx == null) {
            macrobendEx = (MacrobendThreshold)macrobendThreshold.Clone();
            macrobend.Add(macrobendEx);
          }
          macrobendEx.Combine(macrobendThreshold);
        }
        // The pairing is crossed: the maximum link length goes through CombineMin and the minimum
        // through CombineMax.
        BasicThreshold.CombineMin(ref this.maximumLinkLength, thresholds.maximumLinkLength);
        BasicThreshold.CombineMax(ref this.minimumLinkLength, thresholds.minimumLinkLength);
      }
    }

    #endregion

    #region GetUsedLinkLengthThresholds
    /// <summary>
    /// Precondition: this Thresholds must not correspond to a set of Thresholds of a bidirectional measurement.
    /// </summary>
    internal void GetUsedLinkLengthThresholds(OlmMeasurement olmMeasurement, OlmBidirectionalMeasurement olmBidirectionalMeasurement, out ThresholdValue minimumSpanLengthThreshold, out ThresholdValue maximumSpanLengthThreshold) {
      // With neither measurement given, the lookup uses the default fibre type and Wavelength.Any.
      FiberTypes fiberType = default(FiberTypes);
      bool allWavelengthsUsed = false;
      double wavelength = (double)Ralsanex.Otdr.Value.Wavelength.Any;

      // When both arguments are non-null, only the unidirectional measurement is used.
      if (olmMeasurement != null) {
        // The fibre type is only re-resolved when the measurement has no extra fibre types.
        bool updateFiberType = !TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement);
        allWavelengthsUsed = TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement);
        // Only the first wavelength counts: a light-source trace takes it from the first OTDR
        // parameter set, other traces from WavelengthsUsed, e.g. {1550, 1310} gives 1550. With
        // neither present the wavelength stays Wavelength.Any.
        if (olmMeasurement.OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType) {
          if (olmMeasurement.OtdrParameters.Count > 0) {
            wavelength = olmMeasurement.OtdrParameters[0].Wavelength;
          }
        } else {
          if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0) {
            wavelength = olmMeasurement.WavelengthsUsed[0];
          }
        }
        // The fibre type is resolved against the measurement's own thresholds, not against this
        // instance.
        fiberType = ThresholdsValidator.UpdateOlmMeasurementFiberType(updateFiberType, olmMeasurement.Thresholds, wavelength, olmMeasurement.FiberTypes);
      } else if (olmBidirectionalMeasurement != null) {
        bool updateFiberType = !TestConfigurationConverter.AreExtraFiberTypesPresent(olmBidirectionalMeasurement);
        // For a bidirectional measurement, trace type, wavelengths and fibre type all come from
        // the AB direction.
        OlmMeasurement olmMeasurementAB = olmBidirectionalMeasurement.MeasurementAB;
        allWavelengthsUsed = TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement);
        if (olmMeasurementAB.OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType) {
          if (olmMeasurementAB.OtdrParameters.Count > 0) {
            wavelength = olmMeasurementAB.OtdrParameters[0].Wavelength;
          }
        } else {
          if (olmMeasurementAB.WavelengthsUsed != null && olmMeasurementAB.WavelengthsUsed.Length > 0) {
            wavelength = olmMeasurementAB.WavelengthsUsed[0];
          }
        }
        fiberType = ThresholdsValidator.UpdateOlmMeasurementFiberType(updateFiberType, olmBidirectionalMeasurement.Thresholds, wavelength, olmMeasurementAB.FiberTypes);
      }

      // Starts as a non-applicable value; it stays so when no OTDR threshold matches, before the
      // global bound is merged in.
      minimumSpanLengthThreshold = new ThresholdValue { Applicable = false };
      // When the measurement has zero wavelengths, the entry stored under Wavelength.Any is used
      // instead of the first wavelength.
      if (allWavelengthsUsed) {
        BasicThreshold threshold = Otdr.FindByWavelength((double)Wavelength.Any, fiberType);
        if (threshold != null) {
          minimumSpanLengthThreshold = threshold.GetMinimumSpanLength();
        }
      } else {
        BasicThreshold threshold = Otdr.FindByWavelength(wavelength, fiberType);
        if (threshold != null) {
          minimumSpanLengthThreshold = threshold.GetMinimumSpanLength();
        }
      }
      // The global minimum link length, possibly null, is merged with the per-wavelength minimum
      // span length through CombineMax.
      BasicThreshold.CombineMax(ref minimumSpanLengthThreshold, minimumLinkLength);

      maximumSpanLengthThreshold = new ThresholdValue { Applicable = false };
      if (allWavelengthsUsed) {
        BasicThreshold threshold = Otdr.FindByWavelength((double)Wavelength.Any, fiberType);
        if (threshold != null) {
          maximumSpanLengthThreshold = threshold.GetMaximumSpanLength();
        }
      } else {
        BasicThreshold threshold = Otdr.FindByWavelength(wavelength, fiberType);
        if (threshold != null) {
          maximumSpanLengthThreshold = threshold.GetMaximumSpanLength();
        }
      }
      // The maximum side mirrors the minimum, merging the global maximum link length through
      // CombineMin.
      BasicThreshold.CombineMin(ref maximumSpanLengthThreshold, maximumLinkLength);
    }
    #endregion
  }
}
