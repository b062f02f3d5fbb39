/*
 * Holds an ordered list of WavelengthInfo entries and serializes it as one "items" array. The
 * class can also deep-copy itself, compare itself to another list while ignoring user choices, and
 * find an entry by wavelength.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
  [Serializable]
  public class WavelengthCollection : Collection<WavelengthInfo>, ICloneable, ISerializableInfo
  {
    public WavelengthCollection()
    { }

    /// <summary>
    /// Collection&lt;T&gt; wraps the given list rather than copying it, so later changes made
    /// through either one show in both.
    /// </summary>
    public WavelengthCollection(IList<WavelengthInfo> list) : base(list)
    { }

    [CLSCompliant(false)]
    protected WavelengthCollection(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      var wavelengthInfos = (WavelengthInfo[])info.GetValue("items", typeof(WavelengthInfo[]));

      // Clears before adding so the rebuilt list holds exactly the stored entries, in stored
      // order.
      Clear();

      foreach (WavelengthInfo wavelengthInfo in wavelengthInfos)
      {
        Add(wavelengthInfo);
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      var items = new WavelengthInfo[Count];
      CopyTo(items, 0);
      info.AddValue("items", items);
    }

    /// <summary>
    /// Equal only when both lists have the same count and each pair at the same index passes
    /// WavelengthInfo.IsEqualsExceptUserPreference. Order therefore matters, and the loop stops at
    /// the first mismatch.
    /// </summary>
    public bool IsEqualsExceptUserPreference(WavelengthCollection wavelengths)
    {
      var bRes = true;

      if (Count != wavelengths.Count)
      {
        bRes = false;
      }

      for (var i = 0; bRes && i < wavelengths.Count; i++)
      {
        if (!this[i].IsEqualsExceptUserPreference(wavelengths[i]))
        {
          bRes = false;
          break;
        }
      }
      return bRes;
    }

    public virtual object Clone()
    {
      var res = new WavelengthCollection();
      foreach (WavelengthInfo item in Items)
      {
        // Null entries stay null in the copy. Every other entry is cloned through
        // WavelengthInfo.Clone, which also gives the copy its own channel collection.
        res.Add(item != null ? (WavelengthInfo)item.Clone() : item);
      }
      return res;
    }

    /// <summary>
    /// Matches through the Wavelength value type's Equals rather than a raw double ==, and returns
    /// the first match or null.
    /// </summary>
    public WavelengthInfo FindByWavelength(double wavelength)
    {
      foreach (WavelengthInfo wavelengthInfo in Items)
      {
        if (Ralsanex.Otdr.Value.Wavelength.Equals((Ralsanex.Otdr.Value.Wavelength)wavelengthInfo.Wavelength, (Ralsanex.Otdr.Value.Wavelength)wavelength))
          return wavelengthInfo;
      }

      return null;
    }
  }
}
