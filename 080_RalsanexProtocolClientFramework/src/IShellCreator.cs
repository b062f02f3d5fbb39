namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Creates the shell.
    /// </summary>
    internal interface IShellCreator : IClientUnitCreator<IShell>
    {
    }
}
