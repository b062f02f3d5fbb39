/*
 * Declares asynchronous settings for whether permissions are marked as disclosed and for the
 * stored measurement identifiers.
 */
using System.Threading.Tasks;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.Models.Settings
{
    public interface IAppSettingsService
    {
        Task<bool> ArePermissionsDisclosed();
        Task SetPermissionsAsDisclosed();
        
        Task<Identification> GetIdentifiers();
        Task SetIdentifiers(Identification value);
    }
}
