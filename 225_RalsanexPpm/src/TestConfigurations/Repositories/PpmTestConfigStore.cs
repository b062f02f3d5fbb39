/*
 * Persists test configuration data models in the "testconfigs" collection of the "ppm.dat" store
 * file through MarcelloStoreBase, keyed by each model's Id Guid.
 */
using System;
using MarcelloDB.Platform;
using Ralsanex.Common.Persistence;
using Ralsanex.Common.Persistence.Marcello;

namespace Ralsanex.Ppm.TestConfigurations.Repositories
{
    public class PpmTestConfigStore : MarcelloStoreBase<PpmTestConfigDataModel, Guid>, IPpmTestConfigStore
    {
        private const string TestConfigCollectionName = "testconfigs";

        public PpmTestConfigStore(IPlatform platform, IStoreFileProvider storeFileProvider) 
            : base(platform, storeFileProvider, "ppm.dat", TestConfigCollectionName, testConfig => testConfig.Id)
        {
        }
    }
}
