using System;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Pages
{
    /// <summary>
    /// A navigation page that disposes the view model of each page popped off its stack and
    /// unbinds it.
    /// </summary>
    public class DisposableNavigationPage : NavigationPage
    {
        public DisposableNavigationPage(Page root) : base(root)
        {
            Popped += (sender, e) =>
            {
                (e.Page.BindingContext as IDisposable)?.Dispose();
                e.Page.BindingContext = null;
            };
        }
    }
}
