using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Ralsanex.Umm;
using Ralsanex.Kernos;

namespace Ralsanex.Kernos.Optical {
  /// <summary>
  ///   A collection of <see cref="PMMeasureData"/> objects that
  ///   represent power-meter measurements at different wavelengths.
  /// </summary>
  [Guid("F9011067-A2D1-4D5E-BE6A-C71D0F8D455D")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPMMeasureDataCollectionCom))]
  [Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  public class PMMeasureDataCollection : Collection<PMMeasureData>, ICloneable, ISerializableInfo,
                                           IDeserializationCallback, IPMMeasureDataCollectionCom, ISerializable {
    #region Constructors

    /// <summary>
    ///   Default constructor.
    /// </summary>
    public PMMeasureDataCollection() {}

    /// <summary>
    ///   Overloaded constructor.
    /// </summary>
    /// <param name="list">
    ///   The list to initialize the collection with.
    /// </param>
    public PMMeasureDataCollection(IList<PMMeasureData> list) : base(list) {}

    /// <summary>
    ///   Deserialization constructor.
    /// </summary>
    /// <param name="info">The data to be deserialized.</param>
    /// <param name="context">Describes the source of the serialized stream.</param>
    [CLSCompliant(false)]
    protected PMMeasureDataCollection(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // Items are held aside until OnDeserialization because the elements may not be fully
      // restored when this constructor runs.
      loadedItems = (PMMeasureData[])info.GetValue("items", typeof(PMMeasureData[]));
    }
    #endregion


    /// <summary>
    ///   Re-add the deserialized items to the collection so that
    ///   any events will be made available.
    /// </summary>
    /// <param name="sender">The object that initiated the callback.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OnDeserialization(Object sender) {
      if (loadedItems != null) {
        foreach (PMMeasureData item in loadedItems) {
          // Re-adding through Add goes through InsertItem so listeners see each item; loadedItems
          // is cleared so a second callback adds nothing.
          Add(item);
        }

        loadedItems = null;
      }
    }


    /// <summary>
    ///   Serialization callback.
    /// </summary>
    /// <param name="info">
    /// 	Where to place the serialized data
    /// </param>
    /// <param name="context">
    ///   Object defining the source and destination of the serialized data.
    /// </param>
    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      var items = new PMMeasureData[this.Count];
      this.CopyTo(items, 0);

      info.AddValue("items", items);
    }
    #region ICloneable Members

    /// <summary>
    ///   Support for cloning.
    /// </summary>
    /// <returns>A cloned object.</returns>
    public virtual object Clone() {
      var clone = new PMMeasureDataCollection();
      foreach (PMMeasureData measureData in Items) {
        var lClone = measureData as ICloneable;
        if (lClone != null) {
          // Each element is deep-copied; listeners are not copied to the clone.
          clone.Add((PMMeasureData)lClone.Clone());
        } else {
          clone.Add(measureData);
        }
      }
      return clone;
    }

    public int Exists(PMMeasureData pmMeasureData) {
      for (int i = 0; i < Items.Count; i++) {
        PMMeasureData measureData = Items[i];
        // Match on wavelengths rounded to 9 decimals; the first match wins, so with duplicates
        // only the earliest index is returned.
        if (Math.Round(measureData.Wavelength, 9) == Math.Round(pmMeasureData.Wavelength, 9)) {
          return i;
        }
      }

      return -1;
    }

    public void AddOrReplace(PMMeasureData pmMeasureData) {
      int index = Exists(pmMeasureData);
      if (index >= 0) {
        // Works on Items directly, so insert listeners are not notified and the replacement goes
        // to the end; call Sort afterwards to restore wavelength order.
        Items.RemoveAt(index);
      }

      Items.Add(pmMeasureData);
    }

    public void Sort() {
      var pmMeasureList = new List<PMMeasureData>(Items);
      // Sorts by wavelength through CompareTo; List.Sort is unstable, so equal wavelengths may
      // swap.
      pmMeasureList.Sort();

      // Refilling through Items bypasses InsertItem, so reordering does not fire listeners.
      Items.Clear();
      foreach (PMMeasureData measureData in pmMeasureList) {
        Items.Add(measureData);
      }
    }

    public PMMeasureData FindByWavelength(double wavelength) {
      foreach (PMMeasureData measureData in Items) {
        // Tolerance of 1e-13 in metres is far below the 1e-9 rounding, so in practice only equal
        // rounded wavelengths match.
        if (Math.Abs(measureData.Wavelength - wavelength) < 0.0000000000001) {
          return measureData;
        }
      }

      return null;
    }

    #endregion

    #region event callbacks
    public delegate void MeasureDataListener(PMMeasureData pMeasureData, int pIndex);

    public void AddInsertListener(MeasureDataListener pListener) {
      listeners.Add(pListener);
    }

    /// <summary>
    /// Listeners fire after the item is in place and receive its index; Add and Insert trigger
    /// this, direct Items changes do not.
    /// </summary>
    protected override void InsertItem(int index, PMMeasureData item) {
      base.InsertItem(index, item);
      foreach (var lListener in listeners) {
        lListener(item, index);
      }
    }
    #endregion

    #region private members

    private PMMeasureData[] loadedItems;
    /// <summary>
    /// Not serialized state is restored by the field initializer only when a constructor chain runs
    /// normally; the deserialization constructor path relies on it too.
    /// </summary>
    private List<MeasureDataListener> listeners = new List<MeasureDataListener>();
    #endregion
    #region IPMMeasureDataCollectionCom Members

    IEnumerator IPMMeasureDataCollectionCom.GetEnumerator() {
      return ((IEnumerable)this).GetEnumerator();
    }
    #endregion

    #region ISerializable

    /// <summary>
    /// Deserialization constructor
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected PMMeasureDataCollection(SerializationInfo info, StreamingContext context)
        : this(new SerializationInfoWrapper(info), context) {
    }

    /// <summary>
    /// Sets ReadOnly members
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
                                                             SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion

  }
}
