namespace Ralsanex.Protocol.ExpertMode.Instrument
{
  using System;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   ExpertModeInjection object.
  /// 		 
  /// </summary>
  public class ExpertModeInjection : BaseObject, Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection
  {
    /// <summary>
    /// COM object to which calls are made.
    /// </summary>
    private readonly Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection comObject;
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal ExpertModeInjection(object comObject) : 
      base((Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection)comObject)
    {
      // The cast throws InvalidCastException when the object does not implement the interface, so
      // a wrong object fails here rather than on first use.
      this.comObject = (Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection)comObject;
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal ExpertModeInjection(Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection comObject) : 
      base((Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection)comObject)
    {
      this.comObject = comObject;
    }
    /// <summary>
    /// 		   Access member instance.
    /// 		 
    /// </summary>
    public static ExpertModeInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      // The "as" cast yields null when the factory returns some other type; the wrapping call then
      // receives null.
      ExpertModeInjection localInstance =
          factoryProvider.InterfaceFactory.GetExpertModeInjection() as ExpertModeInjection;
      // Callers get the instance wrapped in an event proxy bound to the factory's instrument, not
      // the bare wrapper.
      return WrapBaseObjectInEventProxy(localInstance,
                                        factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// 		   Access per Filter Type instance.
    /// 		 
    /// </summary>
    public static ExpertModeInjection GetInstance(FilterTestNumber testNumber,
                                                  IInterfaceFactoryProvider factoryProvider)
    {
      // Same as the parameterless accessor, but the factory selects the instance for the given
      // test number.
      var localInstance = factoryProvider.InterfaceFactory.GetExpertModeInjection(testNumber) as ExpertModeInjection;
      return WrapBaseObjectInEventProxy(localInstance,
                                        factoryProvider.InterfaceFactory.Instrument);
    }
    /// <summary>
    /// 		   This member is used to enable or disable the Analyzer for Expert Mode. when True the analyzer emulates and receives the header values.
    /// 		 
    /// </summary>
    public bool AnalyzerStatus
    {
      get
      {
        // Every property read and write goes straight through to the COM object; nothing is cached
        // in this wrapper.
        return this.comObject.AnalyzerStatus;
      }
      set
      {
        this.comObject.AnalyzerStatus = value;
      }
    }
    /// <summary>
    /// 		   This method is used to read the validity of the criteria, for the status of the criteria (true or false) use GetCriteriaStatus.
    /// 		 
    /// </summary>
    public bool GetCriteriaStatus(string memberName)
    {
      // The member name is passed through unchanged; what an unknown name does is up to the COM
      // side.
      return this.comObject.GetCriteriaStatus(memberName);
    }
    /// <summary>
    /// 		   This method is used to set the analysis status of the header. The header has a criteria with limits, value field and units. Use GetCriteriaStatus to verify if the criteria has valid values. This method has no return value.
    /// 		 
    /// </summary>
    public void SetCriteriaStatus(string memberName, bool Status)
    {
      this.comObject.SetCriteriaStatus(memberName, Status);
    }
  }
}
