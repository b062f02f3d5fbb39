using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Fiber Information
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmFiberInformation")]
  public class FiberInformation : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of FiberInformation.
    /// </summary>
    public FiberInformation()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new FiberInformation that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new FiberInformation that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new FiberInformation that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // MemberwiseClone copies every field, including the strings and the enum, which this class
      // needs nothing deeper for.
      FiberInformation theClone = (FiberInformation)this.MemberwiseClone();
      // Called on the clone so a subclass override can replace its own shared references without
      // touching the source.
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
    /// Fiber Type
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string FiberType
    {
      get;
      set;
    }

    /// <summary>
    /// Fiber Direction
    /// </summary>
    [DataMember(IsRequired = false)] 
    public LocationDirection LocationDirection
    {
      get;
      set;
    }
  }
}
