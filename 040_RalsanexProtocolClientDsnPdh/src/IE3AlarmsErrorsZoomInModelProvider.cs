using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E3AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IE3AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
