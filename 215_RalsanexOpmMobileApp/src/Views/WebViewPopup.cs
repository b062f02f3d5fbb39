using System.Windows.Input;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// Shows an HTML text with a button under it that runs ButtonClickedCommand.
    /// </summary>
    public class WebViewPopup : ContentView
    {
        public static readonly BindableProperty HtmlSourceProperty =
            BindableProperty.Create(nameof(HtmlSource), typeof(string), typeof(WebViewPopup), null);

        public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(WebViewPopup), null);

        public static readonly BindableProperty ButtonClickedCommandProperty =
            BindableProperty.Create(nameof(ButtonClickedCommand), typeof(ICommand), typeof(WebViewPopup), null);

        public string HtmlSource
        {
            get => (string)GetValue(HtmlSourceProperty);
            set => SetValue(HtmlSourceProperty, value);
        }

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public ICommand ButtonClickedCommand
        {
            get => (ICommand)GetValue(ButtonClickedCommandProperty);
            set => SetValue(ButtonClickedCommandProperty, value);
        }
    }
}
