/*
 * Holds one power-meter reading at one wavelength: four stored power values (min, max, power,
 * reference), plus a mode, a unit, a pass/fail state and a correction factor. It exposes them
 * through the PM, OLTS and generic measure-data interfaces. Construction, deserialization, cloning
 * and replacement of any stored power value all end in SetupUnifiedMeasureModelAPI. That method
 * links each present value back to this object, gives it a string id and recreates the two
 * computed values, insertion loss and referenced power. It then rebuilds the read-only power-value
 * list. Threshold validation checks corrected or computed values against threshold elements and
 * folds the outcome into measureState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.PM;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Optical {
  /// <summary>
  ///   Stores the measurement results obtained from a power-meter.
  /// </summary>
  [Guid("0798C7BE-08E1-4cc5-84AA-DE064AA4711E")]
  [Serializable()]
  [ComVisible(true)]
  public class PMMeasureData
    : Ralsanex.Umm.PM.IPMMeasureData, ISerializable, ICloneable, IComparable, ISerializableInfo {
    /// <summary>The units a reading's MeasurementUnit is compared with (the OLTS file model, 173): dBm.</summary>
    public static class MeasureUnit {
      public const Unit Dbm = Unit.dBm;
    }

    #region Constructors

    /// <summary>
    ///   Default constructor.
    /// </summary>
    public PMMeasureData() {
      // With every stored power value still null, the rebuilt list holds only the insertion-loss
      // and referenced-power computed values.
      SetupUnifiedMeasureModelAPI();
    }

    /// <summary>
    ///   Deserialization constructor.
    /// </summary>
    /// <param name="info">The data to be deserialized.</param>
    /// <param name="context">Describes the source of the serialized stream.</param>
    [CLSCompliant(false)]
    protected PMMeasureData(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // Keys are read in the order they were written, and a SerializationException stops the
      // remaining reads. If only "exactWavelength" is absent, every earlier field is already set
      // and exactWavelength stays 0. Fields never reached keep the defaults also set by
      // OnDeserializing: InsertionLoss, W and 1.0.
      try {
        maxPower = (PMMeasureValue)info.GetValue("maxPower", typeof (PMMeasureValue));
        minPower = (PMMeasureValue)info.GetValue("minPower", typeof (PMMeasureValue));
        power = (PMMeasureValue)info.GetValue("power", typeof (PMMeasureValue));
        referencePower = (PMMeasureValue)info.GetValue("referencePower", typeof (PMMeasureValue));
        measurementMode = (PMMeasurementMode)info.GetInt32("measurementMode");
        measurementUnit = (Unit)info.GetInt32("measurementUnit");
        // Rounded to nine decimals exactly as the Wavelength setter does. Since the value is in
        // metres, this is nanometre resolution: 1.5500000000004E-06 becomes 1.55E-06.
        wavelength = Math.Round(info.GetDouble("wavelength"), 9);
        measureState = (MeasureState)info.GetInt32("measureState");
        correctionFactor = info.GetDouble("correctionFactor");
        exactWavelength = info.GetDouble("exactWavelength");
      } catch (SerializationException) {}

      // The computed values and the power-value list are not serialized, so they must be recreated
      // here after the stored values are restored.
      SetupUnifiedMeasureModelAPI();
    }
    #endregion


    #region IU170094PMMeasureData Members

    /// <summary>
    ///     Sets ReadOnly members
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // These keys must match the ones the deserialization constructor reads; enums are stored as
      // their int values.
      info.AddValue("maxPower", maxPower);
      info.AddValue("minPower", minPower);
      info.AddValue("power", power);
      info.AddValue("referencePower", referencePower);
      info.AddValue("measurementMode", (int)measurementMode);
      info.AddValue("measurementUnit", (int)measurementUnit);
      info.AddValue("wavelength", wavelength);
      info.AddValue("measureState", (int)measureState);
      info.AddValue("correctionFactor", correctionFactor);
      info.AddValue("exactWavelength", exactWavelength);
    }

    #endregion

    #region serialization/deserialization callbacks

    [EditorBrowsable(EditorBrowsableState.Never)]
    [OnDeserializing()]
    internal void OnDeserializing(StreamingContext context) {
      // Gives the same defaults as the field initializers, so fields missing from the stream end
      // up with consistent values.
      measurementMode = PMMeasurementMode.InsertionLoss;
      measurementUnit = Unit.W;
      correctionFactor = 1.0;
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    ///   Support for cloning.
    /// </summary>
    /// <returns>A cloned object.</returns>
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual object Clone() {
      // MemberwiseClone copies references only, so at this point the clone still shares the power
      // values, computed values, list and measure with the original.
      PMMeasureData clone = (PMMeasureData)this.MemberwiseClone();
      clone.CloneReferenceMembers();
      return clone;
    }

    /// <summary>
    ///   This method is called after the shallow clone during
    ///   the cloning process so that all reference members can
    ///   either be cloned or dealt with in some distinc manner
    ///   during the cloning process.
    /// </summary>
    protected virtual void CloneReferenceMembers() {
      // Each stored value is cloned separately so that changing a value on the clone does not
      // affect the original. The measure reference stays shared.
      if (maxPower != null) {
        maxPower = (PMMeasureValue)maxPower.Clone();
      }

      if (minPower != null) {
        minPower = (PMMeasureValue)minPower.Clone();
      }

      if (power != null) {
        power = (PMMeasureValue)power.Clone();
      }

      if (referencePower != null) {
        referencePower = (PMMeasureValue)referencePower.Clone();
      }

      // Without this call, the clone's insertionLoss, referencedPower and powerValues would be the
      // original's objects, whose MeasureData points at the original.
      SetupUnifiedMeasureModelAPI();
    }
    #endregion


    #region IComparable Members

    /// <summary>
    ///   Compares this PMMeasureData object to another based on wavelength.
    /// </summary>
    /// <param name="obj">
    ///   The other PMMeasureData to compare with.
    /// </param>
    /// <returns>
    ///   The result of comparing the two PMMeasureData objects.  A negative
    ///   number means this object is less than the compared object.  A
    ///   positive number means this object is greater than the
    ///   compared object.  Zero means the two are equal.
    /// </returns>
    public int CompareTo(object obj) {
      // A null argument sorts before any instance.
      if (obj == null) {
        return 1;
      }

      // Any argument that is not a PMMeasureData makes this cast throw InvalidCastException.
      PMMeasureData measureData = (PMMeasureData)obj;
      // Comparing 1.31E-06 with 1.55E-06 gives a negative result, so List.Sort orders readings by
      // ascending wavelength.
      return this.wavelength.CompareTo(measureData.Wavelength);
    }

    /// <summary>
    ///   Compares this PMMeasureData object to another based on wavelength.
    /// </summary>
    /// <param name="pmMeasureData">
    ///   The other PMMeasureData to compare with.
    /// </param>
    /// <returns>
    ///   The result of comparing the two PMMeasureData objects.  A negative
    ///   number means this object is less than the compared object.  A
    ///   positive number means this object is greater than the
    ///   compared object.  Zero means the two are equal.
    /// </returns>
    public int CompareTo(PMMeasureData pmMeasureData) {
      if (pmMeasureData == null) {
        return 1;
      }

      return this.wavelength.CompareTo(pmMeasureData.Wavelength);
    }
    #endregion


    #region IU170094PMMeasureData Members
    /// <summary>
    /// Each stored-value setter rebuilds the links and list, so the new value gets its id and
    /// owner. Any computed value fetched before the change is replaced by a new object.
    /// </summary>
    public PMMeasureValue MaxPower {
      get {
        return maxPower;
      }
      set {
        maxPower = value;
        SetupUnifiedMeasureModelAPI();
      }
    }
    public PMMeasurementMode MeasurementMode {
      get {
        return measurementMode;
      }
      set {
        measurementMode = value;
        SetupUnifiedMeasureModelAPI();
      }
    }
    [CLSCompliant(false)]
    public Unit MeasurementUnit {
      get {
        return measurementUnit;
      }
      set {
        // Only DisplayedPowerUnit reads this field; it does not change the stored values or
        // trigger a rebuild.
        this.measurementUnit = value;
      }
    }

    public PMMeasureValue MinPower {
      get {
        return minPower;
      }
      set {
        minPower = value;
        SetupUnifiedMeasureModelAPI();
      }
    }

    public PMMeasureValue Power {
      get {
        return power;
      }
      set {
        power = value;
        SetupUnifiedMeasureModelAPI();
      }
    }

    public PMMeasureValue ReferencePower {
      get {
        return referencePower;
      }
      set {
        referencePower = value;
        SetupUnifiedMeasureModelAPI();
      }
    }

    /// <summary>
    /// This returns the object made by the most recent rebuild, so callers should fetch it again
    /// after setting a power value.
    /// </summary>
    public ComputedValue InsertionLoss {
      get {
        return insertionLoss;
      }
    }

    public ComputedValue ReferencedPower {
      get {
        return referencedPower;
      }
    }

    /// <summary>
    ///   Wavelength of measurement.
    /// </summary>
    [Unit(Unit.m)]
    public double Wavelength {
      get {
        return wavelength;
      }
      set {
        // Rounding keeps collection lookups and comparisons stable against tiny floating-point
        // differences.
        wavelength = Math.Round(value, 9);
      }
    }

    [Unit(Unit.m)]
    public double ExactWavelength {
      get {
        return exactWavelength;
      }
      set {
        // Unlike Wavelength, this value is stored without rounding.
        exactWavelength = value;
      }
    }

    /// <summary>
    ///     Gets and sets the pass/fail state of this data.
    /// </summary>
    public MeasureState MeasureState {
      get {
        return measureState;
      }
      set {
        measureState = value;
      }
    }

    /// <summary>
    ///   Correction factor to apply during measurement or after measurement.
    /// </summary>
    public double CorrectionFactor {
      get {
        return correctionFactor;
      }
      set {
        this.correctionFactor = value;
      }
    }

    /// <summary>
    /// For each stored value that is present and not NaN, CorrectedValue becomes Value ×
    /// correctionFactor. With a factor of 0.5, a Value of 2E-03 gives 1E-03. NaN values keep
    /// whatever CorrectedValue they already had. The computed values read CorrectedValue, so this
    /// should run before they are evaluated.
    /// </summary>
    public void ApplyCorrectionFactor() {
      if (maxPower != null && !Double.IsNaN(maxPower.Value)) {
        maxPower.CorrectedValue = maxPower.Value*correctionFactor;
      }

      if (minPower != null && !Double.IsNaN(minPower.Value)) {
        minPower.CorrectedValue = minPower.Value*correctionFactor;
      }

      if (power != null && !Double.IsNaN(power.Value)) {
        power.CorrectedValue = power.Value*correctionFactor;
      }

      if (referencePower != null && !Double.IsNaN(referencePower.Value)) {
        referencePower.CorrectedValue = referencePower.Value*correctionFactor;
      }
    }
    #endregion

    internal IMeasure Measure {
      get {
        return measure;
      }

      set {
        measure = value;
      }
    }

    internal ReadOnlyCollection<IPowerValue> PowerValues {
      get {
        return powerValues;
      }

      set {
        powerValues = value;
      }
    }

    /// <summary>
    /// The list is built in the order Min, Max, Power, Reference, InsertionLoss, ReferencedPower,
    /// and missing stored values are skipped. The ids assigned here are the same keys the indexer
    /// accepts, and the compute functions look up "Reference" and "Power" through those keys.
    /// </summary>
    protected virtual void SetupUnifiedMeasureModelAPI() {
      // create list of power values
      var powerValueList = new List<IPowerValue>();
      if (minPower != null) {
        minPower.MeasureData = this;
        minPower.Id = "Min";
        powerValueList.Add(minPower);
      }
      if (maxPower != null) {
        maxPower.MeasureData = this;
        maxPower.Id = "Max";
        powerValueList.Add(maxPower);
      }
      if (power != null) {
        power.MeasureData = this;
        power.Id = "Power";
        powerValueList.Add(power);
      }
      if (referencePower != null) {
        referencePower.MeasureData = this;
        referencePower.Id = "Reference";
        powerValueList.Add(referencePower);
      }
      // compute insertion loss from power and reference power
      insertionLoss = new ComputedValue();
      insertionLoss.MeasureData = this;
      insertionLoss.Id = "InsertionLoss";
      insertionLoss.Function = ComputeInsertionLoss;
      insertionLoss.ResolutionDB = 0.01m;
      insertionLoss.ChangeSign = true;
      powerValueList.Add(insertionLoss);
      // compute referenced power (loss is negative inverse of this value
      referencedPower = new ComputedValue();
      referencedPower.MeasureData = this;
      referencedPower.Id = "ReferencedPower";
      referencedPower.Function = ComputeReferencedPower;
      referencedPower.ResolutionDB = 0.01m;
      powerValueList.Add(referencedPower);
      // Derived classes call this method first, then copy this list and append their own values.
      powerValues = new ReadOnlyCollection<IPowerValue>(powerValueList);
    }

    #region IPMMeasureData Members

    IPowerValue IPMMeasureData.Min {
      get {
        return minPower;
      }
    }

    IPowerValue IPMMeasureData.Max {
      get {
        return maxPower;
      }
    }

    IPowerValue IPMMeasureData.Power {
      get {
        return power;
      }
    }

    IPowerValue IPMMeasureData.Reference {
      get {
        return referencePower;
      }
    }

    IPowerValue IPMMeasureData.InsertionLoss {
      get {
        return insertionLoss;
      }
    }

    IPowerValue IPMMeasureData.ReferencedPower {
      get {
        return referencedPower;
      }
    }

    PMMeasureMode IPMMeasureData.Mode {
      get {
        // Any mode other than AbsolutePower or InsertionLoss is reported as RelativePower.
        switch (measurementMode) {
          case PMMeasurementMode.AbsolutePower:
            return PMMeasureMode.AbsolutePower;
          case PMMeasurementMode.InsertionLoss:
            return PMMeasureMode.InsertionLoss;
          default:
            return PMMeasureMode.RelativePower;
        }
      }
    }
    #endregion

    #region IOltsMeasureData Members

    double IOltsMeasureData.CorrectionFactor {
      get {
        return correctionFactor;
      }
    }
    PowerUnit IOltsMeasureData.PersistedPowerUnit {
      get {
        // Always Watt, whatever the displayed unit is.
        return PowerUnit.Watt;
      }
    }

    PowerUnit IOltsMeasureData.DisplayedPowerUnit {
      get {
        // Only dB, dBm and W are mapped; any other unit throws.
        switch (measurementUnit) {
          case Unit.dB:
            return PowerUnit.dB;
          case Unit.dBm:
            return PowerUnit.dBm;
          case Unit.W:
            return PowerUnit.Watt;
          default:
            throw new Exception("Unexpected measurementUnit");
        }
      }
    }

    MeasureState IOltsMeasureData.State {
      get {
        // The combined states are folded: FailWithRisk becomes Fail, PassWithRisk becomes Pass,
        // and any unlisted state becomes None.
        switch (measureState) {
          case MeasureState.Fail:
          case MeasureState.FailWithRisk:
            return MeasureState.Fail;
          case MeasureState.Pass:
          case MeasureState.PassWithRisk:
            return MeasureState.Pass;
          case MeasureState.Risk:
            return MeasureState.Risk;
          default:
            return MeasureState.None;
        }
      }
    }

#pragma warning disable 1591    // can't document this public implementation of an older area
    /// <summary>
    /// Only power, referencedPower and insertionLoss are checked, matched by reference identity,
    /// and only when the element is an IPMThresholdElement. Any other value or element leaves
    /// lValue as NaN and returns None.
    /// </summary>
    MeasureState IOltsMeasureData.ValidatePowerValue(IPowerValue pPowerValue, IThresholdElement pElement) {
      var state = MeasureState.None;

      var lPMThresholdElement = pElement as Ralsanex.Umm.PM.IPMThresholdElement;
      IThresholdValue lThresholds = null;
      double lValue = double.NaN;
      TestValue lTest = null;
      if (lPMThresholdElement != null) {
        if (pPowerValue == power) {
          lValue = power.CorrectedValue;
          lThresholds = lPMThresholdElement.MinimumPower;
          // Power passes when its corrected value is at least the limit, with no unit conversion.
          lTest = (pValue, pLimit) => pValue >= pLimit;
        } else
        if (pPowerValue == referencedPower) {
          lValue = referencedPower.Value;
          lThresholds = lPMThresholdElement.MinimumReferencedPower;
          // The limit is converted with ConvertWattRatioTodB before comparison, while the computed
          // Value is used as it is.
          lTest = (pValue, pLimit) => pValue >= MeasureUtils.ConvertWattRatioTodB(pLimit);
        } else
        if (pPowerValue == insertionLoss) {
          lValue = insertionLoss.Value;
          lThresholds = lPMThresholdElement.MaximumLoss;
          // Loss passes only when it is strictly below the negated dB form of the limit.
          lTest = (pValue, pLimit) => pValue < -MeasureUtils.ConvertWattRatioTodB(pLimit);
        }
      }

      // The fail threshold is tested first, then the warning threshold, and a NaN threshold is
      // skipped. Example: power 1E-04, fail 5E-05, warning 2E-04. The value passes the fail test
      // but fails the warning test, giving Risk.
      if (!double.IsNaN(lValue) && lThresholds != null && lThresholds.Applicable) {
        double lFailThreshold = lThresholds.Fail;
        double lWarningThreshold = lThresholds.Warning;
        if (!double.IsNaN(lFailThreshold) && !lTest(lValue, lFailThreshold)) {
          state = MeasureState.Fail;
        } else
        if (!double.IsNaN(lWarningThreshold) && !lTest(lValue, lWarningThreshold)) {
          state = MeasureState.Risk;
        } else {
          state = MeasureState.Pass;
        }
      }

      return state;
    }

    ReadOnlyCollection<IPowerValue> IOltsMeasureData.PowerValues {
      get {
        return powerValues;
      }
    }

    /// <summary>
    /// Keys match the ids set during the rebuild. A null or unknown key reaches the default case
    /// and throws, while a known key whose stored value is missing returns null.
    /// </summary>
    public virtual IPowerValue this[string pPowerValueId] {
      get {
        switch (pPowerValueId) {
          case "Min":
            return minPower;
          case "Max":
            return maxPower;
          case "InsertionLoss":
            return insertionLoss;
          case "Power":
            return power;
          case "Reference":
            return referencePower;
          case "ReferencedPower":
            return referencedPower;
          default:
            throw new ArgumentException("pPowerValueId");
        }
      }
    }

    double IMeasureData.Wavelength {
      get {
        return wavelength;
      }
    }

    IMeasure IMeasureData.Measure {
      get {
        return measure;
      }
    }

    /// <summary>
    /// Computes the pass/fail state of this measurement object to set 
    /// updates the pass/fail state and returns it.
    /// </summary>
    /// <param name="pThresholdElements"></param>
    /// <returns></returns>
    MeasureState IMeasureData.ValidateThresholds(IList<IThresholdElement> pThresholdElements) {
      // Risk is stored in measureState as Pass, but the unfolded state is still returned to the
      // caller.
      var lState = MeasureUtils.ValidateOltsMeasureData(this, pThresholdElements);
      switch (lState) {
        case MeasureState.Fail:
          measureState = MeasureState.Fail;
          break;
        case MeasureState.Pass:
        case MeasureState.Risk:
          measureState = MeasureState.Pass;
          break;
        case MeasureState.None:
          measureState = MeasureState.None;
          break;
      }
      return lState;
    }

    void IOpticalElement.Accept(IOpticalVisitor pVisitor) {
      // Double dispatch: the visitor's overload for this runtime type is chosen; a null visitor
      // throws NullReferenceException.
      pVisitor.Visit(this);
    }
    #endregion
    /// <summary>
    /// Both values are looked up through the owner's indexer, and the corrected values are divided:
    /// reference 1E-03 over power 5E-04 gives 2. It returns NaN when the owner or either value is
    /// missing. A zero power gives infinity.
    /// </summary>
    static double ComputeInsertionLoss(IPowerValue pValue) {
      var lMeasureData = pValue.MeasureData;
      if (lMeasureData != null) {
        var lReferencedPower = lMeasureData["Reference"];
        var lPower = lMeasureData["Power"];

        if (lReferencedPower != null && lPower != null) {
          return lReferencedPower.CorrectedValue/lPower.CorrectedValue;
        }
      }
      return double.NaN;
    }

    /// <summary>
    /// This is the inverse ratio, so with the numbers above it yields 0.5.
    /// </summary>
    static double ComputeReferencedPower(IPowerValue pValue) {
      var lMeasureData = pValue.MeasureData;
      if (lMeasureData != null) {
        var lReferencedPower = lMeasureData["Reference"];
        var lPower = lMeasureData["Power"];

        if (lReferencedPower != null && lPower != null) {
          return lPower.CorrectedValue/lReferencedPower.CorrectedValue;
        }
      }
      return double.NaN;
    }

    /// <summary>
    /// This is the pass test used by ValidatePowerValue; it returns true when a value meets the
    /// given limit.
    /// </summary>
    delegate bool TestValue(double pValue, double pLimit);
    #region ISerializable

    /// <summary>
    /// Deserialization constructor
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected PMMeasureData(SerializationInfo info, StreamingContext context)
        : this(new SerializationInfoWrapper(info), context) {
    }

    /// <summary>
    /// Sets ReadOnly members
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      // The ISerializationInfo overload is virtual, so a derived override of it is what runs here.
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
  #endregion

    #region private members

    private PMMeasureValue maxPower;
    private PMMeasureValue minPower;
    private PMMeasureValue power;
    private PMMeasureValue referencePower;
    private double wavelength;
    private MeasureState measureState;
    /// <summary>
    /// Marked optional so that streams without this field still deserialize.
    /// </summary>
    [OptionalField]
    private double exactWavelength;
    /// <summary>
    /// Not serialized, so the measure is null after deserialization until it is assigned again; the
    /// computed values and the list are rebuilt in the constructor.
    /// </summary>
    [NonSerialized]
    private IMeasure measure;
    [NonSerialized]
    private ReadOnlyCollection<IPowerValue> powerValues;
    [NonSerialized]
    private ComputedValue insertionLoss;
    [NonSerialized]
    private ComputedValue referencedPower;
    /// <summary>
    /// These defaults match OnDeserializing.
    /// </summary>
    private PMMeasurementMode measurementMode = PMMeasurementMode.InsertionLoss;
    private Unit measurementUnit = Unit.W;
    private double correctionFactor = 1.0;
    #endregion
  }
}
