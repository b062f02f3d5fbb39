using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A page of the application: a Kernos page whose controls are wrapped in view items.
    /// </summary>
    public interface IApplicationPage : IPage, IApplicationView<IApplicationUIFactory>
    {
    }
}
