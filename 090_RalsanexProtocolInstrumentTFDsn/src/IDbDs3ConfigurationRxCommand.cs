namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The receive Ds3 configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbDs3ConfigurationRxCommand
    {
    }
}
