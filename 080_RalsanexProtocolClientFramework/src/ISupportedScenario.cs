namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A scenario found supported.
    /// </summary>
    internal interface ISupportedScenario : ISupportedClientUnit
    {
    }
}
