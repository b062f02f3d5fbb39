/*
 * Specializes the test configuration data-extractor section for cable tests by overriding two
 * hooks, each of which constructs a cable-test section from the same page-model provider and
 * services. Neither new instance is stored or returned here, so any effect comes from its
 * constructor.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.InterfaceSetup.Report;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class CableTestConfigurationDataExtractorSection : TestConfigurationDataExtractorSection
    {
        public CableTestConfigurationDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
        }

        protected override void AddReportSectionType()
        {
            new CableTestTestTypeDataExtractorSection(PageModelProvider, Services);
        }

        protected override void AddReportSectionStructure()
        {
            new CableTestStructureDataExtractorSection(PageModelProvider, Services);
        }
    }
}
