/*
 * Stores a single feeder calibration result as JSON under one preferences key. It reads the result
 * back only when it matches the requested route and the wavelength currently selected in the
 * stored wavelength configuration, then marks it Valid or Expired against the current UTC time.
 * Every failure is swallowed: saving or removing silently does nothing, and loading falls back to
 * a new default FeederCalibrationResult.
 */
using Ralsanex.CalvaVel.App.Models;
using Newtonsoft.Json;
using Ralsanex.CalvaVel.App.Models.Enums;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;

namespace Ralsanex.CalvaVel.App.Services.FeederCalibrationService
{
    public class FeederCalibrationService : IFeederCalibrationService
    {
        private readonly Microsoft.Maui.Storage.IPreferences _preferences;

        public FeederCalibrationService(Microsoft.Maui.Storage.IPreferences preferences)
        {
            _preferences = preferences;
        }

        public void RemoveFeederCalibrationResult()
        {
            try
            {
                _preferences.Remove(Resources.Localization.PREFERENCES_KEY_CALIBRATION, null);
            }
            catch
            {

            }
        }

        public void SaveFeederCalibrationResult(FeederCalibrationResult calibration)
        {
            try
            {
                var calibrationJson = JsonConvert.SerializeObject(calibration);
                // Overwrites any earlier result, so only the latest calibration is kept regardless
                // of route.
                _preferences.Set(Resources.Localization.PREFERENCES_KEY_CALIBRATION, calibrationJson, null);
            }
            catch
            {

            }
        }

        public FeederCalibrationResult LoadFeederCalibrationResult(string routeId)
        {
            try
            {
                var calibrationJson = _preferences.Get(Resources.Localization.PREFERENCES_KEY_CALIBRATION, string.Empty, null);
                var wavelengthConfigJson = _preferences.Get(Resources.Localization.PREFERENCES_WAVELENGTH_CONFIG, string.Empty, null);
                // A missing calibration, a missing wavelength configuration, or a configuration
                // equal to the automatic or no-last-test label means no specific wavelength is
                // chosen, so a default result is returned.
                if (string.IsNullOrEmpty(calibrationJson) || string.IsNullOrEmpty(wavelengthConfigJson) || wavelengthConfigJson == Resources.Localization.LABEL_AUTOMATIC || wavelengthConfigJson == Resources.Localization.LABEL_NO_LAST_TEST)
                {
                    return new FeederCalibrationResult();
                }
                // Takes the nominal value of the first wavelength marked IsSelected.
                var wavelenghtInView = JsonConvert.DeserializeObject<Wavelength[]>(wavelengthConfigJson).Where(x => x.IsSelected).Select(y => y.nominal).FirstOrDefault();
                var calibration = JsonConvert.DeserializeObject<FeederCalibrationResult>(calibrationJson);
                // A result for another route or wavelength is ignored but left in storage.
                if (calibration.RouteId != routeId || calibration.Wavelength != wavelenghtInView)
                {
                    return new FeederCalibrationResult();
                }
                var now = DateTime.UtcNow;
                // ExpirationTime is compared with UTC now; a time exactly equal to it still counts
                // as Valid.
                if (now > calibration.ExpirationTime)
                {
                    calibration.State = FeederCalibrationState.Expired;
                }
                else
                {
                    calibration.State = FeederCalibrationState.Valid;
                }
                return calibration;
            }
            catch
            {
                // Malformed JSON or any other exception while loading yields a default result.
                return new FeederCalibrationResult();
            }
        }
    }
}
