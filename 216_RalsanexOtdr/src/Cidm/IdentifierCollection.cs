using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  ///<summary>
  /// IDList
  ///</summary>
  [Serializable]
  [CollectionDataContract(Name="CidmIdentifierCollection")]
  public class IdentifierCollection : Collection<Identifier>, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of IdentifierCollection.
    /// </summary>
    public IdentifierCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of IdentifierCollection, with elements of the given list..
    /// </summary>
    /// <param name="list">The elements to add.</param>
    public IdentifierCollection(IList<Identifier> list)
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
    /// A new IdentifierCollection that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Each item is cloned into a new collection. Null items are kept at the same position, so
      // the clone has the same count and order as the source.
      IdentifierCollection theClone = new IdentifierCollection();

      foreach (Identifier data in this.Items)
      {
        if (data != null)
        {
          theClone.Add((Identifier)data.Clone());
        }
        else
        {
          // A null item is added as null, not skipped.
          theClone.Add(data);
        }
      }

      return theClone;
    }
    #endregion
  }
}
