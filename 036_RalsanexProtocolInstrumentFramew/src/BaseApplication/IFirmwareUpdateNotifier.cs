namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Notifier class to inform a list of subscribe of all listener regarding the firmware update
   /// </summary>
   public interface IFirmwareUpdateNotifier
   {
      /// <summary>Register a listener to the notifier.
      /// <para /> The listener instance will not be retained by the notifier.
      /// </summary>
      /// <param name="listener">Listener to register</param>
      void Register(IFirmwareUpdateListener listener);

      /// <summary> Unregisters a listener from the notifier.
      /// </summary>
      /// <param name="listener">Listener to unregister</param>
      void Unregister(IFirmwareUpdateListener listener);
   }
}
