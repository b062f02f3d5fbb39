using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbExpertModeStatistic : IDbBaseStatistic
   {
      /// <summary>
      /// Global verdict status, true is reported if all segment are ok
      /// </summary>
      IDbData<byte> GlobalVerdict
      {
         // The verdict is a byte, not a bool, so it can hold more than two states even though the
         // doc speaks of true.
         get;
      }

      /// <summary>
      /// Gets the map of criterion verdict
      /// </summary>
      IDictionary<Criteria, IDbData<byte>> BaseCriteriaVerdictMap
      {
         // Per-criterion verdicts are also bytes, keyed by Criteria.
         get;
      }
   }
}
