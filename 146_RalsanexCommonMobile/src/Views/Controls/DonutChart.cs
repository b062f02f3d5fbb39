using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A ring chart of the passed, failed and unknown counts.
    /// </summary>
    public class DonutChart : View
    {
        public static readonly BindableProperty PassValueProperty =
            BindableProperty.Create(nameof(PassValue), typeof(double), typeof(DonutChart), 0d);

        public static readonly BindableProperty FailValueProperty =
            BindableProperty.Create(nameof(FailValue), typeof(double), typeof(DonutChart), 0d);

        public static readonly BindableProperty UnknownValueProperty =
            BindableProperty.Create(nameof(UnknownValue), typeof(double), typeof(DonutChart), 0d);

        public static readonly BindableProperty PassColorProperty =
            BindableProperty.Create(nameof(PassColor), typeof(Color), typeof(DonutChart), Color.Green);

        public static readonly BindableProperty FailColorProperty =
            BindableProperty.Create(nameof(FailColor), typeof(Color), typeof(DonutChart), Color.Red);

        public static readonly BindableProperty UnknownColorProperty =
            BindableProperty.Create(nameof(UnknownColor), typeof(Color), typeof(DonutChart), Color.Gray);

        public static readonly BindableProperty ThicknessProperty =
            BindableProperty.Create(nameof(Thickness), typeof(double), typeof(DonutChart), 10d);

        public double PassValue
        {
            get => (double)GetValue(PassValueProperty);
            set => SetValue(PassValueProperty, value);
        }

        public double FailValue
        {
            get => (double)GetValue(FailValueProperty);
            set => SetValue(FailValueProperty, value);
        }

        public double UnknownValue
        {
            get => (double)GetValue(UnknownValueProperty);
            set => SetValue(UnknownValueProperty, value);
        }

        public Color PassColor
        {
            get => (Color)GetValue(PassColorProperty);
            set => SetValue(PassColorProperty, value);
        }

        public Color FailColor
        {
            get => (Color)GetValue(FailColorProperty);
            set => SetValue(FailColorProperty, value);
        }

        public Color UnknownColor
        {
            get => (Color)GetValue(UnknownColorProperty);
            set => SetValue(UnknownColorProperty, value);
        }

        public double Thickness
        {
            get => (double)GetValue(ThicknessProperty);
            set => SetValue(ThicknessProperty, value);
        }
    }
}
