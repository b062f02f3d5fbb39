namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Listener to be notified by the firmware update notifier
   /// </summary>
   public interface IFirmwareUpdateListener
   {
      /// <summary> Registration Confirmation. 
      /// <para /> Indicates the firmware update status at the time of registration
      /// </summary>
      void RegistrationConfirmation(IFirmwareUpdateStatus firmwareUpdateStatus);

      /// <summary> Signals that a listener has unregistered from the notifier.
      /// <para /> Indicates an unregister operation is successful.
      /// </summary>
      void UnregistrationConfirmation();

      /// <summary>
      /// Notifies the update state 
      /// </summary>
      void Notify(IFirmwareUpdateStatus firmwareUpdateStatus);
   }
}
