/*
 * Persists Module records through a SQLite store that uses string keys, and wraps that store in a
 * repository. The repository uses Module as both its domain type and its storage type, so the
 * conversions pass the same object straight through. The repository adds a lookup of many modules
 * at once and a read of every stored module.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Persistence.SQLite;
using Ralsanex.Common.Repositories;

namespace Ralsanex.Opm.Modules.Repositories
{
    internal class ModuleRepository : RepositoryBase<Module, Module, string>, IModuleRepository
    {
        private readonly IModuleStore _store;

        public ModuleRepository(IModuleStore store, IMessageHub hub)
            : base(store, hub)
        {
            _store = store;
        }

        public async Task<System.Collections.Generic.IReadOnlyDictionary<string, Module>> GetByIds(
            System.Collections.Generic.IEnumerable<string> ids)
        {
            // Duplicate ids are removed before the lookups, so each module is fetched once. Each
            // lookup runs concurrently through GetById, and the results are keyed by each module's
            // Id.
            var modules = await Task
                .WhenAll(ids.Distinct().Select(GetById))
                .ConfigureAwait(false);

            return modules
                .ToDictionary(module => module.Id);
        }

        public Task<Collection<Module>> GetKnownModules()
        {
            return _store
                .ReadAll();
        }

        /// <summary>
        /// Identity mapping: the stored row and the domain object are the same instance.
        /// </summary>
        protected override Module ToDataModel(Module module)
        {
            return module;
        }

        protected override Task<Module> ToModel(Module module)
        {
            return Task.FromResult(module);
        }
    }

    public class ModuleStore : SQLiteStoreBase<Module, string>, IModuleStore
    {
        public ModuleStore(ISQLiteProvider sqlite)
            : base(sqlite)
        {
        }
    }
}
