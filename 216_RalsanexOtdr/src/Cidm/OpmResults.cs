using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// OPM Results
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmOtdrOpmResults")]
  public class OpmResults : ICloneable
  {
    /// <summary>
    /// This field is created in the constructor and is guarded against null in both accessors.
    /// </summary>
    private OpmResultCollection results;

    /// <summary>
    /// Initializes a new instance of OpmResults.
    /// </summary>
    public OpmResults()
    {
      this.results = new OpmResultCollection();
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new OpmResults that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new OpmResults that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new OpmResults that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // The results list is deep-copied after the shallow clone, so edits to one instance's list
      // never show in the other.
      OpmResults theClone = (OpmResults)this.MemberwiseClone();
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
        this.results = (OpmResultCollection)this.results.Clone();
      }
    }
    #endregion
   

    /// <summary>
    /// OPM Result
    /// </summary>
    [DataMember(IsRequired = false)] 
    public OpmResultCollection Results
    {
      get
      {
        // A null field, for example after deserialization bypassed the constructor, is replaced on
        // first read by an empty collection.
        if (this.results == null)
        {
          this.results = new OpmResultCollection();
        }
        return this.results;
      }
      set
      {
        if (value == null)
        {
          // Null is rejected, so Results is never null when read.
          throw new ArgumentNullException();
        }
        this.results = value;
      }
    }
  }
}
