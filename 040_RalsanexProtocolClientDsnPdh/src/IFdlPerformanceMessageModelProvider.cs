using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the FdlPerformanceMessage view.
    /// </summary>
    public interface IFdlPerformanceMessageModelProvider : IModelProvider
    {
    }
}
