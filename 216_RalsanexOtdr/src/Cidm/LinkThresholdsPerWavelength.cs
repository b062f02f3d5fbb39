using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Link Thresholds Per Wavelength
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmLinkThresholdsPerWavelength")]
  public class LinkThresholdsPerWavelength : ICloneable
  {
    /// <summary>
    /// All five limits are optional and stay null until set. A null limit is left null when cloned.
    /// </summary>
    private Threshold minimumLinkLoss;
    private Threshold maximumLinkLoss;
    private Threshold linkAttenuation;
    private Threshold dynamicLossBudget;
    private Threshold linkOrl;

    /// <summary>
    /// Initializes a new instance of LinkThresholdsPerWavelength.
    /// </summary>
    public LinkThresholdsPerWavelength()
    {
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new LinkThresholdsPerWavelength that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new LinkThresholdsPerWavelength that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new LinkThresholdsPerWavelength that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // The shallow copy shares the five threshold objects until CloneReferenceMembers replaces
      // them with copies.
      LinkThresholdsPerWavelength theClone = (LinkThresholdsPerWavelength)this.MemberwiseClone();
      theClone.CloneReferenceMembers();

      return theClone;
    }

    /// <summary>
    /// Clones all reference members for cloning operation.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
      // Each threshold is cloned on its own so changing a limit on the clone never changes the
      // source.
      if (this.minimumLinkLoss != null)
      {
        this.minimumLinkLoss = (Threshold)this.minimumLinkLoss.Clone();
      }

      if (this.maximumLinkLoss != null)
      {
        this.maximumLinkLoss = (Threshold)this.maximumLinkLoss.Clone();
      }

      if (this.linkAttenuation != null)
      {
        this.linkAttenuation = (Threshold)this.linkAttenuation.Clone();
      }

      if (this.dynamicLossBudget != null)
      {
        this.dynamicLossBudget = (Threshold)this.dynamicLossBudget.Clone();
      }

      if (this.linkOrl != null)
      {
        this.linkOrl = (Threshold)this.linkOrl.Clone();
      }
    }
    #endregion
   

    /// <summary>
    /// Wavelength
    /// </summary>
    [DataMember(IsRequired = false)] 
    public string Wavelength
    {
      // The wavelength is kept as formatted text. CreateWavelength parses it back to compare
      // entries.
      get;
      set;
    }

    /// <summary>
    /// Minimum Link Loss
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold MinimumLinkLoss
    {
      get
      {
        return this.minimumLinkLoss;
      }
      set
      {
        this.minimumLinkLoss = value;
      }
    }

    /// <summary>
    /// Maximum Link Loss
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold MaximumLinkLoss
    {
      get
      {
        return this.maximumLinkLoss;
      }
      set
      {
        this.maximumLinkLoss = value;
      }
    }

    /// <summary>
    /// Link Attenuation
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold LinkAttenuation
    {
      get
      {
        return this.linkAttenuation;
      }
      set
      {
        this.linkAttenuation = value;
      }
    }

    /// <summary>
    /// Dynamic Loss Budget
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold DynamicLossBudget
    {
      get
      {
        return this.dynamicLossBudget;
      }
      set
      {
        this.dynamicLossBudget = value;
      }
    }

    /// <summary>
    /// Link ORL
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold LinkOrl
    {
      get
      {
        return this.linkOrl;
      }
      set
      {
        this.linkOrl = value;
      }
    }
  }
}
