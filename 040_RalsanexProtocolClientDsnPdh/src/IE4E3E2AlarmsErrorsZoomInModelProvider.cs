using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E4E3E2AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IE4E3E2AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
