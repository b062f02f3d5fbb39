/*
 * Exposes a task that completes once a type's asynchronous setup has finished.
 */
using System.Threading.Tasks;

namespace Ralsanex.Common.Async
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}
