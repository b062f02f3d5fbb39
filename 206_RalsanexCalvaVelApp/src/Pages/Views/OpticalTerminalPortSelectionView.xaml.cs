/*
 * A MAUI view for one port row that exposes four two-way bindable properties (checked state, port
 * number, linked route and a test result). Setting a non-null test result runs a change callback
 * that maps the result's global verdict to a status icon name on the ImageStatus image.
 */
using System;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OpticalTerminalPortSelectionView
{
    public OpticalTerminalPortSelectionView()
    {
        // Builds the XAML-defined elements, including ImageStatus, which SetGlobalVerdict writes
        // to.
        InitializeComponent();
    }

    /// <summary>
    /// Defaults to false; two-way, so a toggle in the view flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty PortCheckedProperty =
        BindableProperty.Create(nameof(PortChecked), typeof(bool), typeof(OpticalTerminalPortSelectionView),
            default(bool), BindingMode.TwoWay);

    public bool PortChecked
    {
        get => (bool)GetValue(PortCheckedProperty);
        set => SetValue(PortCheckedProperty, value);
    }

    /// <summary>
    /// Defaults to an empty string rather than null.
    /// </summary>
    public static readonly BindableProperty PortNumberProperty =
        BindableProperty.Create(nameof(PortNumber), typeof(string), typeof(OpticalTerminalPortSelectionView),
            string.Empty, BindingMode.TwoWay);

    public string PortNumber
    {
        get => (string)GetValue(PortNumberProperty);
        set => SetValue(PortNumberProperty, value);
    }

    public static readonly BindableProperty LinkedRouteProperty =
        BindableProperty.Create(nameof(LinkedRoute), typeof(string), typeof(OpticalTerminalPortSelectionView),
            string.Empty, BindingMode.TwoWay);

    public string LinkedRoute
    {
        get => (string)GetValue(LinkedRouteProperty);
        set => SetValue(LinkedRouteProperty, value);
    }

    /// <summary>
    /// The change callback is the only place where the status icon gets updated.
    /// </summary>
    public static readonly BindableProperty TestResultProperty =
        BindableProperty.Create(nameof(TestResult), typeof(BaseTestResult), typeof(OpticalTerminalPortSelectionView),
            default(BaseTestResult), BindingMode.TwoWay, propertyChanged: TestResultPropertyChanged);

    public BaseTestResult TestResult
    {
        get => (BaseTestResult)GetValue(TestResultProperty);
        set => SetValue(TestResultProperty, value);
    }

    private static void TestResultPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // A null new value is ignored, so clearing the result keeps whatever icon was shown
        // before.
        if (bindable is OpticalTerminalPortSelectionView view && newValue != null)
        {
            view.SetGlobalVerdict(((BaseTestResult)newValue).GlobalVerdict);
        }
    }

    /// <summary>
    /// Unknown shares the no-status icon, while Undetermined uses the unknown icon; any value not
    /// listed throws ArgumentOutOfRangeException from inside the property change.
    /// </summary>
    private void SetGlobalVerdict(MeasurementStatus status)
    {
        ImageStatus.Source = status switch
        {
            MeasurementStatus.NotDone => "ic_status_notdone",
            MeasurementStatus.NoStatus => "ic_status_nostatus",
            MeasurementStatus.Pass => "ic_status_pass",
            MeasurementStatus.Fail => "ic_status_fail",
            MeasurementStatus.Conflict => "ic_conflict",
            MeasurementStatus.Unknown => "ic_status_nostatus",
            MeasurementStatus.Undetermined => "ic_status_unknown",
            _ => throw new ArgumentOutOfRangeException(nameof(status), status, null)
        };
    }
}
