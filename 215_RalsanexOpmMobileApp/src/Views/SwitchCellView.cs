using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// A row with a label and a switch.
    /// </summary>
    public class SwitchCellView : ContentView
    {
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(SwitchCellView), null);

        public static readonly BindableProperty IsToggledProperty =
            BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(SwitchCellView), false, BindingMode.TwoWay);

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public bool IsToggled
        {
            get => (bool)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }
    }
}
