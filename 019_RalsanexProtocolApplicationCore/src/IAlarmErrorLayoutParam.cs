using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// IAlarmError Layout param - the layout type
    /// </summary>
    public interface IAlarmErrorLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Gets Direction configuration for the control.
        /// </summary>
        DirectionConfiguration DirectionConfiguration { get; }
    }
}
