/*
 * Describes the datacom director to the client framework. Name reports the DIRECTOR identifier and
 * Installer hands out the compatibility director installer. The associated presentation list pairs
 * the UI identifier with a compatibility UI installer under the Ftb1 UI provider interface.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Ftb8xx
{
    public class DatacomDirectorSupportProviderDescriptor : DirectorSupportProviderDescriptor
    {
        public const string DIRECTOR  = "Ftb86xDatacomNetBlazerDir";
        public const string UI = "Ftb86xDatacomNetBlazerDirFtb1UI";

        private readonly IClientInstaller m_installer = new CompatibilityAppDirectorInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new CompatibilityAppDirectorUIInstaller();

        protected override string Name
        {
            get
            {
                return DIRECTOR;
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return this.m_installer;
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list is built on every read, but the installer inside it is always the
                // same m_ftb1UIInstaller field instance, so every caller shares one UI installer
                // object.
                return new List<IUnitPresentationSupportProviderDescriptor> {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(UI, m_ftb1UIInstaller)
                };
            }
        }
    }
}
