using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface to control class dedicated to timer control
   /// </summary>
   public interface IDbTestTimerInjectionCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// <see cref="IDbTestTimerInjection.StartTimeStatus"/>
      /// </summary>
      bool StartTimeStatus
      {
         // Every property here is write-only; read it back through IDbTestTimerInjection.
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.StopTimeStatus"/>
      /// </summary>
      bool StopTimeStatus
      {
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.DurationStatus"/>
      /// </summary>
      bool DurationStatus
      {
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.StartTimeInUTCSeconds"/>
      /// </summary>
      long StartTimeInUTCSeconds
      {
         // Give this as UTC seconds, not local time.
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.StopTimeInUTCSeconds"/>
      /// </summary>
      long StopTimeInUTCSeconds
      {
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.UserDefinedDurationInSeconds"/>
      /// </summary>
      uint UserDefinedDurationInSeconds
      {
         // The value should fall within the valid range declared on IDbTestTimerInjection.
         set;
      }

      /// <summary>
      /// <see cref="IDbTestTimerInjection.Duration"/>
      /// </summary>
      TestTimerInjectionPredefinedDuration Duration
      {
         // This enum choice is separate from UserDefinedDurationInSeconds.
         set;
      }

      /// <summary>
      /// De/activate the timer
      /// </summary>
      void OnOff();
   }
}
