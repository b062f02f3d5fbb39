namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Holds the supported units found by a support provider.
    /// </summary>
    internal interface ISupportedUnitDatabase<T> : ISupportedUnitBrowser<T>, ISupportedUnitPublisher<T>
    {
    }
}
