namespace Ralsanex.Otdr.F200.UI.Format
{
  using System;

  using Ralsanex.Kernos;

  /// <summary>
  /// Summary description for CellData.
  /// </summary>
  public class CellData : ISerializableInfo, ICloneable
  {
    public CellData()
    {
    }

    [CLSCompliant(false)]
    protected CellData (ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      if (info == null)
        throw new System.ArgumentNullException("info");

      // Fields read before a failed one keep their restored values; the rest keep their defaults
      // (Text stays empty).
      try
      {
        this.status = (Ralsanex.Kernos.MeasureState) info.GetInt32("status");
        this.text = info.GetString("text");
        this.hasComment = info.GetBoolean("hasComment");
      }
      catch (System.Runtime.Serialization.SerializationException)
      {
        // Just restore object with default values of the ones that could not be restored
      }
    }


    [CLSCompliant(false)]
    public virtual void GetObjectData (ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      if (info == null)
        throw new System.ArgumentNullException("info");

      // The keys and the int form of status must match the ones read by the deserialising
      // constructor.
      info.AddValue("status", (int) this.status);
      info.AddValue("text", this.text);
      info.AddValue("hasComment", this.hasComment);
    }


    #region ICloneable Member

    public virtual object Clone()
    {
      // The memberwise copy shares references; subclasses with mutable reference fields deep-copy
      // them in CloneReferenceMembers.
      CellData clone = (CellData) this.MemberwiseClone();
      clone.CloneReferenceMembers();
      return clone;
    }

    #endregion


    /// <summary>
    /// Clones the reference-type members of this instance. Inheritors should call base implementation when overriding this method.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
    }

    // Properties
    public string Text
    {
      get
      {
        return this.text;
      }
      set
      {
        this.text = value;
      }
    }
    public MeasureState Status
    {
      get
      {
        return this.status;
      }
      set
      {
        this.status = value;
      }
    }
    public bool HasComment
    {
      get { return this.hasComment; }
      set { this.hasComment = value; }
    }


    // Instance variables
    private MeasureState status;
    private bool hasComment;
    /// <summary>
    /// Starts empty rather than null, but the setter accepts null.
    /// </summary>
    private string text = string.Empty;
  }
}
