namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Status of a chat text message (GridChatItemRow.Status).
    /// </summary>
    public enum TextMessageStatus
    {
        Unknown,
        Pending,
        Sent,
        Failed
    }
}
