/*
 * Creates IGraph instances so callers need no concrete graph type.
 */
namespace Ralsanex.FastReporter.OtdrOlm.UI.Interfaces
{
    public interface IGraphFactory
    {
        IGraph GetGraph();
    }
}
