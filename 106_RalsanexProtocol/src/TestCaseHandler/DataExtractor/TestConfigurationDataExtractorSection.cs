using Ralsanex.Protocol.InterfaceSetup.DataExtractor;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// The base constructor runs first, so job and report information are written before the
    /// structure and type sections.
    /// </summary>
    public class TestConfigurationDataExtractorSection : TestMetaDataExtractorSection
    {
        /// <summary>
        /// Constructor to create a new instance of the test configuration data extractor section.
        /// </summary>
        /// <param name="provider">The page model provider.</param>
        /// <param name="servicesProvider">The services provider.</param>
        public TestConfigurationDataExtractorSection(Ralsanex.Protocol.Design.Presentation.IPageModelProvider provider, Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            AddReportSectionStructure();
            // The type section is empty here; derived classes override it to add their own nodes.
            AddReportSectionType();
        }

        /// <summary>
        /// Add the type section
        /// </summary>
        protected virtual void AddReportSectionType()
        {

        }

        #region private functions for format xml

        /// <summary>
        /// Add the structure section
        /// </summary>
        protected virtual void AddReportSectionStructure()
        {
            // Building the section is enough, because its constructor writes all structure nodes
            // into the shared TestSummaryHelper; the local variable itself is never read.
            Ralsanex.Protocol.InterfaceSetup.DataExtractor.StructureDataExtractorSection structure = new Ralsanex.Protocol.InterfaceSetup.DataExtractor.StructureDataExtractorSection(PageModelProvider, Services);
        }

        #endregion

    }
}
