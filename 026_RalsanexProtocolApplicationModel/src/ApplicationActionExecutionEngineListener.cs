/*
 * Declares an internal sealed class that has no members and no behavior.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class ApplicationActionExecutionEngineListener
    {
    }
}
