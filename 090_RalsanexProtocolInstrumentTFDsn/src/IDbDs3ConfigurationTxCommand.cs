namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The transmit Ds3 configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbDs3ConfigurationTxCommand
    {
    }
}
