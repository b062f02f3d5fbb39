/*
 * Displays an optical terminal port with a status icon and a details popup on tap. The name and
 * port strings are plain bindable properties that default to empty. Setting TestResult fires a
 * change callback that reads the result's GlobalVerdict and swaps the ImageStatus image source to
 * match. A tap opens an alert built from the gesture's parameter.
 */
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Microsoft.Maui.Controls.Xaml;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[ExcludeFromCodeCoverage]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OpticalTerminalPortView
{
    /// <summary>
    /// Only this property has a change callback, so the icon is refreshed only when a new test
    /// result is assigned.
    /// </summary>
    public static readonly BindableProperty TestResultProperty = BindableProperty.Create(nameof(TestResult), typeof(BaseTestResult), typeof(OpticalTerminalPortView),
        propertyChanged: TestResultPropertyChanged);

    public static readonly BindableProperty OpticalTerminalNameProperty = BindableProperty.Create(nameof(OpticalTerminalName), typeof(string), typeof(OpticalTerminalPortView),
        defaultValue: string.Empty);

    public static readonly BindableProperty OpticalTerminalPortProperty = BindableProperty.Create(nameof(OpticalTerminalPort), typeof(string), typeof(OpticalTerminalPortView),
        defaultValue: string.Empty);

    public string? OpticalTerminalName
    {
        get => (string?)GetValue(OpticalTerminalNameProperty);
        set => SetValue(OpticalTerminalNameProperty, value);
    }

    public string? OpticalTerminalPort
    {
        get => (string?)GetValue(OpticalTerminalPortProperty);
        set => SetValue(OpticalTerminalPortProperty, value);
    }

    public BaseTestResult? TestResult
    {
        get => (BaseTestResult?)GetValue(TestResultProperty);
        set => SetValue(TestResultProperty, value);
    }

    private static void TestResultPropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        OpticalTerminalPortView opticalTerminalPortView = (OpticalTerminalPortView)bindable;
        // A null result leaves the current icon as it is instead of clearing it.
        if (newValue != null)
        {
            opticalTerminalPortView.SetGlobalVerdict(((BaseTestResult)newValue).GlobalVerdict);
        }
    }

    private void SetGlobalVerdict(MeasurementStatus status)
    {
        // NoStatus and Unknown share one icon, and Undetermined uses the unknown icon. Any status
        // not listed here throws ArgumentOutOfRangeException.
        ImageStatus.Source = status switch
        {
            MeasurementStatus.NotDone => "ic_status_notdone",
            MeasurementStatus.NoStatus => "ic_status_nostatus",
            MeasurementStatus.Pass => "ic_status_pass",
            MeasurementStatus.Fail => "ic_status_fail",
            MeasurementStatus.Conflict => "ic_conflict",
            MeasurementStatus.Unknown => "ic_status_nostatus",
            MeasurementStatus.Undetermined => "ic_status_unknown",
            _ => throw new ArgumentOutOfRangeException(nameof(status), status, null),
        };
    }

    public OpticalTerminalPortView()
    {
        InitializeComponent();
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        object? parameter = ((TappedEventArgs)e).Parameter;
        // The text uses the tap's Parameter, not OpticalTerminalName, so the parameter set on the
        // gesture decides what is shown. A null parameter gives an empty value after the label.
        string message = $"{App.Resources.Localization.LABEL_OPTICAL_TERMINAL_NAME} : {parameter}\n";

        // With a null accept button the alert shows only the cancel button. If there is no current
        // application or main page, nothing is shown.
        Application.Current?.MainPage?.DisplayAlert(App.Resources.Localization.TITLE_TERMINAL_PORT_DETAILS,
                                                     message,
                                                     null,
                                                     App.Resources.Localization.LABEL_CANCEL);
    }
}
