/*
 * Describes the shell support provider under the name SHELL with the shell installer, plus one
 * FTB1 UI presentation provider keyed by UI with its own installer. The resources manager builds
 * shell resources under these same two constants.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;
using Ralsanex.Protocol.Capability.Framework;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Defines the descriptor tools for the ethernet test application
    /// </summary>
    public class Ftb86xShellSupportProviderDescriptor : ShellSupportProviderDescriptor
    {
        /// <summary>
        /// The resources manager reads these constants directly as resource keys, so changing a
        /// value changes those keys too.
        /// </summary>
        public const string SHELL = "Shell";
        public const string UI = "ShellFTB1UI";

        protected override string Name
        {
            get { return SHELL; }
        }
   
        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list is returned on every read and holds only the UI descriptor paired
                // with the UI installer.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                        {
                            new UnitPresentationSupportProviderDescriptor<Ralsanex.Protocol.Application.Framework.IFtb1UIUnitPresentationSupportProvider>(UI,
                                            m_ftb1UIInstaller) //give the framework capabilities
                        };
            }
        }

        private readonly IClientInstaller m_installer = new Ftb86xShellInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new Ftb86xShellFtb1UIInstaller();
    }
}
