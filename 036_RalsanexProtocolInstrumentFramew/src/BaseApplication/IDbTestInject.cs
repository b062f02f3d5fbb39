using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestInject : IDbObject
   {
      /// <summary>
      /// Reset History Operation
      /// </summary>
      IDbData<IOperationState> ResetHistoryOperation
      {
         // Operations are exposed as operation-state data so that observers can follow their
         // progress.
         get;
      }

      /// <summary>
      /// Reset Statistics Operation
      /// </summary>
      IDbData<IOperationState> ResetStatisticsOperation
      {
         get;
      }

      /// <summary>
      /// Start test operation
      /// </summary>
      IDbData<IOperationState> StartTestOperation
      {
         get;
      }

      /// <summary>
      /// Stop test operation
      /// </summary>
      IDbData<IOperationState> StopTestOperation
      {
         // Start and stop are separate operations; RunningStatus reports the result.
         get;
      }

      /// <summary>
      /// Gets whether the test is running or not
      /// </summary>
      IDbData<bool> RunningStatus
      {
         // This is true while the test is running.
         get;
      }

      /// <summary>
      /// Datacom test tool selection
      /// </summary>
      IDbData<DatacomTestToolSelection> ToolSelection
      {
         // None means that no Datacom tool is selected.
         get;
      }
   }
}
