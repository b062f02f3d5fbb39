/*
 * Describes the frame analyzer scenario to the client framework. It gives the name
 * "FrameAnalyzer", a client installer, one FTB1 UI unit presentation descriptor with its own
 * installer, and no feature installers. Both installers are created once per descriptor, in field
 * initializers. Each list property builds a new list on every read.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class FrameAnalyzerScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IFrameAnalyzerScenarioSupportProviderDescriptor
    {
        public const string SCENARIO = "FrameAnalyzer";

        protected override string Name
        {
            get
            {
                return SCENARIO;
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return m_installer;
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A fresh list is returned on each read; the single entry pairs the
                // "FrameAnalyzerFtb1UI" name with m_ftb1UIInstaller.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>("FrameAnalyzerFtb1UI", m_ftb1UIInstaller),
                };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // Returns an empty list, not null, when there are no feature installers.
                return new List<IFeatureInstaller>();
            }
        }

        private readonly IClientInstaller m_installer = new FrameAnalyzerScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new FrameAnalyzerScenarioFtb1UIInstaller();
    }
}
