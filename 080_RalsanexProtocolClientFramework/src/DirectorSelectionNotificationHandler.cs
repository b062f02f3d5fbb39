namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Represents the method that handles a director selection notification.
    /// </summary>
    public delegate void DirectorSelectionNotificationHandler();
}
