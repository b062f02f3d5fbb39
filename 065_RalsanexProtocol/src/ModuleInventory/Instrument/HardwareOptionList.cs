using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
  /// <summary>
  /// This object contains a list of HardwareOption objects. Each HardwareOption corresponds to a logical probe that has been assigned to a logical port.
  /// </summary>
  public class HardwareOptionList : ICloneable, ComHardwareOptionList
  {
    #region ComHardwareOptionList Members

    #region IEnumerable Members

    /// <summary>
    /// Returns the enumerator for the class.
    /// </summary>
    /// <returns>Returns the enumerator for the class.</returns>
    public System.Collections.IEnumerator GetEnumerator()
    {
      return data.GetEnumerator();
    }

    #endregion

    /// <summary>
    /// This property will contain the number of elements in the sequence.
    /// </summary>
    public int Count
    {
      get { return data.Length; }
    }

    /// <summary>
    /// The explicit COM indexer returns the same 0-based array element as the typed indexer. An
    /// index outside 0..Count-1 throws IndexOutOfRangeException.
    /// </summary>
    object IHardwareOptionList.this[int index]
    {
      get { return data[index]; }
    }
    /// <summary>
    /// This property will return an item in the sequence.
    /// </summary>
    public HardwareOption this[int index]
    {
      get { return data[index]; }
    }

    #endregion

    #region ICloneable Members

    public object Clone()
    {
      // The private constructor allocates an array of the same length without touching COM, so a
      // clone never needs a live proxy.
      HardwareOptionList temp = new HardwareOptionList(data.Length);

      for (int i = 0; i < data.Length; i++)
      {
        // Items that support ICloneable are deep-copied. Any other item is shared by reference
        // between the original and the clone.
        ICloneable clonedGeneric = data[i] as ICloneable;
        if (clonedGeneric != null)
        {
          temp.data[i] = (HardwareOption)clonedGeneric.Clone();
        }
        else
        {
          temp.data[i] = data[i];
        }
      }

      return temp;
    }

    #endregion

    #region Private Member Data

    private readonly HardwareOption[] data;

    /// <summary>
    /// Private constructor only used in Clone so as to avoid COM specific constructor
    /// </summary>
    private HardwareOptionList(int count)
    {
      data = new HardwareOption[count];
    }

    #endregion

    /// <summary>
    /// Constructs a HardwareOptionList instance from an IHardwareOptionList interop instance.
    /// </summary>
    /// <param name="listToCopy">The IHardwareOptionList instance to copy.</param>
    public HardwareOptionList(IHardwareOptionList listToCopy)
    {
      // The COM list is indexed from 1 while the managed array is indexed from 0, so item i is
      // stored at i - 1. An empty list gives an empty array and the loop never runs.
      data = new HardwareOption[listToCopy.Count];
      int i = 1;
      while (i <= listToCopy.Count)
      {
        data[i - 1] = new HardwareOption((IHardwareOption)listToCopy[i]);
        i++;
      }

      // ensure the proxy is not hanging around
      while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) {}
    }

  }
}
