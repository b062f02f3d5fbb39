/*
 * Service handing out the factory used to create framework controls.
 */
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IFrameworkControlsService
    {
        IFrameworkControlsFactory GetControlFactory();
    }
}
