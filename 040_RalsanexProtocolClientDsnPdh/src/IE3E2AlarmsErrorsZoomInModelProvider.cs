using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E3E2AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IE3E2AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
