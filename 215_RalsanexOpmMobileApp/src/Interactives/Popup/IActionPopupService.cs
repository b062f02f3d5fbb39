/*
 * Declares popups that ask the user to confirm an action and then run an asynchronous callback,
 * with overloads that add a cancel callback and variants that show progress.
 */
using System;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.Interactives.Popup
{
    public interface IActionPopupService
    {
        Task DisplayActionPopup(string title, string message, bool destructive, Func<Task> action);
        Task DisplayActionPopup(string title, string message, bool isDestructive, Func<Task> successCallback, Func<Task> cancelCallback);

        Task DisplayActionPopupWithProgress(string title, string message, bool isDestructive, Func<Task> successCallback);
        Task DisplayActionPopupWithProgress(string title, string message, bool progressForeverLeft, Func<Task> successCallback, Func<Task> cancelCallback);
    }
}
