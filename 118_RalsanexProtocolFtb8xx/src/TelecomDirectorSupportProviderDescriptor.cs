/*
 * Describes the telecom director to the client framework. It supplies the director name, the
 * director installer, two presentation providers (the Ftb1 UI and the Ftb1 report, each with its
 * own installer) and a logger feature installer.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Ftb8xx
{
    public class TelecomDirectorSupportProviderDescriptor : DirectorSupportProviderDescriptor
    {
        public const string Director = "TelecomDir";
        public const string UI = "TelecomDirFtb1UI";
        public const string Report = "TelecomDirFtb1Report";

        private readonly IClientInstaller m_installer = new ApplicationDirectorInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new ApplicationDirectorUIInstaller();
        private readonly IClientInstaller m_ftb1ReportInstaller = new ApplicationDirectorReportInstaller();

        protected override string Name
        {
            get
            {
                return Director;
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
                // The UI and report entries are keyed by the UI and Report constants and typed by
                // different provider interfaces. The list is rebuilt on each read, but the
                // installers are the field instances and are shared across reads.
                return new List<IUnitPresentationSupportProviderDescriptor> {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(UI, m_ftb1UIInstaller),
                    new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(Report, m_ftb1ReportInstaller)
                };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // Unlike the presentation installers, a new LoggerFeatureInstaller is created on
                // every read of this property.
                return new List<IFeatureInstaller>
                {
                    new LoggerFeatureInstaller()
                };
            }
        }
    }
}
