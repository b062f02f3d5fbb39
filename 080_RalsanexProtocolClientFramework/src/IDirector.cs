namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A director unit; its scenario managers are browsed through it.
    /// </summary>
    public interface IDirector : IClientUnit, IDirectorBrowser
    {
    }
}
