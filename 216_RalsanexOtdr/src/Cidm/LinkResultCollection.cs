using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  ///<summary>
  /// LinkResultCollection
  ///</summary>
  [Serializable]
  [CollectionDataContract(Name="CidmLinkResultCollection")]
  public class LinkResultCollection : Collection<LinkResult>, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of LinkResultCollection.
    /// </summary>
    public LinkResultCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of LinkResultCollection, with elements of the given list..
    /// </summary>
    /// <param name="list">The elements to add.</param>
    public LinkResultCollection(IList<LinkResult> list)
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
    /// A new LinkResultCollection that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Items are cloned one by one, and null entries are kept so positions match the source.
      LinkResultCollection theClone = new LinkResultCollection();

      foreach (LinkResult data in this.Items)
      {
        if (data != null)
        {
          theClone.Add((LinkResult)data.Clone());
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
