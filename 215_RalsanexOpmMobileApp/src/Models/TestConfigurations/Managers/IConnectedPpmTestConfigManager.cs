/*
 * Extends the test configuration manager with an asynchronous query for the maximum configuration
 * count.
 */
using System.Threading.Tasks;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public interface IConnectedPpmTestConfigManager : ITestConfigManager
    {
        Task<int> GetMaxConfigCount();
    }
}
