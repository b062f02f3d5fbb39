using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// OPM Thresholds
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmOtdrOpmThresholds")]
  public class OpmThresholds : ICloneable
  {
    /// <summary>
    /// Always non-null once constructed or read through the property.
    /// </summary>
    private OpmThresholdsPerWavelengthCollection thresholdsPerWavelength;

    /// <summary>
    /// Initializes a new instance of OpmThresholds.
    /// </summary>
    public OpmThresholds()
    {
      this.thresholdsPerWavelength = new OpmThresholdsPerWavelengthCollection();
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new OpmThresholds that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new OpmThresholds that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new OpmThresholds that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // The per-wavelength collection is cloned after the shallow copy so the two instances hold
      // separate threshold lists.
      OpmThresholds theClone = (OpmThresholds)this.MemberwiseClone();
      theClone.CloneReferenceMembers();

      return theClone;
    }

    /// <summary>
    /// Clones all reference members for cloning operation.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
      if (this.thresholdsPerWavelength != null)
      {
        this.thresholdsPerWavelength = (OpmThresholdsPerWavelengthCollection)this.thresholdsPerWavelength.Clone();
      }
    }
    #endregion
   

    /// <summary>
    /// OPM Thresholds per wavelength
    /// </summary>
    [DataMember(IsRequired = false)] 
    public OpmThresholdsPerWavelengthCollection ThresholdsPerWavelength
    {
      get
      {
        if (this.thresholdsPerWavelength == null)
        {
          // An empty collection is recreated lazily so callers can add entries without a null
          // check.
          this.thresholdsPerWavelength = new OpmThresholdsPerWavelengthCollection();
        }
        return this.thresholdsPerWavelength;
      }
      set
      {
        if (value == null)
        {
          // Assigning null throws, so an empty collection is the only way to clear the list.
          throw new ArgumentNullException();
        }
        this.thresholdsPerWavelength = value;
      }
    }
  }
}
