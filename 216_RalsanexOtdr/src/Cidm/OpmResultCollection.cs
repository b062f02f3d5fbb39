using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  ///<summary>
  /// OpmResultCollection
  ///</summary>
  [Serializable]
  [CollectionDataContract(Name="CidmOtdrOpmResultCollection")]
  public class OpmResultCollection : Collection<OpmResult>, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of OpmResultCollection.
    /// </summary>
    public OpmResultCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of OpmResultCollection, with elements of the given list..
    /// </summary>
    /// <param name="list">The elements to add.</param>
    public OpmResultCollection(IList<OpmResult> list)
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
    /// A new OpmResultCollection that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Each result is cloned individually, and null entries are kept so the count and order match
      // the source.
      OpmResultCollection theClone = new OpmResultCollection();

      foreach (OpmResult data in this.Items)
      {
        if (data != null)
        {
          theClone.Add((OpmResult)data.Clone());
        }
        else
        {
          theClone.Add(data);
        }
      }

      return theClone;
    }
    #endregion
  }
}
