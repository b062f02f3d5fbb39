/*
 * Supplies and remembers wavelength choices for a remote test unit. GetWavelengthsList reads the
 * unit's available wavelengths from its registration hardware info through the API.
 * LoadWavelengthsHistory reapplies saved selections onto such a list and returns a label or
 * comma-joined names. SaveWavelengthsHistory stores the list for the next load. The methods share
 * two preference keys: the wavelength configuration, which may also hold the automatic or
 * no-last-test label, and the unit id it was saved for.
 */
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Newtonsoft.Json;
using System.Threading.Tasks;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using static Ralsanex.CalvaVel.App.Resources.Localization;

namespace Ralsanex.CalvaVel.App.Services.WavelenghtsService;

public class WavelengthsService : IWavelengthsService
{
    readonly IPreferences _preferences;
    readonly IFmsApiService _fmsApiService;
    readonly IAuthenticationService _authenticationService;
    readonly IRoutingService _routingService;

    public WavelengthsService(IPreferences preferences,
        IFmsApiService fmsApiService,
        IAuthenticationService authenticationService,
        IRoutingService routingService)
    {
        this._preferences = preferences;
        _fmsApiService = fmsApiService;
        _authenticationService = authenticationService;
        _routingService = routingService;
    }

    /// <summary>
    /// Returns an empty list when offline, when the access token is empty (after redirecting to
    /// login), or when the unit detail, its registration key or the registration is null.
    /// </summary>
    public async Task<List<Wavelength>> GetWavelengthsList(bool IsConnected, string RtuId)
    {
        List<Wavelength> WavelengthsList = new List<Wavelength>();
        if (IsConnected)
        {
            var FatToken = await _authenticationService.GetAccessToken();
            if (string.IsNullOrEmpty(FatToken))
            {
                await _routingService.RedirectToLogin();
                return WavelengthsList;
            }
            var RtuDetail = await _fmsApiService.GetRemoteTestUnitDetail(FatToken, RtuId);
            if (RtuDetail != null && RtuDetail.RegistrationKey != null)
            {
                var RtuRegistration = await _fmsApiService.GetRemoteTestUnitRegistrationDetail(FatToken, RtuDetail.RegistrationKey);

                if (RtuRegistration != null)
                {
                    Models.HardwareInfo HardwareInfo = JsonConvert.DeserializeObject<Models.HardwareInfo>(RtuRegistration.HardwareInfo);
                    // If several OtdrModule entries carry wavelengths, the list from the last one
                    // is kept.
                    foreach (var item in HardwareInfo.Modules)
                    {
                        if (item.__type == "OtdrModule")
                        {
                            if (item.wavelengths != null)
                            {
                                WavelengthsList = new List<Wavelength>(item.wavelengths);
                            }
                        }
                    }
                }
            }
        }

        return WavelengthsList;
    }

    /// <summary>
    /// Changes the passed items' IsSelected flags to match history saved for the same unit,
    /// matching entries by DisplayName.
    /// </summary>
    public string LoadWavelengthsHistory(string RtuId, List<Wavelength> WavelengthsList)
    {
        string wavelengthsTested = LABEL_AUTOMATIC;
        // With no wavelengths, it stores the no-last-test label so the next load sees it, then
        // returns that label.
        if (WavelengthsList.Count == 0)
        {
            _preferences.Set(PREFERENCES_WAVELENGTH_CONFIG, LABEL_NO_LAST_TEST);
            wavelengthsTested = LABEL_NO_LAST_TEST;
            return wavelengthsTested;
        }

        // History counts only when it was saved for this same unit; otherwise the else branch
        // resets the stored configuration to automatic.
        if (_preferences.Get(PREFERENCES_RTU_ID, string.Empty) == RtuId)
        {
            var wavelengthsConfigs = _preferences.Get(PREFERENCES_WAVELENGTH_CONFIG, string.Empty);

            if (string.IsNullOrEmpty(wavelengthsConfigs) || wavelengthsConfigs == LABEL_AUTOMATIC || wavelengthsConfigs == LABEL_NO_LAST_TEST)
            {
                return wavelengthsTested;
            }

            // Saved [A selected, B not] with list [A, B, C] sets A true and B false, leaves C
            // unchanged, and returns "A".
            var wavelengths = JsonConvert.DeserializeObject<Wavelength[]>(wavelengthsConfigs);

            var WavelengthsUsed = new List<string>();

            foreach (var wavelength in wavelengths)
            {
                foreach (var WavelengthElement in WavelengthsList)
                {
                    if (wavelength.DisplayName == WavelengthElement.DisplayName)
                    {
                        WavelengthElement.IsSelected = wavelength.IsSelected;
                        if (wavelength.IsSelected)
                        {
                            WavelengthsUsed.Add(wavelength.DisplayName);
                        }
                    }
                }
                // This is recomputed for each saved entry; with an empty saved array it never
                // runs, and the automatic label is returned without rewriting preferences.
                wavelengthsTested = string.Join(",", WavelengthsUsed.Where(x => !string.IsNullOrEmpty(x)).ToList());
            }
            // When saved entries exist but none is selected or matches, the join is empty, so
            // automatic is stored and returned.
            if (wavelengthsTested == string.Empty)
            {
                _preferences.Set(PREFERENCES_WAVELENGTH_CONFIG, LABEL_AUTOMATIC);
                wavelengthsTested = LABEL_AUTOMATIC;
            }
        }
        else
        {
            _preferences.Set(PREFERENCES_WAVELENGTH_CONFIG, LABEL_AUTOMATIC);
            wavelengthsTested = LABEL_AUTOMATIC;
        }

        return wavelengthsTested;
    }

    /// <summary>
    /// Stores the whole list with its selection flags under this unit id; an empty list leaves the
    /// previous history and unit id untouched.
    /// </summary>
    public void SaveWavelengthsHistory(string RtuId, List<Wavelength> WavelengthsList)
    {
        if (WavelengthsList.Count != 0)
        {
            var historyItemJson = JsonConvert.SerializeObject(WavelengthsList.ToArray());

            _preferences.Set(PREFERENCES_WAVELENGTH_CONFIG, historyItemJson);
            _preferences.Set(PREFERENCES_RTU_ID, RtuId);
        }
    }
}
