using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern Rx live traffic status adaptive content
   /// </summary>
   public interface IPatternRxLiveTrafficAdaptiveContent : IAdaptiveContent
   {
      /// <summary>
      /// Gets or sets whether live traffic is active on 1st Rx port.
      /// </summary>
      bool IsRxLiveTraffic { get; set; }
   }
}
