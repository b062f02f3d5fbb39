namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Determines whether the shell is supported.
    /// </summary>
    internal interface IShellSupportProvider : IClientUnitSupportProvider
    {
    }
}
