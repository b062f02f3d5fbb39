/*
 * Declares toast display, plain or typed with a duration in seconds that defaults to zero.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
namespace Ralsanex.CalvaVel.App.Services.NotificationService;
public interface INotificationService
{
    void DisplayToast(string message);
    void DisplayToast(string message, ToastMessageType type, int seconds = 0);
}
