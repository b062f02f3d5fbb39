namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   Member Ids for the ModuleInventory instrument.
  /// 		 
  /// </summary>
  public class MemberIdsModuleInventory
  {
    /// <summary>
    /// 		   The Key of element.
    /// 		 
    /// </summary>
    public const string Key = "Key";
    /// <summary>
    /// 		   The DeviceName of element.
    /// 		 
    /// </summary>
    public const string DeviceName = "DeviceName";
    /// <summary>
    /// 		   The DeviceType of element.
    /// 		 
    /// </summary>
    public const string DeviceType = "DeviceType";
  }
}
