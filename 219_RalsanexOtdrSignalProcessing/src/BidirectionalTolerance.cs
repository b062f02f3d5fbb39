/*
 * Holds a pulse value and a tolerance value, both tagged in metres, which stay NaN when the object
 * is built with no arguments. Clone takes a memberwise copy and then calls CloneReferenceMembers
 * on the copy, so a subclass can deep-copy any reference members it adds. The object round-trips
 * through ISerializationInfo under the keys "pulse" and "tolerance": GetObjectData writes them and
 * the protected constructor reads them back.
 */
namespace Ralsanex.Otdr.SignalProcessing
{
  #region References
  using Ralsanex.Kernos;
  using System;
  using System.Runtime.Serialization;
  #endregion

  [Serializable()]
  public class BidirectionalTolerance : ICloneable, ISerializableInfo
  {
    #region Member Fields

    /// <summary>
    /// NaN marks a value that has not been set, and the parameterless constructor leaves both
    /// fields that way.
    /// </summary>
    private double pulse = double.NaN;
    private double tolerance = double.NaN;

    #endregion

    #region Constructors and Destructors

    public BidirectionalTolerance() { }

    public BidirectionalTolerance([UnitAttribute(Unit.m)] double pulse, [UnitAttribute(Unit.m)] double tolerance)
    {
      this.pulse = pulse;
      this.tolerance = tolerance;
    }

    [System.CLSCompliant(false)]
    protected BidirectionalTolerance(ISerializationInfo info, StreamingContext context)
    {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      // These keys must match the ones written in GetObjectData, so renaming only one side breaks
      // reading of stored data.
      pulse = info.GetDouble("pulse");
      tolerance = info.GetDouble("tolerance");
    }

    #endregion

    #region Public Methods

    [System.CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null) {
        throw new System.ArgumentNullException("info");
      }

      info.AddValue("pulse", this.pulse);
      info.AddValue("tolerance", this.tolerance);
    }

    public virtual object Clone()
    {
      BidirectionalTolerance clonedObject = (BidirectionalTolerance) this.MemberwiseClone();
      // This runs on the copy after the memberwise copy, so an override replaces shared references
      // in the clone rather than in the original.
      clonedObject.CloneReferenceMembers();
      return clonedObject;
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Any member that is a reference type should be cloned here if a deep copy
    /// is required.  The clone method will call MemberwiseClone which makes a
    /// shallow copy automatically.
    /// </summary>
    protected virtual void CloneReferenceMembers()
    {
    }

    #endregion

    #region Public Properties

    [UnitAttribute(Unit.m)]
    public double Pulse
    {
      set { pulse = value; }
      get { return this.pulse; }
    }

    [UnitAttribute(Unit.m)]
    public double Tolerance
    {
      set { tolerance = value; }
      get { return tolerance; }
    }

    #endregion
  }
}
