/*
 * Test configuration repository that also reads and saves, asynchronously, the last MPC
 * configuration used.
 */
using System.Threading.Tasks;
using Ralsanex.Opm.TestConfigurations.Repositories;

namespace Ralsanex.Mpc.TestConfigurations.Repositories
{
    public interface IMpcTestConfigRepository : ITestConfigRepository<IMpcTestConfig>
    {
        Task<IMpcTestConfig> GetLastMpcTestConfigUsed();
        Task SaveLastMpcTestConfigUsed(IMpcTestConfig testConfig);
    }
}
