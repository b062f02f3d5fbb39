namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Builds serialized commands for a threshold injection; each feature adds its own.
    /// </summary>
    public interface IDbBaseThresholdInjectionCommand
    {
    }
}
