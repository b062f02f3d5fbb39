namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// The whole engine as one service: its controller and its queue.
    /// </summary>
    public interface IActionExecutionEngine : IActionExecutionEngineController,
                                              IActionExecutionEngineQueue
    {
    }
}
