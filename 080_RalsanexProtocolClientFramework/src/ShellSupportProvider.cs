/*
 * Support provider for the shell unit that reports itself supported for any resources. The shell
 * is therefore never filtered out the way other units can be.
 */
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ShellSupportProvider : ClientUnitSupportProvider, IShellSupportProvider
    {
        public ShellSupportProvider(IShellSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        protected override bool OnDetermineIfSupported(IClientResources resources)
        {
            return true;
        }
    }
}
