namespace Ralsanex.Protocol.Rfc.Instrument
{
  using System;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;

  /// <summary>
  /// Rfc2544LatencyTestThresholdInjection object.
  /// </summary>
  public class Rfc2544LatencyTestThresholdInjection : BaseObject, IRFC2544LatencyTestThresholdInjection
  {
    /// <summary>
    /// COM object to which calls are made.
    /// </summary>
    private readonly IRFC2544LatencyTestThresholdInjection comObject;
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal Rfc2544LatencyTestThresholdInjection(object comObject) : 
      base((IRFC2544LatencyTestThresholdInjection)comObject)
    {
      // The cast throws if the object does not implement the latency threshold injection
      // interface.
      this.comObject = (IRFC2544LatencyTestThresholdInjection)comObject;
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal Rfc2544LatencyTestThresholdInjection(IRFC2544LatencyTestThresholdInjection
    comObject) : 
      base((IRFC2544LatencyTestThresholdInjection)comObject)
    {
      this.comObject = comObject;
    }
    /// <summary>
    /// 		   Access member instance.
    /// 		 
    /// </summary>
    public static Rfc2544LatencyTestThresholdInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      // The "as" cast gives null for any other type returned by the factory. There is no
      // test-number overload for this type.
      Rfc2544LatencyTestThresholdInjection localInstance =
          factoryProvider.InterfaceFactory.GetRfc2544LatencyTestThresholdInjection() as Rfc2544LatencyTestThresholdInjection;
      return WrapBaseObjectInEventProxy(localInstance,
                                        factoryProvider.InterfaceFactory.Instrument);
    }
    /// <summary>
    /// 		   Result Type to use for filtering thresholds
    /// 		 
    /// </summary>
    public ERFC2544ResultType ResultType
    {
      get
      {
        return this.comObject.ResultType;
      }
      set
      {
        this.comObject.ResultType = value;
      }
    }
    /// <summary>
    /// Latency mode pass-through to the COM object.
    /// </summary>
    public ERFC2544LatencyMode Mode
    {
      get
      {
        return this.comObject.Mode;
      }
      set
      {
        this.comObject.Mode = value;
      }
    }
    /// <summary>
    /// 		   Command to force a copy from the latency result object to the thresholds.
    /// 		 
    /// </summary>
    public void CopyFromResult()
    {
      // Overwrites the thresholds with the current latency results.
      this.comObject.CopyFromResult();
    }
    /// <summary>
    /// 		   Set all rates of the step list, injection and acceptance thresholds to the same user defined value.
    /// 		 
    /// </summary>
    public void SetAllThresholdToValue(ERFC2544ResultType theResultType, double Rate)
    {
      // One rate is applied to every step, injection and acceptance threshold of the given result
      // type.
      this.comObject.SetAllThresholdToValue(theResultType, Rate);
    }
    /// <summary>
    /// 		   Get the value from the first threshold measurement. 
    /// 		 
    /// </summary>
    public double GetAllThresholdToValue(ERFC2544ResultType theResultType)
    {
      // Despite its name, this reads only the first threshold's value. It matches the set value
      // only while all thresholds are still equal.
      return this.comObject.GetAllThresholdToValue(theResultType);
    }
  }
}
