using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A page of the application: a view whose controls are wrapped in view items.
    /// </summary>
    public interface IApplicationPage : IApplicationView<IApplicationUIFactory>
    {
    }
}
