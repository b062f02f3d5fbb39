namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Supported integration test states, a given test state can be returned with IInstrumentServices::GetCurrentTestState().
   /// </summary>
   public enum DelayedTestActivationTimerState
   {
      /// <summary>
      /// None is active
      /// </summary>
      Stopped,

	   /// <summary>
	   /// Start defined, use as well when dealing with start and stop
	   /// </summary>
	   WaitingToStart,

      /// <summary>
      /// Timer started
      /// </summary>
      Started,

      /// <summary>
      /// Stop defined
      /// </summary>
      WaitingToStop
   }
}
