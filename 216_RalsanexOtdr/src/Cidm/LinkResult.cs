using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Link Result
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmLinkResult")]
  public class LinkResult : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of LinkResult.
    /// </summary>
    public LinkResult()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new LinkResult that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new LinkResult that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new LinkResult that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Loss and ORL are held as formatted strings and verdicts as enums, so a shallow copy is
      // enough.
      LinkResult theClone = (LinkResult)this.MemberwiseClone();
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
    /// Loss
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Loss
    {
      get;
      set;
    }

    /// <summary>
    /// Loss Verdict
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Verdict LossVerdict
    {
      // The verdict is stored apart from the loss text and is not derived from it here.
      get;
      set;
    }

    /// <summary>
    /// Optical Return Loss (Reflectance)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Orl
    {
      get;
      set;
    }

    /// <summary>
    /// Optical Return Loss (Reflectance) Verdict
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Verdict OrlVerdict
    {
      get;
      set;
    }

    /// <summary>
    /// Wavelength
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Wavelength
    {
      get;
      set;
    }
  }
}
