/*
 * Describes the shell to the client framework. Name reports "Shell" and Installer returns the
 * shell installer. The associated presentation list pairs "ShellFTB1UI" with the shell's Ftb1 UI
 * installer under the Ftb1 UI provider interface.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ftb8xx
{
    public class Ftb8xxShellSupportProviderDescriptor : ShellSupportProviderDescriptor
    {
        public const string Shell = "Shell";
        public const string UI = "ShellFTB1UI";

        private IClientInstaller m_installer = new Ftb8xxShellInstaller();
        private IClientInstaller m_ftb1UIInstaller = new Ftb8xxShellFtb1UIInstaller();

        protected override string Name
        {
            get
            {
                return Shell;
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
                // Each read builds a fresh list around the same m_ftb1UIInstaller field instance,
                // so one installer object is shared across all reads.
                return new List<IUnitPresentationSupportProviderDescriptor> {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(UI, m_ftb1UIInstaller)
                };
            }
        }
    }
}
