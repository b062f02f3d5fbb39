namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Listener to be notified regarding Busy and Idle status of the Instrument Test
   /// </summary>
   public interface IBusyListener
   {
      /// <summary> Registration Confirmation. 
      /// <para /> Indicate if the application is Busy or Idle at the time that the object is registered and reason
      /// </summary>
      /// <param name="busyState">Busy state, True = busy, False = Idle</param>
      /// <param name="reason">Busy reason</param>
      void RegistrationConfirmation(bool busyState, IBusyReason reason);

      /// <summary> Signals that a listener has unregistered from the notifier.
      /// <para /> Indicates an unregister operation is successful.
      /// </summary>
      /// <param name="reason">Busy reason</param>
      void UnregistrationConfirmation(IBusyReason reason);

      /// <summary> Busy begin
      /// <para /> Call in between Registration Confirmation and Notify Busy End when a busy begin
      /// </summary>
      /// <param name="reason">Busy reason</param>
      void BeginBusy(IBusyReason reason);

      /// <summary> Busy End.
      /// <para /> This method should happend after a BeginBusy. It can happend also after unregistation.
      /// </summary>
      /// <param name="reason">Busy reason</param>
      void EndBusy(IBusyReason reason);
   }
}
