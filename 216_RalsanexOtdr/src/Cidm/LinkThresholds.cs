using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Link Thresholds
  /// </summary>
  [Serializable]
  [DataContract(Name="CidmLinkThresholds")]
  public class LinkThresholds : ICloneable
  {
    /// <summary>
    /// Only the per-wavelength collection is created up front. Both length limits stay null until
    /// assigned.
    /// </summary>
    private LinkThresholdsPerWavelengthCollection thresholdsPerWavelength;
    private Threshold minimumLinkLength;
    private Threshold maximumLinkLength;

    /// <summary>
    /// Initializes a new instance of LinkThresholds.
    /// </summary>
    public LinkThresholds()
    {
      this.thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
    }

    #region ICloneable
    /// <overloads>
    /// Creates a new LinkThresholds that is a copy of the current instance.
    /// </overloads>
    /// <summary>
    /// Creates a new LinkThresholds that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new LinkThresholds that is a copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      // After the shallow copy, every reference member is cloned so the copy shares no thresholds
      // with the source.
      LinkThresholds theClone = (LinkThresholds)this.MemberwiseClone();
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
        this.thresholdsPerWavelength = (LinkThresholdsPerWavelengthCollection)this.thresholdsPerWavelength.Clone();
      }

      if (this.minimumLinkLength != null)
      {
        this.minimumLinkLength = (Threshold) this.minimumLinkLength.Clone();
      }

      if (this.maximumLinkLength != null)
      {
        this.maximumLinkLength = (Threshold)this.maximumLinkLength.Clone();
      }
    }
    #endregion

    /// <summary>
    /// Thresholds per wavelength
    /// </summary>
    [DataMember(IsRequired=false)]
    public LinkThresholdsPerWavelengthCollection ThresholdsPerWavelength
    {
      get
      {
        // This recreates the collection if deserialization left the field null.
        if (this.thresholdsPerWavelength == null)
        {
          this.thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
        }
        return this.thresholdsPerWavelength;
      }
      set
      {
        if (value == null)
        {
          // Null is refused, so a cleared collection has to be represented as an empty one.
          throw new ArgumentNullException();
        }
        this.thresholdsPerWavelength = value;
      }
    }

    /// <summary>
    /// Minimum Link Length
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold MinimumLinkLength
    {
      get
      {
        return this.minimumLinkLength;
      }
      set
      {
        this.minimumLinkLength = value;
      }
    }

    /// <summary>
    /// Maximum Link Length
    /// </summary>
    [DataMember(IsRequired = false)] 
    public Threshold MaximumLinkLength
    {
      get
      {
        return this.maximumLinkLength;
      }
      set
      {
        this.maximumLinkLength = value;
      }
    }
  }
}
