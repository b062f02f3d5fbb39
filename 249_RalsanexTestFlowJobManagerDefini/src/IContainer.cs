/*
 * Type-keyed registry whose registered and resolved types must implement ICopy of themselves.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IContainer
    {
        void Register<T>(T implementation) where T : ICopy<T>;
        void UnRegister<T>();
        T Resolve<T>() where T : ICopy<T>;

    }
}
