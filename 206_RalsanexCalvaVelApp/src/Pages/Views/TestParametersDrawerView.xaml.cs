/*
 * A slide-up drawer view whose content panel moves vertically through TranslationY. A tap toggles
 * the drawer based on the _drawerOpen flag. A pan lets the user drag the panel downward from its
 * open offset, and on release it snaps open or closed. Opening shows the test-type rows, points
 * the arrow down and animates to _openY. Closing hides those rows, points the arrow up and
 * animates to 326.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Ralsanex.CalvaVel.App.Models.Enums;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[ExcludeFromCodeCoverage]
public partial class TestParametersDrawerView : ContentView
{
    public TestParametersDrawerView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Defaults to true and binds two-way by default, so changes made on the view flow back to the
    /// bound source.
    /// </summary>
    public static readonly BindableProperty DisplayLinkRouteProperty = BindableProperty.Create(
        nameof(DisplayLinkRoute),
        typeof(bool),
        typeof(TestParametersDrawerView),
        true,
        BindingMode.TwoWay);

    public bool DisplayLinkRoute
    {
        get
        {
            return (bool)GetValue(DisplayLinkRouteProperty);
        }
        set
        {
            SetValue(DisplayLinkRouteProperty, value);
        }
    }

    /// <summary>
    /// Defaults to Normal and, like DisplayLinkRoute, binds two-way by default.
    /// </summary>
    public static readonly BindableProperty CurrentStartTestButtonStateProperty = BindableProperty.Create(
        nameof(CurrentStartTestButtonState),
        typeof(StartTestButtonState),
        typeof(TestParametersDrawerView),
        StartTestButtonState.Normal,
        BindingMode.TwoWay);

    public StartTestButtonState CurrentStartTestButtonState
    {
        get
        {
            return (StartTestButtonState)GetValue(CurrentStartTestButtonStateProperty);
        }
        set
        {
            SetValue(CurrentStartTestButtonStateProperty, value);
        }
    }

    private readonly uint _duration = 100;
    /// <summary>
    /// Resting offset of the open drawer: 20 on Android, 60 on other platforms.
    /// </summary>
    private readonly double _openY = DeviceInfo.Platform == DevicePlatform.Android ? 20 : 60;

    /// <summary>
    /// Holds the latest running offset because the open-or-close choice on completion is made from
    /// it, not from the Completed event's own values.
    /// </summary>
    private double _lastPanY;

    /// <summary>
    /// Updated only after an animation finishes, so a tap during an animation sees the earlier
    /// state.
    /// </summary>
    private bool _drawerOpen;

    private async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
    {
        switch (e.StatusType)
        {
            case GestureStatus.Running:
                _lastPanY = e.TotalY;
                // Only downward drags move the panel; for example, TotalY 50 on Android gives
                // TranslationY 70.
                if (e.TotalY > 0)
                {
                    TestParametersDrawer.TranslationY = _openY + e.TotalY;
                }
                break;
            case GestureStatus.Completed:
                // A last offset below 110, including any upward drag, snaps open; 110 or more
                // closes.
                if (_lastPanY < 110)
                {
                    await OpenDrawer();
                }
                else
                {
                    await CloseDrawer();
                }
                break;
        }
    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs args)
    {
        if (_drawerOpen)
        {
            await CloseDrawer();
        }
        else
        {
            await OpenDrawer();
        }
    }

    public async Task OpenDrawer()
    {
        LabelTestType.IsVisible = true;
        LabelTestTypeValue.IsVisible = true;
        SeparatorTestType.IsVisible = true;

        DrawerArrow.Source = "ic_arrow_down";

        await Task.WhenAll(
            TestParametersDrawer.TranslateTo(0, _openY, _duration, Easing.SinIn));

        _drawerOpen = true;
    }

    public async Task CloseDrawer()
    {
        LabelTestType.IsVisible = false;
        LabelTestTypeValue.IsVisible = false;
        SeparatorTestType.IsVisible = false;

        DrawerArrow.Source = "ic_arrow_up";

        await Task.WhenAll(
            TestParametersDrawer.TranslateTo(0, 326, _duration, Easing.SinIn));

        _drawerOpen = false;
    }
}
