using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E4AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IE4AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
