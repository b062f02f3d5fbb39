using Ralsanex.Opm.TestConfigurations.Repositories;

namespace Ralsanex.Ppm.TestConfigurations.Repositories
{
    public interface IPpmTestConfigRepository : ITestConfigRepository<IPpmTestConfig>
    {
    }
}
