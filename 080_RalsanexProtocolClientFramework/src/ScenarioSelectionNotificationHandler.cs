namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Represents the method that handles a scenario selection notification.
    /// </summary>
    public delegate void ScenarioSelectionNotificationHandler();
}
