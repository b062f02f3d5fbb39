using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbExpertModeInjectionCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// <see cref="IDbExpertModeInjection.AnalyzerStatus"/>
      /// </summary>
      bool AnalyzerStatus
      {
         // This is write-only; read the value back through IDbExpertModeInjection.AnalyzerStatus.
         set;
      }

      /// <summary>
      /// Sets criteria status
      /// </summary>
      void SetCriteriaStatus(Criteria criteria, bool status);
   }
}
