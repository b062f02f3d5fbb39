using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App.ViewModels;

/// <summary>
/// Settings page
/// </summary>
public class SettingsViewModel : BaseViewModel
{
    /// <summary>
    /// Backing field for the consent flag; its setter also persists the value and switches both
    /// collectors.
    /// </summary>
    private bool collectAnalyticsData;
    private readonly IPreferences _preferences;

    // App Center Analytics/Crashes service
    private readonly AppConfiguration _config;
    private readonly IAnalyticsService _analyticsService;
    private readonly IDiagnosticsService _diagnosticsService;


    /// <summary>
    /// Collect Analytics data. This includes collecting Crashes.
    /// </summary>
    public bool CollectAnalyticsData
    {
        get => collectAnalyticsData;
        set
        {
            // Storage and the toggles run even when the value is unchanged, so assigning the same
            // value re-applies it.
            SetProperty(ref collectAnalyticsData, value);

            // Store Data Collection preference 
            _preferences.Set(Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, value);

            // Stop Analytics collection if false, start collection if true
            _analyticsService.ToggleAnalyticsCollection(value);

            // Stop Crashes collection if false, start collection if true
            _diagnosticsService.ToggleCrashesCollection(value);
        }
    }

    ///<summary>
    /// Reset Settings to Factory Default
    /// </summary>
    public ICommand ResetToFactoryDefaultSettingsCommand { get; internal set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService"></param>
    /// <param name="preferences"></param>
    /// <param name="config"></param>
    /// <param name="analyticsService"></param>
    /// <param name="diagnosticsService"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public SettingsViewModel(
        IConnectivityService connectivityService,
        IPreferences preferences,
        IConfiguration config,
        IAnalyticsService analyticsService,
        IDiagnosticsService diagnosticsService)
        : base(connectivityService)
    {
        _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
        // Throws if the "Settings" section is missing. Get can return null for an empty section,
        // which would make the reset command fail.
        _config = config.GetRequiredSection("Settings").Get<AppConfiguration>();
        _analyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
        _diagnosticsService = diagnosticsService ?? throw new ArgumentNullException(nameof(diagnosticsService));
        Title = Localization.FORM_SETTINGS;

        // Get Data Collection preference and set a default if it has never been set by the user 
        CollectAnalyticsData = _preferences.Get(Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, true);

        // Initalize Command
        ResetToFactoryDefaultSettingsCommand = new Command(ResetToFactoryDefaultSettings);
    }

    /// <summary>
    /// Executed by command ResetToFactoryDefaultSettingsCommand
    /// </summary>
    void ResetToFactoryDefaultSettings()
    {
        // Resetting goes through the property setter, so the configured default is both stored and
        // applied to the collectors.
        CollectAnalyticsData = _config.AnalyticsEnabled;
    }
}
