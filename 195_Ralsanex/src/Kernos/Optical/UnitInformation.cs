/*
 * Holds the identity of one measuring unit (model, serial number and the closer-to-CO flag).
 * Through its Measure back-reference it also exposes the location and operator fields that belong
 * to this unit's side of that measurement. The unit counts as side A only when it is the same
 * instance as Measure.UnitA, and every other instance is treated as side B. Both ISerializable
 * entry points wrap the framework SerializationInfo and delegate to the ISerializationInfo
 * overloads, which hold the actual read and write logic.
 */
namespace Ralsanex.Kernos.Optical {
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;

  using Ralsanex.Umm;

  [Serializable]
  [Guid("94E5AF61-D7E3-4bb9-B2BA-56C4B0CD2959")]
  [ComVisible(true)]
  [DataContract]
  public class UnitInformation : ICloneable, ISerializableInfo, IUnitInformation, IUnitOperator, IOpticalElement, ISerializable {
    /// <summary>
    /// Both strings start as String.Empty, and the setters and OnDeserialized keep them from
    /// becoming null.
    /// </summary>
    private string modelName = String.Empty;
    private string serialNumber = String.Empty;

    /// <summary>
    /// This field is not serialized, so it is null after deserialization or until it is assigned.
    /// Every IUnitOperator member and IUnitInformation.UnitA dereference it, so it must be set
    /// before they are used.
    /// </summary>
    [NonSerialized]
    private Measure measure;

    private bool closerToCO = false;

    public UnitInformation() {
    }

    [CLSCompliant(false)]
    protected UnitInformation(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      modelName = info.GetString("modelName");
      serialNumber = info.GetString("serialNumber");

      // The SerializationException is swallowed so that data written without this entry still
      // loads.
      try {
        closerToCO = info.GetBoolean("closerToCO");
      }
      catch(System.Runtime.Serialization.SerializationException) {
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      info.AddValue("modelName", modelName);
      info.AddValue("serialNumber", serialNumber);
      info.AddValue("closerToCO", closerToCO);
    }

    [OnDeserialized]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnDeserialized(StreamingContext context) {
      if (modelName == null) {
        modelName = String.Empty;
      }
      if(serialNumber == null) {
        serialNumber = String.Empty;
      }
    }

#region ICloneable Members
    /// <summary>
    /// MemberwiseClone copies fields shallowly, so the clone shares the Measure reference.
    /// CloneReferenceMembers then runs on the clone, and subclasses override it to deep-copy their
    /// own reference fields.
    /// </summary>
    public virtual object Clone() {
      UnitInformation clone = (UnitInformation)MemberwiseClone();

      clone.CloneReferenceMembers();

      return clone;
    }

    /// <summary>
    /// Empty here because the string fields are immutable and Measure stays shared with the
    /// original.
    /// </summary>
    protected virtual void CloneReferenceMembers() {
    }
    #endregion

    // data members

    [DataMember(IsRequired = false)]
    /// <summary>The fiber the unit is connected to (the iOLM configuration dialog, 168, sets it with a fiber core size).</summary>
    public FiberCode FiberCode { get; set; }

    public string ModelName {
      get { return modelName; }
      set {
        // Null and empty both store String.Empty, so the getter never returns null.
        if(String.IsNullOrEmpty(value)) {
          modelName = String.Empty;
        }
        else {
          modelName = value;
        }
      }
    }

    [DataMember(IsRequired = false)]
    public string SerialNumber {
      get { return serialNumber; }
      set {
        if(String.IsNullOrEmpty(value)) {
          serialNumber = String.Empty;
        }
        else {
          serialNumber = value;
        }
      }
    }

    internal Measure Measure {
      get { return measure; }
      set { measure = value; }
    }

    public bool CloserToCO {
      get { return closerToCO; }
      set { closerToCO = value; }
    }

    #region IUnitInformation Members

    IUnitOperator IUnitInformation.UnitOperator {
      get { return (IUnitOperator)this; }
    }

    bool IUnitInformation.UnitA {
      // Casting both sides to object forces a reference comparison and ignores any == overload on
      // the unit type.
      get { return (object)this == (object)Measure.UnitA; }
    }

    #endregion

    #region IUnitOperator Members

    string IUnitOperator.Location {
      get {
        // A unit that is Measure.UnitA reads and writes LocationA of the fiber information. Every
        // other instance, including one attached as neither unit, maps to LocationB.
        if((object)Measure.UnitA == (object)this) {
          return Measure.FiberInformation.LocationA;
        }

        return Measure.FiberInformation.LocationB;
      }
      set {
        if((object)Measure.UnitA == (object)this) {
          Measure.FiberInformation.LocationA = value;
        }
        else {
          Measure.FiberInformation.LocationB = value;
        }
      }
    }

    string IUnitOperator.Operator {
      get {
        // Uses the same A/B choice as Location, applied to the measurement's OperatorA and
        // OperatorB.
        if((object)Measure.UnitA == (object)this) {
          return Measure.OperatorA;
        }

        return Measure.OperatorB;
      }
      set {
        if((object)Measure.UnitA == (object)this) {
          Measure.OperatorA = value;
        }
        else {
          Measure.OperatorB = value;
        }
      }
    }

    IUnitInformation IUnitOperator.UnitInformation {
      get {
        return (IUnitInformation)this;
      }
    }

    bool IUnitOperator.CloserToCO {
      get {
        return closerToCO;
      }
    }

    #endregion

    #region IOpticalElement Members

    void IOpticalElement.Accept(IOpticalVisitor pVisitor) {
      // Calls the visitor twice on the same object: first with the unit-information view, then
      // with the operator view.
      pVisitor.Visit((IUnitInformation)this);
      pVisitor.Visit((IUnitOperator)this);
    }

    #endregion

    #region ISerializable Members

    /// <summary>
    /// Framework deserialization entry point; it wraps the info and chains to the
    /// ISerializationInfo constructor.
    /// </summary>
    protected UnitInformation(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context) {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion ISerializable Members
  }
}
