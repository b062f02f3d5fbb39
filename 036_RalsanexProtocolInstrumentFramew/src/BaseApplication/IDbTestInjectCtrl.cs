using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface to control class dedicated to test execution
   /// </summary>
   public interface IDbTestInjectCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// <see cref="IDbTestInject.ToolSelection"/>
      /// </summary>
      DatacomTestToolSelection ToolSelection
      {
         // This is write-only; IDbTestInject.ToolSelection exposes the value.
         set;
      }

      /// <summary>
      /// Resets the history
      /// </summary>
      void ResetHistory();

      /// <summary>
      /// Resets the statistics
      /// </summary>
      void ResetStatistics();

      /// <summary>
      /// Starts the test
      /// </summary>
      void StartTest();

      /// <summary>
      /// Stops the test
      /// </summary>
      void StopTest();
   }
}
