using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Link Definition
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmLinkDefinition")]
  public class LinkDefinition : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of LinkDefinition.
    /// </summary>
    public LinkDefinition()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new LinkDefinition that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new LinkDefinition that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new LinkDefinition that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Both counters are integers, so a memberwise copy is already independent.
      LinkDefinition theClone = (LinkDefinition)this.MemberwiseClone();
      theClone.CloneReferenceMembers();

      return theClone;
    }

    /// <summary>
    /// Clones all reference members for cloning operation.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
    }
    #endregion
   

    /// <summary>
    /// The <(n_conn) element is the number of Connectors in the link.
    /// </summary>
    [DataMember(IsRequired = false)] 
    public int NumberOfConnectors
    {
      // Both counts default to 0 when not set, and nothing here rejects negative values.
      get;
      set;
    }

    /// <summary>
    /// The number of Splices in the link.
    /// </summary>
    [DataMember(IsRequired = false)] 
    public int NumberOfSplices
    {
      get;
      set;
    }
  }
}
