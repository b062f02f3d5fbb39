/*
 * Describes the director support provider by a fixed name, its installer, and one associated FTB1
 * UI presentation provider with its own installer. The resources manager uses the same DIRECTOR
 * and UI constants as keys when it builds director resources, and the shell installer returns
 * DIRECTOR as its default director name.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using System.Collections.Generic;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Defines the descriptor for the ethernet 86X runner
    /// </summary>
    public class Ftb86xDatacomDirectorSupportProviderDescriptor : DirectorSupportProviderDescriptor
    {
        /// <summary>
        /// The resources manager reads both constants directly as resource keys, so changing a
        /// value here changes those keys as well.
        /// </summary>
        public const string DIRECTOR = "Ftb86xDatacomNetBlazerDir";
        public const string UI = "Ftb86xDatacomNetBlazerDirFtb1UI";

        protected override string Name
        {
            get { return DIRECTOR; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list is built on every read, and its single entry pairs the UI key with
                // the UI installer.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Ralsanex.Protocol.Application.Framework.IFtb1UIUnitPresentationSupportProvider>(UI,
                                    m_ftb1UIInstaller) //give the framework capabilities
                };
            }
        }

        private readonly IClientInstaller m_installer = new CompatibilityAppDirectorInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new CompatibilityAppDirectorUIInstaller();
    }
}
