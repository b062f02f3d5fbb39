/*
 * Combines the model container, initialization, activation and ISonetSdhModelBrowser contracts,
 * and adds one write-only flag, ManageInterface.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ISonetSdhModelContainer : IModelContainer, IInitializable, IActivable, ISonetSdhModelBrowser
    {
        bool ManageInterface { set; }
    }
}
