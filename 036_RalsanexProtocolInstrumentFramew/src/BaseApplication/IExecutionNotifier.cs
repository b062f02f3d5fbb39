namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   ///  Notifier class to inform a list of subscribe of all listener regarding the changes related to test execution control
   /// </summary>
   public interface IExecutionNotifier
   {
      /// <summary>Register a listener to the notifier.
      /// </summary>
      /// <param name="listener">Listener to register</param>
      void Register(IExecutionListener listener);

      /// <summary> Unregisters a listener from the notifier.
      /// </summary>
      /// <param name="listener">Listener to unregister</param>
      void Unregister(IExecutionListener listener);

      /// <summary> Indicates if the test is running at the time that the object is created
      /// </summary>
      /// <returns>TestState running state</returns>
      bool IsTestRunning();

      /// <summary> Indicates if the test is idle at the time that the object is created
      /// </summary>
      /// <returns>TestState running state</returns>
      bool IsTestIdle();

      /// <summary> Indicate if the test is starting at the time that the object is created.
      /// </summary>
      /// <returns>TestState running state</returns>
      bool IsTestStarting();

      /// <summary> Indicate if the test is stopping at the time that the object is created.
      /// </summary>
      /// <returns>TestState running state</returns>
      bool IsTestStopping();
   }
}
