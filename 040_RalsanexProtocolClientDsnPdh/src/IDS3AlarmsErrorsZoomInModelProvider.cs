using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DS3AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
