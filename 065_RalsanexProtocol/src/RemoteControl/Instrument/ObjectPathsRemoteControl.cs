namespace Ralsanex.Protocol.RemoteControl.Instrument
{
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   ObjectPaths for the RemoteControl instrument.
  /// 		 
  /// </summary>
  public class ObjectPathsRemoteControl
  {
    /// <summary>
    /// 		   The  member path.
    /// 		 
    /// </summary>
    public const string RemoteControl = "RemoteControl/";
    /// <summary>
    /// 		   The RemoteControlInjection member path.
    /// 		 
    /// </summary>
    public const string RemoteControlInjection = "RemoteControlInjection";
    /// <summary>
    /// 		   The RemoteControlStatistic member path.
    /// 		 
    /// </summary>
    public const string RemoteControlStatistic = "RemoteControlStatistic";
    /// <summary>
    /// 		   Member path string.
    /// 		 
    /// </summary>
    public const string TestEquipmentTimeZone = "TestEquipmentTimeZone";
  }
}
