namespace Ralsanex.Protocol.Instrument.TFPatternTypes
{
   /// <summary>
   /// The controller interface to the Transmitter Database Pattern Configuration: the coupled setters alone.
   /// </summary>
   public interface IDbPatternConfigurationTxCtrl : IDbPatternConfigurationCoupledCtrl
   {
   }
}
