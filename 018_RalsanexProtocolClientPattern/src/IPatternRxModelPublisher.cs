using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern receiver view Model Publisher interface
   /// </summary>
   public interface IPatternRxModelPublisher
   {
      /// <summary>
      /// Pattern receiver API to handle setting to automatic configuration
      /// </summary>
      ITAPatternRx PatternRx { set; }
   }
}
