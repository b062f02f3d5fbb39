namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Notifier class to inform a list of subscribe of all listener regarding the changes related to Busy state
   /// Each reason class need to be a new one, since the framework will protect it.
   /// Never reuse the reason between beginbusy until it has notify an end busy.
   /// </summary>
   public interface IBusyNotifier
   {
      /// <summary>Register a listener to the notifier.
      /// <para /> The listener instance will not be retained by the notifier.
      /// </summary>
      /// <param name="reason">Busy reason</param>
      /// <param name="listener">Listener to register</param>
      void Register(IBusyReason reason, IBusyListener listener);

      /// <summary> Unregisters a listener from the notifier.
      /// </summary>
      /// <param name="reason">Busy reason</param>
      /// <param name="listener">Listener to unregister</param>
      void Unregister(IBusyReason reason, IBusyListener listener);

      /// <summary> Indicate if the test is Busy or Idle at the time that the object is created.
      /// </summary>
      /// <returns>Busy state, True = busy, False = Idle</returns>
      bool IsTestBusy();

      /// <summary> Interface to get an empty Busy reason. This one can be used to unregister...
      /// </summary>
      /// <returns>Empty busy reason with ID equal to string empty</returns>
      IBusyReason GetCurrentBusyReason();
   }
}
