namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The transmit E3 configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbE3ConfigurationTxCommand
    {
    }
}
