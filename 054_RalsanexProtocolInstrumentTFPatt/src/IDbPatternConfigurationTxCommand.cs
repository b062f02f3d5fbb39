namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// The transmit pattern configuration adds no command of its own to the coupled ones.
    /// </summary>
    public interface IDbPatternConfigurationTxCommand
    {
    }
}
