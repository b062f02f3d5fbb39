using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Link Results
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmLinkResults")]
  public class LinkResults : ICloneable
  {
    /// <summary>
    /// This field is created in the constructor and is never left null by the setter.
    /// </summary>
    private LinkResultCollection results;

    /// <summary>
    /// Initializes a new instance of LinkResults.
    /// </summary>
    public LinkResults()
    {
      // Starting with an empty collection lets callers add results through the Results property
      // straight away.
      this.results = new LinkResultCollection();
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new LinkResults that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new LinkResults that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new LinkResults that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // The results collection is replaced with a deep copy in CloneReferenceMembers, so the clone
      // owns its own list.
      LinkResults theClone = (LinkResults)this.MemberwiseClone();
      theClone.CloneReferenceMembers();

      return theClone;
    }

    /// <summary>
    /// Clones all reference members for cloning operation.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
      if (this.results != null)
      {
        this.results = (LinkResultCollection)this.results.Clone();
      }
    }
    #endregion
   

    /// <summary>
    /// Length
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Length
    {
      get;
      set;
    }

    /// <summary>
    /// Length Verdict
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Verdict LengthVerdict
    {
      get;
      set;
    }

    /// <summary>
    /// Completion Status
    /// </summary>
    [DataMember(IsRequired = false)]
    public string CompletionStatus
    {
      get;
      set;
    }

    /// <summary>
    /// Link Result
    /// </summary>
    [DataMember(IsRequired = false)] 
    public LinkResultCollection Results
    {
      get
      {
        // A null field, for example after deserialization skipped the constructor, is replaced
        // lazily by an empty collection.
        if (this.results == null)
        {
          this.results = new LinkResultCollection();
        }
        return this.results;
      }
      set
      {
        if (value == null)
        {
          // Assigning null is rejected, so the getter never has to return null.
          throw new ArgumentNullException();
        }
        this.results = value;
      }
    }
  }
}
