using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Identification
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmIdentification")]
  public class Identification : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of Identification.
    /// </summary>
    public Identification()
    {
		// Every text field starts as an empty string rather than null, so serialized output and
		// callers see a value even when nothing was entered.
		this.JobId = String.Empty;
        this.CompanyName = String.Empty;
        this.CustomerName = String.Empty;
        this.OperatorA = String.Empty;
        this.OperatorB = String.Empty;
        this.LocationA = String.Empty;
        this.LocationB = String.Empty;
        this.Comment = String.Empty;
        this.Geolocation = String.Empty;
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new Identification that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new Identification that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new Identification that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // A shallow copy is enough because every member is a string.
      Identification theClone = (Identification)this.MemberwiseClone();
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
    /// Job Identifier (l_id)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string JobId
    {
      get;
      set;
    }

    /// <summary>
    /// Company Name (l_co)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string CompanyName
    {
      get;
      set;
    }

    /// <summary>
    /// Customer Name (l_cu)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string CustomerName
    {
      get;
      set;
    }

    /// <summary>
    /// Operator A Name (l_op)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string OperatorA
    {
      get;
      set;
    }

    /// <summary>
    /// Operator B Name (l_op)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string OperatorB
    {
      get;
      set;
    }

    /// <summary>
    /// Location Name (l_loc) A
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string LocationA
    {
      get;
      set;
    }

    /// <summary>
    /// Location Name (l_loc) B
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string LocationB
    {
      get;
      set;
    }

    /// <summary>
    /// Comments (l_cm)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Comment
    {
      get;
      set;
    }

    /// <summary>
    /// Geolocation (l_geo)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Geolocation
    {
      get;
      set;
    }
  }
}
