using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern Rx live traffic status adaptive content model provider
   /// </summary>
   public interface IPatternRxLiveTrafficAdaptiveContentModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets 1st Rx pattern configuration Id. 
      /// </summary>
      IModelID PatternConfigurationID { get; }
   }
}
