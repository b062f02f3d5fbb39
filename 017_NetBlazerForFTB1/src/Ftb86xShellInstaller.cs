/*
 * Provides a shell client installer that registers nothing of its own and names the director
 * descriptor's DIRECTOR constant as the default director.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using Castle.Windsor;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Class that regroups all the currently required information to control a A300/EX360
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class Ftb86xShellInstaller : ApplicationShellInstaller
    {
        protected override void OnApplicationInstall(IWorkContext workContext)
        {
        }

        /// <summary>
        /// This returns the same string the director descriptor uses as its Name, so the shell's
        /// default director resolves to that descriptor.
        /// </summary>
        protected override string GetDefaultDirectorName()
        {
            return Ftb86xDatacomDirectorSupportProviderDescriptor.DIRECTOR;
        }
    }

    
}
