namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Controller to be notified of the firmware update state
   /// </summary>
   public interface IFirmwareUpdateController
   {
      /// <summary>
      /// Notifies the update state 
      /// </summary>
      /// <param name="firmwareUpdateStatus"></param>
      void Notify(IFirmwareUpdateStatus firmwareUpdateStatus);
   }
}
