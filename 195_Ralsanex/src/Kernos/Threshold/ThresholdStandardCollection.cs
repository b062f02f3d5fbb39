/*
 * A list of ThresholdStandard objects looked up by identification. It uses the same deferred
 * deserialization as PnpPMThresholdCollection: the constructor keeps the array in loadedItems, and
 * OnDeserialization adds it once the object graph is complete. Exists and AddOrReplace match
 * identifications without regard to case, while FindByIdentification requires an exact match.
 */
namespace Ralsanex.Kernos.Threshold {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Runtime.Serialization;

  [Serializable]
  public class ThresholdStandardCollection : Collection<ThresholdStandard>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable {
    private ThresholdStandard[] loadedItems;

    public ThresholdStandardCollection() {
    }

    public ThresholdStandardCollection(IList<ThresholdStandard> list)
      : base(list) {
    }

    [CLSCompliant(false)]
    protected ThresholdStandardCollection(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      loadedItems = (ThresholdStandard[])info.GetValue("items", typeof(ThresholdStandard[]));
    }

    [CLSCompliant(false)]
    public void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      // Copies the items into one array stored under "items", which the constructor reads back.
      ThresholdStandard[] thresholds = new ThresholdStandard[Count];
      CopyTo(thresholds, 0);
      info.AddValue("items", thresholds);
    }

    #region IDeserializationCallback Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OnDeserialization(object sender) {
      // Adds the buffered items once, then clears the buffer so a repeated callback adds nothing.
      if(loadedItems != null) {
        foreach(ThresholdStandard item in loadedItems) {
          Add(item);
        }

        loadedItems = null;
      }
    }
    #endregion IDeserializationCallback Members

    #region ICloneable Members

    public object Clone() {
      ThresholdStandardCollection collection = new ThresholdStandardCollection();

      // ThresholdStandard implements ICloneable, so each non-null item is cloned along with its
      // threshold collections; a null item is added as null.
      foreach(ThresholdStandard item in Items) {
        ICloneable objClone = item as ICloneable;
        if(objClone != null) {
          collection.Add((ThresholdStandard)objClone.Clone());
        }
        else {
          collection.Add(item);
        }
      }

      return collection;
    }
    #endregion ICloneable Members

    /// <summary>
    /// Returns the index of the first standard whose identification equals the argument's under
    /// ordinal, case-insensitive comparison, or -1 if none matches.
    /// </summary>
    public int Exists(ThresholdStandard thresholdStandard) {
      for(int index = 0; index < Items.Count; index++) {
        ThresholdStandard t = Items[index];
        if(t.Identification.Equals(thresholdStandard.Identification, System.StringComparison.OrdinalIgnoreCase)) {
          return index;
        }
      }

      return -1;
    }

    public void AddOrReplace(ThresholdStandard thresholdStandard) {
      // Removes a case-insensitive match and appends the new standard, so a replaced standard
      // moves to the end. Items is used directly, which bypasses the Collection's insert and
      // remove overrides.
      int index = Exists(thresholdStandard);
      if(index >= 0) {
        Items.RemoveAt(index);
      }

      Items.Add(thresholdStandard);
    }

    public ThresholdStandard FindByIdentification(string identification) {
      // Uses a case-sensitive match; a null or empty identification returns null without
      // searching.
      if(!String.IsNullOrEmpty(identification)) {
        foreach(ThresholdStandard thresholdStandard in Items) {
          if(thresholdStandard.Identification.Equals(identification)) {
            return thresholdStandard;
          }
        }
      }

      return null;
    }

    public void Sort() {
      // Sorts by ThresholdStandard.CompareTo (identification order) and refills the inner list
      // directly.
      List<ThresholdStandard> list = new List<ThresholdStandard>(Items);
      list.Sort();

      Items.Clear();
      foreach(ThresholdStandard thresholdStandard in list) {
        Items.Add(thresholdStandard);
      }
    }

    #region ISerializable Members

    protected ThresholdStandardCollection(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context) {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion ISerializable Members
  }
}
