namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Browses the directors of the shell.
    /// </summary>
    internal interface IDirectorDatabaseBrowser
    {
    }
}
