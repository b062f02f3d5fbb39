/*
 * Declares asynchronous storage operations for one kind of test configuration: saving, deleting,
 * fetching by Guid and listing all stored items.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.TestConfigurations.Repositories
{
    /// <summary>
    /// Because TTestConfig must implement ITestConfig, every stored item carries an Id that GetById
    /// can be matched against.
    /// </summary>
    public interface ITestConfigRepository<TTestConfig>
        where TTestConfig : ITestConfig
    {
        Task<TTestConfig> Save(TTestConfig item);
        Task<bool> Delete(TTestConfig item);
        Task<TTestConfig> GetById(Guid id);
        Task<Collection<TTestConfig>> GetAll();
    }
}
