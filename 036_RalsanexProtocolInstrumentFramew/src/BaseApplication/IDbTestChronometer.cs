using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestChronometer : IDbObject
   {
      #region IDbTestChronometer properties

      /// <summary>
      /// Test start time.
      /// </summary>
      IDbData<long> StartTime
      {
         // This is a long, and the contract states no time unit or epoch.
         get;
      }

      /// <summary>
      /// Running timer of the test.
      /// </summary>
      IDbData<long> RunningTimer
      {
         // This is also a long; its unit is not given here.
         get;
      }

      #endregion
   }
}
