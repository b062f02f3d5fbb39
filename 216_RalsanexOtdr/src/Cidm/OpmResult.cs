using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// OPM Result
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmOtdrOpmResult")]
  public class OpmResult : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of OpmResult.
    /// </summary>
    public OpmResult()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new OpmResult that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new OpmResult that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new OpmResult that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // All members are strings or an enum, so a memberwise copy is already independent.
      OpmResult theClone = (OpmResult)this.MemberwiseClone();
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
    /// Wavelength
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Wavelength
    {
      get;
      set;
    }

    /// <summary>
    /// Power
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Power
    {
      // Power is stored as text already formatted for the detector type.
      get;
      set;
    }

    /// <summary>
    /// Power Verdict
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Verdict PowerVerdict
    {
      // The verdict is set separately from the power text and is not recomputed from it.
      get;
      set;
    }

    /// <summary>
    /// Standard
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Standard
    {
      // Holds the PON standard text of the reading. It may be empty for readings with no standard.
      get;
      set;
    }
  }
}
