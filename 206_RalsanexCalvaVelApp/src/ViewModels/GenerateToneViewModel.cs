/*
 * Backs a modal page that asks the server to generate a test tone on a route port. It offers
 * frequency, duration and wavelength choices, saves each choice in preferences, and counts down
 * while the tone runs. The frequency and duration lists come from configuration and are formatted
 * once in the constructor, and the stored choices are matched back to indexes before any binding
 * reads them. Wavelengths are loaded when GetWavelengthsCommand runs. GenerateToneAsync starts
 * ShowProgression without awaiting it, sends the request, then awaits the countdown; the two share
 * _progressionCts, and the shared IsBusy flag keeps a wavelength load and a tone request from
 * running together.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.WavelenghtsService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using MvvmHelpers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace Ralsanex.CalvaVel.App.ViewModels;

/// <summary>
/// Navigation query parameters fill RouteName, RouteId, PortId and RtuId; RouteId and PortId go
/// into the tone request and RtuId into the wavelength lookup.
/// </summary>
[QueryProperty(nameof(RouteName), "routename")]
[QueryProperty(nameof(RouteId), "routeid")]
[QueryProperty(nameof(PortId), "portid")]
[QueryProperty(nameof(RtuId), "rtuId")]
public class GenerateToneViewModel : TestViewModel
{
    private readonly IPreferences _preferences;
    private readonly IWavelengthsService _wavelengthsService;

    public ObservableCollection<string> FrequencyOptions { get; set; }
    public ObservableCollection<string> DurationOptions { get; set; }
    public ObservableCollection<Models.HardwareInfo.Wavelength> WavelengthOptions { get => wavelengthOptions; set => SetProperty(ref wavelengthOptions, value); }
    public Command GetWavelengthsCommand { get; set; }
    public Command GenerateToneCommand { get; }
    public Command CancelGenerateToneCommand { get; }


    /// <summary>
    /// The index setter and GetWavelength read this field directly, and WavelengthOptions reads and
    /// writes the same field, so the two always refer to the same list.
    /// </summary>
    private ObservableCollection<Models.HardwareInfo.Wavelength> wavelengthOptions = new ();
    private int _selectedFrequencyIndex;
    /// <summary>
    /// Starts at the second configured duration, which is also the fallback key when no duration
    /// preference is stored, so configuration needs at least two duration options.
    /// </summary>
    private int _selectedDurationIndex = 1;
    private int _selectedWavelengthIndex;
    private bool loadingToneWavelength;
    private bool displayToneWavelength;

    public GenerateToneViewModel(
        IConfiguration configuration,
        IAuthenticationService authenticationService,
        IFmsApiService fmsApiService,      
        IGeolocation geolocationService,
        IConnectivityService connectivityService,
        IDiagnosticsService diagnosticsService,
        INotificationService notificationService,
        IRoutingService routingService,
        IWavelengthsService wavelengthsService,
        IPreferences preferences,
        IMessenger messenger)
        : base(
              authenticationService,
              fmsApiService,
              geolocationService,
              connectivityService,
              diagnosticsService,
              notificationService,
              configuration,
              routingService,
              messenger)
    {
        _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));

        _wavelengthsService= wavelengthsService;
        // The labels keep the order of the configured values, so a picker index selects the same
        // position in GenerateToneFrequencyOptions for GetFrequency and for the preference setter.
        FrequencyOptions = new ObservableCollection<string>(_configuration.GenerateToneFrequencyOptions
            .Select(GetFormattedFrequency)
            .ToList()
        );
        DurationOptions = new ObservableCollection<string>(_configuration.GenerateToneDurationOptions
                .Select(GetFormattedDuration)
                .ToList()
        );
        WavelengthOptions = new ObservableCollection<Models.HardwareInfo.Wavelength>();
        // Clears any earlier error before loading, and can run only while connected;
        // ConnectivityChangeRefreshCanExecutes re-checks this when the connection changes.
        GetWavelengthsCommand = new Command(async () =>
        {
            RemoveErrorMessageAndHideErrorPanel();
            await LoadRtuModuleWavelenghts();
        },
        () =>
        {
            return this.IsConnected;
        });
        // Disabled while a tone runs, because the GeneratingTone setter calls ChangeCanExecute.
        GenerateToneCommand = new Command(async () => await GenerateToneAsync(), () => IsConnected && !GeneratingTone);
        CancelGenerateToneCommand = new Command(async () => await Check_GenerateTone_Close());
        // Runs after the option lists exist and writes the backing fields directly, so restoring
        // the choices does not write them back to preferences.
        SetToneFrequencyAndDurationFromPreferences();
    }

    public int SelectedFrequencyIndex
    {
        get => _selectedFrequencyIndex;
        set
        {
            SetProperty(ref _selectedFrequencyIndex, value);
            // Stores the configured value rather than the index, and
            // SetToneFrequencyAndDurationFromPreferences maps it back to an index. An out-of-range
            // index throws here, after the property has already changed.
            _preferences.Set(Localization.GENERATE_TONE_FREQUENCY, _configuration.GenerateToneFrequencyOptions[value]);
        }
    }
    public int SelectedDurationIndex
    {
        get => _selectedDurationIndex;
        set
        {
            SetProperty(ref _selectedDurationIndex, value);
            _preferences.Set(Localization.GENERATE_TONE_DURATION, _configuration.GenerateToneDurationOptions[value]);
        }
    }

    public int SelectedWavelengthIndex
    {
        get => _selectedWavelengthIndex;
        set
        {
            SetProperty(ref _selectedWavelengthIndex, value);
            // -1 is set while the list is cleared and reloaded, and skipping it keeps the stored
            // wavelength name from being overwritten during a load.
            if (value != -1) _preferences.Set(Localization.GENERATE_TONE_WAVELENGTH, wavelengthOptions[value].DisplayName);

        }
    }

    public bool LoadingToneWavelength { get => loadingToneWavelength; set => SetProperty(ref loadingToneWavelength, value); }
    public bool DisplayToneWavelength { get => displayToneWavelength; set => SetProperty(ref displayToneWavelength, value); }

    private string GetFormattedFrequency(int frequency)
    {
        // Example: 0 gives FORMAT_CW, 2000 gives FORMAT_KHZ with 2, 1500 gives 1 because integer
        // division drops the remainder, and 270 stays in FORMAT_HZ.
        if (frequency == 0)
            return Localization.FORMAT_CW;
        else if (frequency >= 1000)
            return string.Format(Localization.FORMAT_KHZ, frequency / 1000);

        return string.Format(Localization.FORMAT_HZ, frequency);
    }

    private string GetFormattedDuration(int duration)
    {
        // Example: 120 gives FORMAT_MINUTES with 2, 90 gives 1 because of integer division, and 30
        // stays in FORMAT_SECONDS.
        if (duration >= 60)
            return string.Format(Localization.FORMAT_MINUTES, duration / 60);

        return string.Format(Localization.FORMAT_SECONDS, duration);
    }

    private int GetDuration()
    {
        // The configured number of seconds at the current index, used both for the request and for
        // the length of the countdown.
        return _configuration.GenerateToneDurationOptions[this.SelectedDurationIndex];
    }
    private int GetFrequency()
    {
        return _configuration.GenerateToneFrequencyOptions[this.SelectedFrequencyIndex];
    }

    private double GetWavelength()
    {
        // Throws when the index is -1 or the list is empty; the general catch in GenerateToneAsync
        // turns that into an error toast.
        return wavelengthOptions[SelectedWavelengthIndex].Value;
    }

    private bool generatingTone;
    /// <summary>
    /// Created once per generation: ShowProgression reads its token, and the finally block of
    /// GenerateToneAsync cancels it.
    /// </summary>
    private CancellationTokenSource? _progressionCts;
    public bool GeneratingTone
    {
        get => generatingTone;
        set
        {
            SetProperty(ref generatingTone, value);
            // Re-checks the generate command's enabled state so the command cannot start twice
            // while the countdown runs.
            GenerateToneCommand?.ChangeCanExecute();
        }
    }

    private string? generateToneProgressLabel;
    public string? GenerateToneProgressLabel
    {
        get => generateToneProgressLabel;
        set => SetProperty(ref generateToneProgressLabel, value);
    }

    public async Task GenerateToneAsync()
    {
        // Also returns while a wavelength load is running, because both operations share IsBusy.
        if (IsBusy)
            return;

        IsBusy = true;
        this.CurrentStartTestButtonState = StartTestButtonState.Started;

        try
        {
            _progressionCts = new CancellationTokenSource();
            // Started but not awaited, so the countdown runs while the request is in flight. It
            // sets GeneratingTone before its first await, so the command is disabled at once.
            var progression = ShowProgression();
            var location = await GetLocationAsync();
            var duration = GetDuration();
            var wavelength = GetWavelength();
            var authToken = await _authenticationService.GetAccessToken();

            // With no token the user is sent to login, and the finally block still resets the
            // state and stops the countdown.
            if (string.IsNullOrEmpty(authToken))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            var identifiers = await GetIdentifiers();

            await _fmsApiService.GenerateToneAsync(authToken, RouteId, PortId, GetFrequency(), duration, identifiers, location, wavelength);
            // Once the server call returns, waits for the countdown to finish, so the button stays
            // in the started state for the whole duration.
            await progression;
        }
        catch (ConcurrencyException)
        {
            _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
            return;
        }
        catch (ResponseApiErrorException e)
        {
            _diagnosticsService.TrackError(e, new Dictionary<string, string>() { { nameof(GenerateToneAsync), "Exception" } });
            // The error key and text from the API response appear in the measurement error panel
            // instead of a toast; both are null if the response carried no measurement error.
            this.MeasurementErrorMessageKey = e.MeasurementError?.ErrorMessageKey;
            this.MeasurementErrorMessage = e.MeasurementError?.ErrorMessage;
            this.DisplayMeasurementError = true;
            return;
        }
        catch (TaskCanceledException)
        {
            // TaskCanceledException derives from OperationCanceledException, so it is caught first
            // to show its toast; other cancellations end silently.
            _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error, 10);
            return;
        }
        catch (OperationCanceledException)
        {
            return;
        }
        catch (Exception e)
        {
            _diagnosticsService.TrackError(e, new Dictionary<string, string>() { { nameof(GenerateToneAsync), "Exception" } });
            _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
            return;
        }
        finally
        {
            // On failure the countdown task is told to stop at its next tick.
            _progressionCts?.Cancel();
            // Runs on every exit, including the early login redirect. It restores the button and,
            // through the GeneratingTone setter, enables GenerateToneCommand again.
            this.CurrentStartTestButtonState = StartTestButtonState.Normal;
            this.GeneratingTone = false;
            IsBusy = false;
        }
    }

    private async Task ShowProgression()
    {
        // Remaining time comes from the wall clock rather than from counting ticks, so a late tick
        // does not stretch the countdown.
        var start = DateTime.Now;
        var token = _progressionCts?.Token ?? CancellationToken.None;

        var duration = GetDuration();
        int remaining = duration;
        GeneratingTone = true;
        // Sends listeners the total length in milliseconds; for example, 30 seconds sends 30000.
        Messenger.Send(new GenetareToneProgressMessage((uint)TimeSpan.FromSeconds(duration).TotalMilliseconds));

        // Example with duration 3: the label shows 3, 2, 1 and 0 about a second apart, then
        // remaining becomes -1 and the loop ends. Task.Delay does not receive the token, so a
        // cancellation is noticed only after the current second.
        while (remaining >= 0 && !token.IsCancellationRequested)
        {
            remaining = duration - (int)(DateTime.Now - start).TotalSeconds;
            if (remaining >= 0 && !token.IsCancellationRequested)
            {
                GenerateToneProgressLabel = string.Format(Localization.LABEL_PROGRESSION_GENERATE_TONE, remaining);
                ProgressionChanged?.Invoke(this, remaining);
                await Task.Delay(1000);
            }
        }

    }

    /// <summary>
    /// Raised on each tick with the seconds remaining, together with the label update.
    /// </summary>
    public event EventHandler<int> ProgressionChanged;

    private void SetToneFrequencyAndDurationFromPreferences()
    {
        // Falls back to the current default when nothing is stored. A stored value that is no
        // longer in the configured list leaves the default index in place.
        var durationPreference = _preferences.Get(Localization.GENERATE_TONE_DURATION, _configuration.GenerateToneDurationOptions[_selectedDurationIndex]);
        var durationPreferenceIndex = _configuration.GenerateToneDurationOptions.IndexOf(durationPreference);
        if (durationPreferenceIndex != -1) _selectedDurationIndex = durationPreferenceIndex;

        var frequencyPreference = _preferences.Get(Localization.GENERATE_TONE_FREQUENCY, _configuration.GenerateToneFrequencyOptions[_selectedFrequencyIndex]);
        var frequencyPreferenceIndex = _configuration.GenerateToneFrequencyOptions.IndexOf(frequencyPreference);
        if (frequencyPreferenceIndex != -1) _selectedFrequencyIndex = frequencyPreferenceIndex;    

    }

    private async Task LoadRtuModuleWavelenghts()
    {
        if (IsBusy)
            return;

        IsBusy = true;
        LoadingToneWavelength = true;
        DisplayToneWavelength = false;
        try
        {
            // Clearing the list and setting the index to -1 first keeps an old index from pointing
            // past the end of the new list.
            WavelengthOptions.Clear();
            SelectedWavelengthIndex = -1;
            var wavelengths = await _wavelengthsService.GetWavelengthsList(IsConnected, RtuId);
            foreach (var wavelength in wavelengths)
               WavelengthOptions.Add(wavelength);

            // An empty result still leaves one placeholder entry, so there is always something to
            // select.
            if (wavelengths.Count == 0)
                WavelengthOptions.Add(GetNotAvailableWavelengthModel());

            // The last entry is the fallback: when no name is stored, or the stored name is not in
            // the new list, the last wavelength is selected.
            var preferenceToneWavelength = _preferences.Get(Localization.GENERATE_TONE_WAVELENGTH, WavelengthOptions.Last().DisplayName);
            var preferenceToneWavelengthIndex = WavelengthOptions.IndexOf(WavelengthOptions.FirstOrDefault(wl => wl.DisplayName == preferenceToneWavelength));
            if (preferenceToneWavelengthIndex == -1)
                SelectedWavelengthIndex = WavelengthOptions.IndexOf(WavelengthOptions.Last());
            else
                SelectedWavelengthIndex = preferenceToneWavelengthIndex;
        }
        catch (Exception ex)
        {
            // On failure a placeholder is appended and index 0 is selected, and the index setter
            // stores whatever name is at position 0.
            WavelengthOptions.Add(GetNotAvailableWavelengthModel());
            SelectedWavelengthIndex = 0;
            _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "GenerateToneWavelengthAsync", "Exception" } });
        }
        finally
        {
            // Shows the wavelength picker again when loading ends, whether the load succeeded or
            // failed.
            IsBusy = false;
            LoadingToneWavelength = false;
            DisplayToneWavelength = true;
        }
    }
    
    private Models.HardwareInfo.Wavelength GetNotAvailableWavelengthModel()
    {
        // The placeholder has Value 0, so a tone requested with it sends wavelength 0.
        return new Models.HardwareInfo.Wavelength()
        {
            DisplayName = Localization.LABEL_NO_LAST_TEST,
            IsSelected = false,
            Value = 0,
            nominal = Localization.LABEL_NO_LAST_TEST
        };
    }

    public async Task Check_GenerateTone_Close()
    {
        // Closing is ignored while a tone is generating, so the modal stays open until the
        // countdown ends.
        if (GeneratingTone)
            return;

        await _routingService.GoBackFromModal();
    }
    


    [ExcludeFromCodeCoverage]
    protected override void ConnectivityChangeRefreshCanExecutes()
    {
        this.GenerateToneCommand.ChangeCanExecute();
        this.GetWavelengthsCommand.ChangeCanExecute();
    }
}
