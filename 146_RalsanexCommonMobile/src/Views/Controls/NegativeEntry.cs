using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// An entry for numbers that may be negative, with a border colour that shows an error.
    /// </summary>
    public class NegativeEntry : Entry
    {
        public static readonly BindableProperty HasErrorProperty =
            BindableProperty.Create(nameof(HasError), typeof(bool), typeof(NegativeEntry), false);

        public static readonly BindableProperty ErrorBorderColorProperty =
            BindableProperty.Create(nameof(ErrorBorderColor), typeof(Color), typeof(NegativeEntry), Color.Red);

        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        public Color ErrorBorderColor
        {
            get => (Color)GetValue(ErrorBorderColorProperty);
            set => SetValue(ErrorBorderColorProperty, value);
        }
    }
}
