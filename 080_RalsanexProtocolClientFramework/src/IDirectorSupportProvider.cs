namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Determines whether a director is supported, with its supported scenario managers.
    /// </summary>
    internal interface IDirectorSupportProvider : IClientUnitSupportProvider, ISupportedDirector
    {
    }
}
