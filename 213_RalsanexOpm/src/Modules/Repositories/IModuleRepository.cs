/*
 * Stores and reads Module records asynchronously. Save returns a Module, lookups take a string id
 * singly or many at once into an id-keyed dictionary, and GetKnownModules returns a collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Modules.Repositories
{
    public interface IModuleRepository
    {
        Task<Module> Save(Module module);
        Task<Module> GetById(string id);
        Task<IReadOnlyDictionary<string, Module>> GetByIds(IEnumerable<string> ids);
        Task<Collection<Module>> GetKnownModules();
    }
}
