using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Optical {
  /// <summary>
  ///   A power-meter measure with a built-in loss (IL) measurement.
  /// </summary>
  [Guid("1EA989F4-744A-4459-B5B0-FFC9CE7A4531")]
  [ComVisible(true)]
  public class PMMeasureData2 : PMMeasureData, Ralsanex.Umm.PM.IPMMeasureData2 {
    /// <summary>
    ///   default constructor.
    /// </summary>
    public PMMeasureData2() {
    }

    /// <summary>
    ///   Deserialization constructor.
    /// </summary>
    /// <param name="info">The data to be deserialized.</param>
    /// <param name="context">Describes the source of the serialized stream.</param>
    [CLSCompliant(false)]
    protected PMMeasureData2(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context) {
      // The base constructor dereferences info before this check runs, so a null never reaches
      // here.
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // Streams written before these fields existed lack them; the exception is swallowed and both
      // stay null.
      try {
        minLoss = (PMMeasureValue)info.GetValue("minLoss", typeof (PMMeasureValue));
        maxLoss = (PMMeasureValue)info.GetValue("maxLoss", typeof (PMMeasureValue));
      } catch (System.Runtime.Serialization.SerializationException) {}

      // Runs again after the base call because the losses were still null when the base
      // constructor rebuilt the list.
      SetupUnifiedMeasureModelAPI();
    }

    /// <summary>
    ///     Sets ReadOnly members
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [CLSCompliant(false)]
    public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // Base fields first, then the loss entries, under distinct keys.
      base.GetObjectData(info, context);
      info.AddValue("minLoss", minLoss);
      info.AddValue("maxLoss", maxLoss);
    }

    protected override void SetupUnifiedMeasureModelAPI() {
      base.SetupUnifiedMeasureModelAPI();
      // Extends the base list rather than replacing it, so all base values stay reachable.
      var powerValueList = new List<IPowerValue>(PowerValues);
      if (minLoss != null) {
        minLoss.MeasureData = this;
        // The losses use their own ids, so the base min/max power entries stay distinct.
        minLoss.Id = "MinLoss";
        powerValueList.Add(minLoss);
      }
      if (maxLoss != null) {
        maxLoss.MeasureData = this;
        maxLoss.Id = "MaxLoss";
        powerValueList.Add(maxLoss);
      }
      PowerValues = new ReadOnlyCollection<IPowerValue>(powerValueList);
    }

    #region IPMMeasureData2 Members
    /// <summary>
    ///   Minimum loss value measured.
    /// </summary>
    public PMMeasureValue MinLoss {
      get {
        return minLoss;
      }
      set {
        minLoss = value;
        SetupUnifiedMeasureModelAPI();
      }
    }

    /// <summary>
    /// Maximum loss value measured.
    /// </summary>
    public PMMeasureValue MaxLoss {
      get {
        return maxLoss;
      }
      set {
        maxLoss = value;
        SetupUnifiedMeasureModelAPI();
      }
    }
    #endregion

    #region IPMMeasureData2 Members
    IPowerValue Ralsanex.Umm.PM.IPMMeasureData2.MinLoss {
      get {
        return minLoss;
      }
    }

    IPowerValue Ralsanex.Umm.PM.IPMMeasureData2.MaxLoss {
      get {
        return maxLoss;
      }
    }
    #endregion

    public override IPowerValue this[string pPowerValueId] {
      get {
        switch (pPowerValueId) {
          case "MinLoss":
            // The loss ids are distinct from the base "Min" and "Max" power entries, which still
            // go to the base along with Reference and Power.
            return minLoss;
          case "MaxLoss":
            return maxLoss;
          default:
            return base[pPowerValueId];
        }
      }
    }

    #region private members

    private PMMeasureValue minLoss;
    private PMMeasureValue maxLoss;
    #endregion
  }
}
