/*
 * A warning/fail threshold pair with an applicable flag, an id and a value type. It is serialized
 * either as named entries through the ISerializationInfo overloads or as a data contract. NaN
 * marks a limit that has not been set: both fields start as NaN, and OnDeserializing resets them
 * so a formatter that skips constructors leaves absent limits unset rather than zero. The public
 * properties and the explicit interface members all read and write the same fields.
 */
namespace Ralsanex.Kernos.Threshold {
  using System;
  using System.ComponentModel;
  using System.Runtime.Serialization;

  using Ralsanex.Umm.Olts;
  using Ralsanex.Umm;

  [Serializable]
  [DataContract]
  public class ThresholdValue : ISerializableInfo, ICloneable, IOltsThresholdValue, IThresholdValue, ISerializable {
    private bool applicable;
    private OltsValueType thresholdType;

    /// <summary>
    /// NaN means no limit has been given for that level.
    /// </summary>
    private double fail = double.NaN;
    private double warning = double.NaN;

    private string id = String.Empty;

    public ThresholdValue() {
    }

    [CLSCompliant(false)]
    protected ThresholdValue(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      // The first SerializationException stops the reading. Entries read before the missing one
      // keep their values, and later fields keep what they held before.
      try {
        applicable = info.GetBoolean("applicable");
        fail = info.GetDouble("fail");
        warning = info.GetDouble("warning");
        id = info.GetString("id");
        // The type is stored as an int, and any number read back is cast to OltsValueType without
        // a check.
        thresholdType = (OltsValueType)info.GetInt32("thresholdType");
      }
      catch(SerializationException) {
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      info.AddValue("applicable", applicable);
      info.AddValue("fail", fail);
      info.AddValue("warning", warning);
      info.AddValue("id", id);
      info.AddValue("thresholdType", (int)thresholdType);
    }

    [OnDeserializing]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnDeserializing(StreamingContext context) {
      fail = double.NaN;
      warning = double.NaN;
    }

    [OnDeserialized]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnDeserialized(StreamingContext context) {
      // Replaces a null id from the data with String.Empty.
      if(id == null) {
        id = String.Empty;
      }
    }

    #region ICloneable Members
    public virtual object Clone() {
      // Every field is a value type or an immutable string, so MemberwiseClone suffices here;
      // subclasses add their own copies in CloneReferenceMembers.
      ThresholdValue clone = (ThresholdValue)MemberwiseClone();

      clone.CloneReferenceMembers();

      return clone;
    }

    protected virtual void CloneReferenceMembers() {
    }
    #endregion

    // data members
    [DataMember(IsRequired = false)]
    public double Warning {
      get { return warning; }
      set { warning = value; }
    }

    [DataMember(IsRequired = false)]
    public double Fail {
      get { return fail; }
      set { fail = value; }
    }

    [DataMember(IsRequired = false)]
    public bool Applicable {
      get { return applicable; }
      set { applicable = value; }
    }

    /// <summary>
    /// The data contract uses the name ID, while GetObjectData uses "id".
    /// </summary>
    [DataMember(Name = "ID", IsRequired = false)]
    public string Id {
      get { return id; }
      set { id = value; }
    }

    #region IOltsThresholdValue Members

    public OltsValueType ThresholdValueType {
      get { return thresholdType; }
      set { thresholdType = value; }
    }

    #endregion

    #region IOltsThresholdValue Members

    OltsValueType IOltsThresholdValue.ThresholdValueType {
      get {
        return thresholdType;
      }
      set {
        thresholdType = value;
      }
    }

    #endregion

    #region IThresholdValue Members

    /// <summary>
    /// This member is read-only through the interface; the public Id property sets the value.
    /// </summary>
    string IThresholdValue.Id {
      get {
        return id;
      }
    }

    bool IThresholdValue.Applicable {
      get {
        return applicable;
      }
      set {
        applicable = value;
      }
    }

    double IThresholdValue.Warning {
      get {
        return warning;
      }
      set {
        warning = value;
      }
    }

    double IThresholdValue.Fail {
      get {
        return fail;
      }
      set {
        fail = value;
      }
    }

    #endregion

    #region ISerializable Members

    protected ThresholdValue(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context) {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion ISerializable Members
  }
}
