/*
 * Declares a Castle Windsor installer that can also be handed a work context from outside.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework.Types
{
    public interface IContextualInstaller : IWindsorInstaller
    {
        void SetWorkContext(IWorkContext workContext);
    }
}
