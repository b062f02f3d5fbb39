/*
 * Adapts RepositoryBase to test configurations: stored data models become PpmTestConfig objects
 * that hold this repository, and models go back to storage through CreateDataModel.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Repositories;

namespace Ralsanex.Ppm.TestConfigurations.Repositories
{
    internal class PpmTestConfigRepository : RepositoryBase<IPpmTestConfig, PpmTestConfigDataModel, Guid>, IPpmTestConfigRepository
    {
        public PpmTestConfigRepository(IPpmTestConfigStore store, IMessageHub hub) : base(store, hub)
        {

        }

        protected override PpmTestConfigDataModel ToDataModel(IPpmTestConfig testConfig) => testConfig.CreateDataModel();

        /// <summary>
        /// Synchronous, and a new wrapper is built on every call, so two loads of the same record
        /// give distinct objects.
        /// </summary>
        protected override Task<IPpmTestConfig> ToModel(PpmTestConfigDataModel testConfigData) => Task.FromResult<IPpmTestConfig>(new PpmTestConfig(testConfigData, this));
    }
}
