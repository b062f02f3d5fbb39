using Ralsanex.Common.Persistence;

namespace Ralsanex.Opm.Modules.Repositories
{
    public interface IModuleStore : IStore<Module, string>
    {
    }
}
