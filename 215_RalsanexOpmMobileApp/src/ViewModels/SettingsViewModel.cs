/*
 * Backs the settings screen. On load it fills the auto-shutoff delay and power unit choices and
 * reads the telemetry, automatic JSON and geolocation flags from local stores. It then pulls the
 * connected module's settings through the session. One PropertyChanged handler, attached in the
 * constructor before loading starts, turns each later property change into either a save of a
 * local app setting or a push of the whole ModuleSettings object to the module. Because the
 * handler is already attached, values set during loading pass through it too, and comparisons
 * against ModuleSettings keep those values from being pushed back.
 */
using DryIoc;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Extensions;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Kernos;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Messages;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.Settings;
using Ralsanex.Opm.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    /// <summary>
    /// Initialization lets callers await the load started in the constructor. IsLoaded turns true
    /// only after every step of that load has finished without throwing.
    /// </summary>
    public class SettingsViewModel : SessionViewModelBase,
                                     IAsyncInitialization
    {
        private readonly INavigator _navigator;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly ITelemetrySettings _telemetrySettings;

        public bool IsBeepEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool IsTelemetryEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool IsUpstreamSignalCw
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool IsGeolocationEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool IsLoaded
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool IsAutomaticJsonEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Snapshot pulled from the module, or null without a session or when the pull returns
        /// null. The update methods change it in place and then push the whole object.
        /// </summary>
        public ModuleSettings ModuleSettings
        {
            get => Get<ModuleSettings>();
            private set => Set(value);
        }

        /// <summary>
        /// Choices for the auto-shutoff picker, built from the delays the session reports. The list
        /// stays empty when there is no session.
        /// </summary>
        public List<DelayInfo> Delays
        {
            get => Get<List<DelayInfo>>();
            private set => Set(value);
        }

        /// <summary>
        /// Picker selection. It holds an entry of Delays, or null when the list is empty or no
        /// entry matches the module's value.
        /// </summary>
        public DelayInfo AutoShutoffDelay
        {
            get => Get<DelayInfo>();
            set => Set(value);
        }

        /// <summary>
        /// Fixed two-entry list: mW first, then dBm.
        /// </summary>
        public List<UnitInfo> PowerUnits
        {
            get => Get<List<UnitInfo>>();
            private set => Set(value);
        }

        public UnitInfo PowerUnit
        {
            get => Get<UnitInfo>();
            set => Set(value);
        }

        public Task Initialization { get; }

        public IAsyncCommand OffsetNullingCommand { get; }

        public SettingsViewModel(ISessionManager manager,
                                 IMessageHub hub,
                                 INavigator navigator,
                                 IAppSettingRepository appSettingRepository,
                                 ITelemetrySettings telemetrySettings) : base(manager, hub)
        {
            _navigator = navigator;
            _appSettingRepository = appSettingRepository;
            _telemetrySettings = telemetrySettings;

            this.OffsetNullingCommand = new AsyncCommand(this.OffsetNullingExecute);
            // The handler is attached before LoadAsync starts, so the assignments made during
            // loading are routed through it as well.
            PropertyChanged += OnPropertyChanged;

            // The load starts here and its task is kept rather than awaited. A failure inside it
            // shows only to whoever awaits Initialization.
            Initialization = LoadAsync();
        }

        public async Task LoadAsync()
        {
            // Delays come first because assigning ModuleSettings later reruns the delay lookup,
            // which needs the list filled. Each flag set in these steps raises the handler, which
            // writes the value just read back to its store.
            await InitializeDelays();
            await InitializePowerUnits();
            await InitializeAutomaticJson();
            await InitializeTelemetrySettings();
            await RefreshGeolocationEnabled();

            if (Session is not null)
            {
                // Assigning ModuleSettings raises the handler, which selects the matching
                // AutoShutoffDelay. That selection equals the module's value, so the guard on the
                // AutoShutoffDelay case stops any push.
                ModuleSettings = await Session.SettingsService.PullSettings();

                if (ModuleSettings is not null)
                {
                    // These values equal the module's own, so UpdateBeep and UpdateUpstreamCw find
                    // no difference and push nothing.
                    IsBeepEnabled = ModuleSettings.BeepIsEnabled;
                    IsUpstreamSignalCw = ModuleSettings.UpstreamSignalIsCw;
                }
            }

            IsLoaded = true;
        }

        private async Task InitializeTelemetrySettings()
        {
            IsTelemetryEnabled = await _telemetrySettings.IsTelemetryEnabledAsync();
        }

        private async Task InitializeAutomaticJson()
        {
            // GetById receives the default to use when nothing is stored, and its Value becomes
            // the flag.
            IsAutomaticJsonEnabled = (await _appSettingRepository.GetById<bool>(_appSettingRepository.IsAutomaticJsonEnabledId, _appSettingRepository.IsAutomaticJsonEnabledDefaultValue)).Value;
        }

        private async Task RefreshGeolocationEnabled()
        {
            IsGeolocationEnabled = (await _appSettingRepository.GetById<bool>(_appSettingRepository.GeolocationIsEnabledId, _appSettingRepository.GeolocationIsEnabledDefaultValue)).Value;
        }

        /// <summary>
        /// Every property set in this class comes through here, including the sets made during
        /// LoadAsync. A value that matches the module is not pushed back, but local app settings
        /// are saved again on load. The handler is async void, so an exception from a push or save
        /// is caught here, as no caller observes it.
        /// </summary>
        private async void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(IsTelemetryEnabled):
                        await UpdateTelemetry();
                        break;
                    case nameof(ModuleSettings):
                        UpdateAutoShutoffDelay();
                        break;
                    case nameof(IsBeepEnabled):
                        await UpdateBeep();
                        break;
                    case nameof(IsUpstreamSignalCw):
                        await UpdateUpstreamCw();
                        break;
                    case nameof(IsGeolocationEnabled):
                        await UpdateGeolocationEnabled();
                        break;
                    // This case applies only with a session and a real change against the module.
                    // A null selection, or the echo from UpdateAutoShutoffDelay, matches no case
                    // and does nothing.
                    case nameof(AutoShutoffDelay) when ModuleSettings is not null && AutoShutoffDelay is not null && Session is not null && AutoShutoffDelay.Value != ModuleSettings.AutoShutoffDelay:
                        ModuleSettings.AutoShutoffDelay = AutoShutoffDelay.Value;
                        await Session.SettingsService.PushSettings(ModuleSettings);
                        break;
                    case nameof(PowerUnit):
                        await UpdatePowerUnit();
                        break;
                    case nameof(IsAutomaticJsonEnabled):
                        await UpdateIsAutomaticJson();
                        break;
                }
            }
            catch (Exception)
            {
                // A failed push or save leaves the value as set on screen.
            }
        }

        private async Task UpdateTelemetry()
        {
            var isTelemetryEnabled = IsTelemetryEnabled;
            await this._telemetrySettings.SetTelemetryEnabledAsync(isTelemetryEnabled);
        }

        private async Task UpdateBeep()
        {
            // Update the module
            if (Session is not null && ModuleSettings is not null && IsBeepEnabled != ModuleSettings.BeepIsEnabled)
            {
                // ModuleSettings is changed in place before the push, so later comparisons see the
                // new value even if the push throws.
                ModuleSettings.BeepIsEnabled = IsBeepEnabled;
                await Session.SettingsService.PushSettings(ModuleSettings);
            }
        }

        private async Task UpdateUpstreamCw()
        {
            // Update the module
            if (Session is not null && ModuleSettings is not null && IsUpstreamSignalCw != ModuleSettings.UpstreamSignalIsCw)
            {
                ModuleSettings.UpstreamSignalIsCw = IsUpstreamSignalCw;
                await Session.SettingsService.PushSettings(ModuleSettings);
            }
        }

        private async Task UpdateGeolocationEnabled()
        {
            var geolocationIsEnabledSetting = new AppSetting<bool>
            {
                Id = _appSettingRepository.GeolocationIsEnabledId,
                Value = IsGeolocationEnabled
            };
            await _appSettingRepository.Save(geolocationIsEnabledSetting);
        }

        private async Task UpdatePowerUnit()
        {
            // Update to App setting
            var powerUnitSetting = new AppSetting<UnitInfo>
            {
                Id = _appSettingRepository.PowerUnitId,
                Value = PowerUnit,
            };
            await _appSettingRepository.Save(powerUnitSetting);
        }

        private void UpdateAutoShutoffDelay()
        {
            // With ModuleSettings present, this picks the entry whose Value equals the module's
            // delay (a module delay of 15 selects the FifteenMinutes entry), or null if none
            // matches. Without ModuleSettings it picks the first entry, or null for an empty list.
            AutoShutoffDelay = ModuleSettings is not null ? Delays.FirstOrDefault(firstDelay => firstDelay.Value == ModuleSettings.AutoShutoffDelay) : Delays.FirstOrDefault();
        }

        private async Task UpdateIsAutomaticJson()
        {
            var isAutoJsonSetting = new AppSetting<bool>
            {
                Id = _appSettingRepository.IsAutomaticJsonEnabledId,
                Value = IsAutomaticJsonEnabled,
            };
            await _appSettingRepository.Save(isAutoJsonSetting);
        }

        private async Task OffsetNullingExecute()
        {
            if (Session is not null)
            {
                var showAlertTask = _navigator.DisplayAlert(AppResources.OffsetNulling, AppResources.OffsetNullingInstructions, AppResources.OK);
                // Both tasks start before either is awaited, so the nulling runs while the alert
                // is on screen. The alert is awaited first, so a nulling failure surfaces only
                // after the alert task completes.
                var performOffsetNullingTask = Session.SettingsService.PerformOffsetNulling();
                await showAlertTask;
                await performOffsetNullingTask;
            }
        }

        private async Task InitializeDelays()
        {
            // A new list replaces the previous one on each load.
            Delays = new List<DelayInfo>();

            if (Session is not null)
            {
                var autoShutoffDelays = await Session.SettingsService.GetAutoShutoffDelays();

                foreach (var autoShutoffDelay in autoShutoffDelays)
                {
                    // Each byte from the module is paired with its label. A byte outside the
                    // mapped set throws and faults the whole load.
                    Delays.Add(new DelayInfo(autoShutoffDelay, ToStringFromAutoShutoffDelay(autoShutoffDelay)));
                }
            }

            // ModuleSettings has not been pulled yet on the first load, so this picks the first
            // delay, or null when there is no session.
            UpdateAutoShutoffDelay();
        }

        private async Task InitializePowerUnits()
        {
            PowerUnits = new List<UnitInfo>
            {
                new UnitInfo(Unit.mW, Kernos.Convert.ToString(Unit.mW)),
                new UnitInfo(Unit.dBm, Kernos.Convert.ToString(Unit.dBm)),
            };

            // Every load selects mW and writes it to the power unit setting. The assignment
            // already saves through the handler, so the following call saves the same value a
            // second time.
            PowerUnit = PowerUnits[0];
            await UpdatePowerUnit();
        }

        private static string ToStringFromAutoShutoffDelay(byte autoShutoffDelay)
        {
            // Maps the delay bytes 0, 2, 5, 15 and 30 to resource labels; for example, 0 gives
            // Never and 15 gives FifteenMinutes. Any other byte throws NotSupportedException.
            switch (autoShutoffDelay)
            {
                case 0:
                    return AppResources.Never;
                case 2:
                    return AppResources.TwoMinutes;
                case 5:
                    return AppResources.FiveMinutes;
                case 15:
                    return AppResources.FifteenMinutes;
                case 30:
                    return AppResources.ThirtyMinutes;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
