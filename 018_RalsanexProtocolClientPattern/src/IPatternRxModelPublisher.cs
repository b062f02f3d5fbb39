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

      // The lane publishers are activated and deactivated with the pattern presentation model publisher.
      void ActivateForModelIDs();
      void DeactivateForModelIDs();
      void ActivateForProcessors();
      void DeactivateForProcessors();
   }
}
