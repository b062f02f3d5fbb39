using System.Windows.Input;
using Ralsanex.CalvaVel.App.Models.Enums;

namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// The round button that starts a test: "Start", "Stop" while a test runs, greyed when disabled, a loader while the
/// result loads; a tap runs ButtonTappedCommand.
/// </summary>
public class StartButton : ContentView
{
    public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(double), typeof(StartButton), 32d);
    public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(StartTestButtonState), typeof(StartButton), StartTestButtonState.Normal, propertyChanged: (b, _, _) => ((StartButton)b).Update());
    public static readonly BindableProperty ResultLoadingProperty = BindableProperty.Create(nameof(ResultLoading), typeof(bool), typeof(StartButton), propertyChanged: (b, _, _) => ((StartButton)b).Update());
    public static readonly BindableProperty ButtonTappedCommandProperty = BindableProperty.Create(nameof(ButtonTappedCommand), typeof(ICommand), typeof(StartButton));

    private readonly Button _button = new();
    private readonly ActivityIndicator _loader = new() { IsRunning = true };

    public double Radius { get => (double)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
    public StartTestButtonState State { get => (StartTestButtonState)GetValue(StateProperty); set => SetValue(StateProperty, value); }
    public bool ResultLoading { get => (bool)GetValue(ResultLoadingProperty); set => SetValue(ResultLoadingProperty, value); }
    public ICommand ButtonTappedCommand { get => (ICommand)GetValue(ButtonTappedCommandProperty); set => SetValue(ButtonTappedCommandProperty, value); }

    public StartButton()
    {
        _button.SetBinding(WidthRequestProperty, new Binding(nameof(Radius), source: this, converter: new DiameterConverter()));
        _button.SetBinding(HeightRequestProperty, new Binding(nameof(Radius), source: this, converter: new DiameterConverter()));
        _button.SetBinding(Button.CornerRadiusProperty, new Binding(nameof(Radius), source: this));
        _button.Clicked += (_, _) =>
        {
            if (State != StartTestButtonState.Disabled && ButtonTappedCommand?.CanExecute(null) == true)
            {
                ButtonTappedCommand.Execute(null);
            }
        };
        Content = new Grid { Children = { _button, _loader } };
        Update();
    }

    private void Update()
    {
        _button.Text = State == StartTestButtonState.Started ? "Stop" : "Start";
        _button.IsEnabled = State != StartTestButtonState.Disabled;
        _button.SetDynamicResource(Button.BackgroundColorProperty, State == StartTestButtonState.Disabled ? "TestDisabled" : State == StartTestButtonState.Started ? "TestRunning" : "DorlerexBlue");
        _loader.IsVisible = ResultLoading;
    }

    private sealed class DiameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => (double)value * 2;
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => (double)value / 2;
    }
}
