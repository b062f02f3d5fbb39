namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The receive E4 configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbE4ConfigurationRxCommand
    {
    }
}
