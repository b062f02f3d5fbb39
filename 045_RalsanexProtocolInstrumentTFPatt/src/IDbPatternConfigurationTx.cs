namespace Ralsanex.Protocol.Instrument.TFPatternTypes
{
   /// <summary>
   /// The serializable interface to the Transmitter Database Pattern Configuration: the coupled settings alone.
   /// </summary>
   public interface IDbPatternConfigurationTx : IDbPatternConfigurationCoupled
   {
   }
}
