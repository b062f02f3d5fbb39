namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum ToastMessageType
    {
        Info,
        Success,
        Warning,
        Error
    }
}
