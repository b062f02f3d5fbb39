namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// The Firmware update status used by the ModuleInventoryNotifier.
   /// </summary>
   public interface IFirmwareUpdateStatus
   {
      /// <summary>
      /// FirmwareUpdateState property
      /// </summary>
      FirmwareUpdateState FirmwareUpdateState { get; }

      /// <summary>
      /// FirmwareUpdateProgress property
      /// </summary>
      int FirmwareUpdateProgress { get; }
   }
}
