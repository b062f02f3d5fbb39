using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Cidm
{
  ///<summary>
  /// LinkThresholdsPerWavelengthCollection
  ///</summary>
  [Serializable]
  [CollectionDataContract(Name="CidmLinkThresholdsPerWavelengthCollection")]
  public class LinkThresholdsPerWavelengthCollection : Collection<LinkThresholdsPerWavelength>, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of LinkThresholdsPerWavelengthCollection.
    /// </summary>
    public LinkThresholdsPerWavelengthCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of LinkThresholdsPerWavelengthCollection, with elements of the given list..
    /// </summary>
    /// <param name="list">The elements to add.</param>
    public LinkThresholdsPerWavelengthCollection(IList<LinkThresholdsPerWavelength> list)
      : base(list)
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a copy of the current instance and storage of the same size as the current instance,
    /// that can hold the same values.
    /// </overloads>
    /// <summary>
    /// Creates a copy of the current instance and storage of the same size as the current instance,
    /// that can hold the same values.
    /// </summary>
    /// <returns>
    /// A new LinkThresholdsPerWavelengthCollection that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // This builds a deep copy of the collection. Null entries are carried over at the same
      // position.
      LinkThresholdsPerWavelengthCollection theClone = new LinkThresholdsPerWavelengthCollection();

      foreach (LinkThresholdsPerWavelength data in this.Items)
      {
        if (data != null)
        {
          theClone.Add((LinkThresholdsPerWavelength)data.Clone());
        }
        else
        {
          theClone.Add(data);
        }
      }

      return theClone;
    }
    #endregion

    /// <summary>
    /// Returns the entry whose stored wavelength parses equal to the given one, or appends a new
    /// entry formatted with "N". This keeps at most one entry per wavelength when entries are added
    /// only through this method.
    /// </summary>
    public LinkThresholdsPerWavelength CreateWavelength(Wavelength wavelength, IFormatProvider formatProvider)
    {
      foreach (LinkThresholdsPerWavelength data in this.Items)
      {
        // Parse runs on every stored entry. An entry with text the provider cannot parse makes the
        // lookup throw.
        if (data == null || data.Wavelength == null)
        {
          continue;
        }
        if (wavelength == Wavelength.Parse(data.Wavelength, formatProvider))
        {
          return data;
        }
      }

      LinkThresholdsPerWavelength theClone = new LinkThresholdsPerWavelength();
      // The text is formatted with the same provider used for parsing, so the next lookup finds
      // this entry again.
      theClone.Wavelength = wavelength.ToString("N", formatProvider);

      this.Add(theClone);
      return theClone;
    }
  }
}
