namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Listener to be notified regarding test execution signals.
   /// TestStarting is defined as a transient state. TestStopped as transient state
   /// </summary>
   public interface IExecutionListener
   {
      /// <summary>
      /// Registration confirmation.
      /// </summary>
      void RegistrationConfirmation(bool isTestRunning, bool isTestIdle, bool isTestStarting, bool isTestStopping);

      /// <summary>
      /// Signals that a listener has unregistered from the notifier.
      /// </summary>
      void UnregistrationConfirmation();

      /// <summary>
      /// Test start begin
      /// </summary>
      void BeginStartTest();

      /// <summary>
      /// Test start end
      /// </summary>
      void EndStartTest();

      /// <summary>
      /// Test stop begin
      /// </summary>
      void BeginStopTest();

      /// <summary>
      /// Test stop end
      /// </summary>
      void EndStopTest();
   }
}
