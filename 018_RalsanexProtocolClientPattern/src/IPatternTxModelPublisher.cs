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

      // The lane publishers are activated and deactivated with the pattern presentation model publisher.
      void ActivateForModelIDs();
      void DeactivateForModelIDs();
      void ActivateForProcessors();
      void DeactivateForProcessors();
   }
}
