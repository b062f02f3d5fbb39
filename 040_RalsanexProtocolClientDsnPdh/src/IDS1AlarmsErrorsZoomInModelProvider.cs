using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DS1AlarmsErrorsZoomIn view.
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInModelProvider : IModelProvider
    {
    }
}
