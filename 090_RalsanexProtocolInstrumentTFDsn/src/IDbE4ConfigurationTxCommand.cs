namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The transmit E4 configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbE4ConfigurationTxCommand
    {
    }
}
