/*
 * An ordered list of PnpPMThreshold items with lookups by fiber code and wavelength, plus custom
 * serialization. GetObjectData writes the current items as a single array under "items". On load,
 * the constructor only keeps that array in loadedItems, and OnDeserialization adds the items once
 * the formatter has finished the whole object graph. Wavelengths are compared in the unit that
 * FindByWavelength(int) produces when it converts nanometres to metres.
 */
namespace Ralsanex.Kernos.Threshold {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Runtime.Serialization;

  using Ralsanex.Kernos.Optical;

  [Serializable]
  public class PnpPMThresholdCollection : Collection<PnpPMThreshold>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable {
    /// <summary>
    /// Holds the deserialized items between the constructor and OnDeserialization; it is null at
    /// all other times.
    /// </summary>
    private PnpPMThreshold[] loadedItems;

    public PnpPMThresholdCollection() {
    }

    public PnpPMThresholdCollection(IList<PnpPMThreshold> list)
      : base(list) {
    }

    [CLSCompliant(false)]
    protected PnpPMThresholdCollection(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      loadedItems = (PnpPMThreshold[])info.GetValue("items", typeof(PnpPMThreshold[]));
    }

    #region ISerializable Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OnDeserialization(object sender) {
      // Items are added once and the buffer is then cleared, so a repeated callback adds nothing.
      if(loadedItems != null) {
        foreach(PnpPMThreshold item in loadedItems) {
          Add(item);
        }

        loadedItems = null;
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      PnpPMThreshold[] thresholds = new PnpPMThreshold[Count];
      CopyTo(thresholds, 0);
      info.AddValue("items", thresholds);
    }
    #endregion ISerializable Members

    #region ICloneable Members

    /// <summary>
    /// Items that implement ICloneable are deep-copied, and any other item is shared with the
    /// original.
    /// </summary>
    public virtual object Clone() {
      PnpPMThresholdCollection collection = new PnpPMThresholdCollection();

      foreach(PnpPMThreshold item in Items) {
        ICloneable objClone = item as ICloneable;
        if(objClone != null) {
          collection.Add((PnpPMThreshold)objClone.Clone());
        }
        else {
          collection.Add(item);
        }
      }

      return collection;
    }
    #endregion

    public bool IsLengthBased {
      get {
        // True when at least one threshold has a non-null, applicable Attenuation; an empty
        // collection gives false.
        foreach(PnpPMThreshold threshold in Items) {
          if(threshold.Attenuation != null && threshold.Attenuation.Applicable)
            return true;
        }

        return false;
      }
    }

    public double[] GetApplicableWavelength(FiberCode fiberCode) {
      // Returns the distinct wavelengths for one fiber code in first-seen order, skipping NaN.
      // Each value is rounded to 9 decimals before the duplicate check. For example, 1.55E-6 and
      // 1.5500000001E-6 both become 1.55E-6, so the value appears once.
      ArrayList values = new ArrayList();
      foreach(PnpPMThreshold threshold in this) {
        if(threshold.FiberCode == fiberCode && !double.IsNaN(threshold.Wavelength) && !values.Contains(Math.Round(threshold.Wavelength, 9))) {
          values.Add(Math.Round(threshold.Wavelength, 9));
        }
      }

      return (double[])values.ToArray(typeof(double));
    }

    public PnpPMThreshold FindByWavelength(int nominalWavelength, FiberCode fiberCode) {
      // Converts nanometres to metres first, so 1550 becomes 1.55E-6 before the lookup.
      return FindByWavelength(Ralsanex.Kernos.Convert.ToUnit((double)nominalWavelength, Unit.nm, Unit.m), fiberCode);
    }

    public PnpPMThreshold FindByWavelength(double wavelength, FiberCode fiberCode) {
      // Returns the first threshold whose wavelength is within 1E-13 of the argument and whose
      // fiber code matches, or null. A NaN argument never matches, because the difference is NaN.
      foreach(PnpPMThreshold threshold in this) {
        if(Math.Abs(threshold.Wavelength - wavelength) < 1E-13 && fiberCode == threshold.FiberCode) {
          return threshold;
        }
      }

      return null;
    }

    public void Sort() {
      // Sorts a copy with the items' default comparer. It then rebuilds the collection through
      // Clear and Add, so the Collection overrides for clearing and inserting run.
      List<PnpPMThreshold> list = new List<PnpPMThreshold>(this);
      list.Sort();

      Clear();
      foreach(PnpPMThreshold threshold in list) {
        Add(threshold);
      }
    }

    #region ISerializable Members

    protected PnpPMThresholdCollection(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context) {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion ISerializable Members
  }
}
