/*
 * Code-behind for the feeder calibration screen. It binds the injected view model and turns on the
 * iOS safe area. It also listens to the view model's FeederCalibrationStateChanged event to move
 * the calibration button between three visual states. When the page disappears, a result with a
 * known verdict that was not marked as calibrated is discarded. Two handlers show alerts with loss
 * and length diagnostics taken from the current calibration result.
 */
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.ViewModels;
using Localization = Ralsanex.CalvaVel.App.Resources.Localization;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class FeederCalibrationPage : ContentPage
{
    /// <summary>
    /// These names go to VisualStateManager.GoToState and must match the states declared for the
    /// button in XAML, or the switch has no effect.
    /// </summary>
    private const string VisualState_ReadyToCalibrate = "ReadyToCalibrate";
    private const string VisualState_Calibrating = "Calibrating";
    private const string VisualState_AlreadyCalibrated = "AlreadyCalibrated";
    private FeederCalibrationViewModel _viewModel;

    public FeederCalibrationPage(FeederCalibrationViewModel vm)
    {
        InitializeComponent();
        BindingContext = _viewModel = vm;
        On<iOS>().SetUseSafeArea(true);
        _viewModel.FeederCalibrationStateChanged += ChangeFeederCalibrationState;
    }

    protected override void OnDisappearing()
    {
        // Only a result that has a verdict but was not accepted as calibrated is replaced with a
        // new, empty FeederCalibrationResult.
        if (!_viewModel.FeederCalibrated && _viewModel.FeederCalibration.GlobalVerdict != MeasurementStatus.Unknown)
        {
            _viewModel.FeederCalibration = new FeederCalibrationResult();
        }
    }

    private void ChangeFeederCalibrationState(object sender, EventArgs e)
    {
        Button statusButton = (Button)FindByName("CalibrationButton");
        // A running calibration takes precedence over an already calibrated feeder, and if neither
        // is true the button returns to ReadyToCalibrate.
        if (_viewModel.CalibrationRunning)
        {
            VisualStateManager.GoToState(statusButton, VisualState_Calibrating);
            return;
        }

        if (_viewModel.FeederCalibrated)
        {
            VisualStateManager.GoToState(statusButton, VisualState_AlreadyCalibrated);
            return;
        }

        VisualStateManager.GoToState(statusButton, VisualState_ReadyToCalibrate);
    }

    private void ShowLossDiagnostic_Pressed(object sender, EventArgs e)
    {
        // The alert call is not awaited, so the handler returns at once.
        DisplayAlert(Localization.TITLE_LOSS_DIAGNOSTIC, string.Format(Localization.FORMAT_FEEDER_LOSS_DIAGNOSTIC_MESSAGE, _viewModel.FeederCalibration.MaximumLoss), Localization.LABEL_OK);
    }

    private void ShowLengthDiagnostic_Pressed(object sender, EventArgs e)
    {
        string minValue = "";
        // A null length leaves an empty string. A length above 1000 is divided by 1000 and
        // formatted in km, so 3000 is shown as 3, while exactly 1000 stays in metres.
        if (_viewModel.FeederCalibration.MinimumLength != null)
        {
            if (_viewModel.FeederCalibration.MinimumLength > 1000)
            {
                minValue = string.Format(Localization.FORMAT_KM, _viewModel.FeederCalibration.MinimumLength / 1000);
            }
            else
            {
                minValue = string.Format(Localization.FORMAT_M, _viewModel.FeederCalibration.MinimumLength);
            }
        }

        string maxValue = "";
        // Same conversion as the minimum length.
        if (_viewModel.FeederCalibration.MaximumLength != null)
        {
            if (_viewModel.FeederCalibration.MaximumLength > 1000)
            {
                maxValue = string.Format(Localization.FORMAT_KM, _viewModel.FeederCalibration.MaximumLength / 1000);
            }
            else
            {
                maxValue = string.Format(Localization.FORMAT_M, _viewModel.FeederCalibration.MaximumLength);
            }
        }

        DisplayAlert(Localization.TITLE_LENGTH_DIAGNOSTIC, string.Format(Localization.FORMAT_FEEDER_LENGTH_DIAGNOSTIC_MESSAGE, minValue, maxValue), Localization.LABEL_OK);
    }
}
