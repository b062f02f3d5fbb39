/*
 * Shows a short snackbar whose colors follow the message type. The one-argument overload forwards
 * to the full one as Info with the default duration.
 */
namespace Ralsanex.CalvaVel.App.Services.NotificationService;

[ExcludeFromCodeCoverage]
public class NotificationService : INotificationService
{
    public void DisplayToast(string message) => DisplayToast(message, ToastMessageType.Info);

    public void DisplayToast(string message, ToastMessageType type, int seconds = 0)
    {
        // Non-positive values fall back to five seconds: 0 or -3 gives 5 s, while 10 gives 10 s.
        var duration = TimeSpan.FromSeconds(seconds > 0 ? seconds : 5);

        Color backgroundColor;
        Color textColor;

        switch (type)
        {
            case ToastMessageType.Error:
                backgroundColor = Color.FromArgb("#cc2b2b");
                textColor = Color.FromArgb("#FFFFFF");
                break;
            case ToastMessageType.Success:
                backgroundColor = Color.FromArgb("#dff0d8");
                textColor = Color.FromArgb("#3c763d");
                break;
            case ToastMessageType.Warning:
                backgroundColor = Color.FromArgb("#fcf8e3");
                textColor = Color.FromArgb("#8a6d3b");
                break;
            case ToastMessageType.Info:
                backgroundColor = Color.FromArgb("#d9edf7");
                textColor = Color.FromArgb("#31708f");
                break;
            // Any value outside the four handled types throws before anything is shown.
            default:
                throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }

        // Only the colors vary by type; the corner radius is fixed at 8.
        var snackbarOptions = new SnackbarOptions
        {
            BackgroundColor = backgroundColor,
            TextColor = textColor,
            CornerRadius = new CornerRadius(8),
        };

        // The action callback is null and the action label empty, so the snackbar carries only the
        // message.
        var snackbar = Snackbar.Make(message, null, "", duration, snackbarOptions);

        snackbar.Show();
    }
}
