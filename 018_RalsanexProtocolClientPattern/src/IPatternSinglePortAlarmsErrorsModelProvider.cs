using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern View Model Publishers
   /// that are supposed to provide their data towards Single port pattern Alarms and Errors Report View and its dependent Views.
   /// </summary>
   public interface IPatternSinglePortAlarmsErrorsModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the model ID for statistical information
      /// </summary>
      IModelID PatternStatisticRxID { get; }
   }
}
