namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The shell unit, root of the hierarchy; its directors are browsed through it.
    /// </summary>
    public interface IShell : IClientUnit, IShellBrowser
    {
    }
}
