using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern transmitter view Model Publisher interface
   /// </summary>
   public interface IPatternTxModelPublisher
   {
      /// <summary>
      /// Pattern transmitter API
      /// </summary>
      ITAPatternTx PatternTx { set; }
   }
}
