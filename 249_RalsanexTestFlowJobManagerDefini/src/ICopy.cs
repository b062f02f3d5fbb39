/*
 * Contract for producing a copy as type T; IContainer requires it of everything it registers.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ICopy<T>
    {
        T Copy();
    }
}
