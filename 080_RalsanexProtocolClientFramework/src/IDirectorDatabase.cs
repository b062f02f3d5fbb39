namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Holds the directors of the shell.
    /// </summary>
    internal interface IDirectorDatabase : IDirectorDatabasePublisher, IDirectorControllerDatabaseBrowser
    {
    }
}
