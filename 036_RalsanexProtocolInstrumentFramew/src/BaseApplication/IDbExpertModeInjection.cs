using System.Security.Permissions;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbExpertModeInjection : IDbObject
   {
      /// <summary>
      /// Analyzer status, the analyzer are in business if this one is true, otherwise the verdict should be ignored
      /// </summary>
      IDbData<bool> AnalyzerStatus
      {
         // When this is false, the criterion verdicts should be ignored.
         get;
      }

      /// <summary>
      /// Map of expert mode criterion and status of those.
      /// </summary>
      IDictionary<Criteria, IDbData<bool>> BaseCriteriaStatusMap
      {
         // Keys are Criteria values; the contract does not say whether every criterion is present.
         get;
      }
   }
}
