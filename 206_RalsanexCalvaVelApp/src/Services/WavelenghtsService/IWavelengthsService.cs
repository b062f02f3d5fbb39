/*
 * Declares fetching, loading and saving wavelength lists keyed by an RtuId string; both the
 * fetched list and the list passed to save may be null.
 */
using Ralsanex.CalvaVel.App.Models;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;

namespace Ralsanex.CalvaVel.App.Services.WavelenghtsService;
public interface IWavelengthsService
{
    Task<List<Wavelength>?> GetWavelengthsList(bool IsConnected, string RtuId);
    string LoadWavelengthsHistory(string RtuId, List<Wavelength> WavelengthsList);
    void SaveWavelengthsHistory(string RtuId, List<Wavelength>? WavelengthsList);
}
