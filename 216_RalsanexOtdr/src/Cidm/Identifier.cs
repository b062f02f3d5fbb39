using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Identifier
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmIdentifier")]
  public class Identifier : ICloneable
  {
    /// <summary>
    /// Initializes a new instance of Identifier.
    /// </summary>
    public Identifier()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new Identifier that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new Identifier that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new Identifier that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // Level is a value type and the strings are shared, so a shallow copy gives an independent
      // object.
      Identifier theClone = (Identifier)this.MemberwiseClone();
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
    /// To store arbitrary user-assigned values in the database against an instrument, or optical test results,
    /// you must assign them to one of the levels. (L1, L2, L3, L4)
    /// </summary>
    [DataMember(IsRequired = false)] 
    public int Level
    {
      // Level defaults to 0 when it is not set.
      get;
      set;
    }

    /// <summary>
    /// The <(name) element contains an arbitrary string representing the level name. 
    /// As an example, this is the label the instrument displays when it prompts the user for QA information.
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// The <value> element contains an arbitrary string which is the value for the name element. 
    /// In the previous example, the value was set by the user in the Instrument.
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Value
    {
      get;
      set;
    }
  }
}
