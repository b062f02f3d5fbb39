using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestTimerInjection : IDbObject
   {
      /// <summary>
      /// Whether the start time is enabled
      /// </summary>
      IDbData<bool> StartTimeStatus
      {
         // The start, stop and duration enables are independent flags.
         get;
      }

      /// <summary>
      /// Whether the stop time is enabled
      /// </summary>
      IDbData<bool> StopTimeStatus
      {
         get;
      }

      /// <summary>
      /// Whether the duration is enabled
      /// </summary>
      IDbData<bool> DurationStatus
      {
         get;
      }

      /// <summary>
      /// Start time in UTC seconds
      /// </summary>
      IDbData<long> StartTimeInUTCSeconds
      {
         // This is in seconds and UTC, so convert local time before setting it.
         get;
      }

      /// <summary>
      /// Stop time in UTC seconds
      /// </summary>
      IDbData<long> StopTimeInUTCSeconds
      {
         get;
      }

      /// <summary>
      /// User defined duration in seconds
      /// </summary>
      IDbDataValidRange<uint> UserDefinedDurationInSeconds
      {
         // This is a ranged uint, so the allowed bounds travel with the value.
         get;
      }

      /// <summary>
      /// Predefined duration
      /// </summary>
      IDbDataValidRange<TestTimerInjectionPredefinedDuration> Duration
      {
         // This is a predefined choice, separate from the user-defined seconds; which one applies
         // is not stated here.
         get;
      }

      /// <summary>
      /// Current timer state
      /// </summary>
      IDbData<DelayedTestActivationTimerState> TimerState
      {
         // The state runs through Stopped, WaitingToStart, Started and WaitingToStop.
         get;
      }
   }
}
