using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E1AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IE1AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
