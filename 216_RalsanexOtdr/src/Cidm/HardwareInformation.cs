using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Hardware Information
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmHardwareInformation")]
  public class HardwareInformation : ICloneable
  {
    /// <summary>
    /// Both units are optional, and a null unit is kept as null when cloned.
    /// </summary>
    private UnitInformation unitA;
    private UnitInformation unitB;

    /// <summary>
    /// Initializes a new instance of HardwareInformation.
    /// </summary>
    public HardwareInformation()
    {
    }
    #region ICloneable
    /// <overloads>
    /// Creates a new HardwareInformation that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new HardwareInformation that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new HardwareInformation that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // The shallow copy still shares unitA and unitB until CloneReferenceMembers replaces them.
      HardwareInformation theClone = (HardwareInformation)this.MemberwiseClone();
      theClone.CloneReferenceMembers();

      return theClone;
    }

    /// <summary>
    /// Clones all reference members for cloning operation.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
      // Each unit is cloned separately so edits to the clone never reach the source's units.
      if (this.unitA != null)
      {
        this.unitA = (UnitInformation)this.unitA.Clone();
      }

      if (this.unitB != null)
      {
        this.unitB = (UnitInformation)this.unitB.Clone();
      }
    }
    #endregion

    /// <summary>
    /// Unit A
    /// </summary>
    [DataMember(IsRequired = false)] 
    public UnitInformation UnitA
    {
      get
      {
        return this.unitA;
      }
      set
      {
        this.unitA = value;
      }
    }

    /// <summary>
    /// Unit B
    /// </summary>
    [DataMember(IsRequired = false)] 
    public UnitInformation UnitB
    {
      get
      {
        return this.unitB;
      }
      set
      {
        this.unitB = value;
      }
    }
  }
}
