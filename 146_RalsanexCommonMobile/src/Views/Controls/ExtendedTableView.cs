using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A table view with a footer text and a choice of separators on Android.
    /// </summary>
    public class ExtendedTableView : TableView
    {
        public static readonly BindableProperty FooterProperty =
            BindableProperty.Create(nameof(Footer), typeof(string), typeof(ExtendedTableView), null);

        public static readonly BindableProperty IsSeperatorVisibleOnAndroidProperty =
            BindableProperty.Create(nameof(IsSeperatorVisibleOnAndroid), typeof(bool), typeof(ExtendedTableView), true);

        public string Footer
        {
            get => (string)GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }

        public bool IsSeperatorVisibleOnAndroid
        {
            get => (bool)GetValue(IsSeperatorVisibleOnAndroidProperty);
            set => SetValue(IsSeperatorVisibleOnAndroidProperty, value);
        }
    }
}
