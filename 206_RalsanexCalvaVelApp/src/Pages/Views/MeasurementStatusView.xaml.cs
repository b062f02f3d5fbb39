/*
 * Shows a measurement's outcome as a label, a colored box and an icon. Setting the bindable State
 * property, in code or through a binding, calls the change callback, which hands the new value to
 * SetGlobalVerdict to restyle all three controls. Colors come from resource keys in the
 * application's resource dictionary, so those keys must exist before the state changes.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class MeasurementStatusView
{
    public MeasurementStatusView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Defaults to NotDone and binds two-way, so a value set on the view flows back to the source.
    /// The callback fires only when the value actually changes, so the default alone never runs
    /// SetGlobalVerdict.
    /// </summary>
    public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State),
                                                                typeof(MeasurementStatus),
                                                                typeof(MeasurementStatusView),
                                                                propertyChanged: MeasurementStatusPropertyChanged,
                                                                defaultValue: MeasurementStatus.NotDone,
                                                                defaultBindingMode: BindingMode.TwoWay);
    public MeasurementStatus State
    {
        get => (MeasurementStatus)GetValue(StateProperty);
        set => SetValue(StateProperty, value);
    }

    /// <summary>
    /// The cast to MeasurementStatusView holds because this callback is registered only on that
    /// type's property.
    /// </summary>
    private static void MeasurementStatusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var view = (MeasurementStatusView)bindable;
        view.SetGlobalVerdict((MeasurementStatus)newValue);
    }

    /// <summary>
    /// Sets the text, text color, box color and icon for one status. Each color is read from
    /// Application.Current.Resources by key, and a missing key makes the indexer throw.
    /// </summary>
    private void SetGlobalVerdict(MeasurementStatus status)
    {
        switch (status)
        {
            // NotDone and NoStatus share text and color and differ only in their icon.
            case MeasurementStatus.NotDone:
                labelTestStatus.Text = "---";
                labelTestStatus.TextColor = (Color)Application.Current.Resources["PrimaryTextColor"];
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["PrimaryTextColor"];
                imageStatus.Source = "ic_status_notdone";
                break;
            case MeasurementStatus.NoStatus:
                labelTestStatus.Text = "---";
                labelTestStatus.TextColor = (Color)Application.Current.Resources["PrimaryTextColor"];
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["PrimaryTextColor"];
                imageStatus.Source = "ic_status_nostatus";
                break;
            case MeasurementStatus.Pass:
                labelTestStatus.Text = Localization.STATUS_PASS;
                labelTestStatus.TextColor = (Color)Application.Current.Resources["StatusPass"];
                imageStatus.Source = "ic_status_pass";
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["StatusPass"];
                break;
            case MeasurementStatus.Fail:
                labelTestStatus.Text = Localization.STATUS_FAIL;
                labelTestStatus.TextColor = (Color)Application.Current.Resources["StatusFail"];
                imageStatus.Source = "ic_status_fail";
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["StatusFail"];
                break;
            // Unknown clears both the text and the image source, leaving only the colored box.
            case MeasurementStatus.Unknown:
                labelTestStatus.Text = string.Empty;
                labelTestStatus.TextColor = (Color)Application.Current.Resources["StatusUnknown"];
                imageStatus.Source = "";
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["StatusUnknown"];
                break;
            // InvalidCalibration reuses the fail color and fail icon but shows its own message.
            case MeasurementStatus.InvalidCalibration:
                labelTestStatus.Text = Localization.STATUS_INVALID_CALIBRATION;
                labelTestStatus.TextColor = (Color)Application.Current.Resources["StatusFail"];
                imageStatus.Source = "ic_status_fail";
                boxStatus.BackgroundColor = (Color)Application.Current.Resources["StatusFail"];
                break;
            // Reached by any value outside the listed members, for example an integer cast to
            // MeasurementStatus.
            default:
                throw new ArgumentOutOfRangeException(nameof(status), status, null);
        }
    }
}
