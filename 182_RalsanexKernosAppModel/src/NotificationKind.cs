namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Kind of a toast notification; it picks the notification's icon.
    /// </summary>
    public enum NotificationKind
    {
        None,
        Information,
        Warning,
        Error,
        TaskInProgress,
        TaskSucceeded,
        TaskFailed,
        QuickSearchStatus,
        DatabaseNotifier,
        AttributeNameStatus
    }
}
