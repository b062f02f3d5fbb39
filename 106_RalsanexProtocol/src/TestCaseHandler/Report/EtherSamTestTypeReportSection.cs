/*
 * Builds a test-configuration report section with a fixed nesting: this section holds an inner
 * section, which holds a two-by-two table and then a subsection with a second two-by-two table.
 * The tables are created empty, and nothing in this class fills them.
 */
using System.Text;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class EtherSamTestTypeReportSection : ReportSection
    {
        private readonly ReportTable m_table;
        private readonly ReportTable m_subTable;
        private readonly ReportSection m_reportSection;
        private readonly ReportSection m_reportSubSection;
        
        public EtherSamTestTypeReportSection(IPageModelProvider provider,
                                      ICommonServicesProvider servicesProvider,string fileType)
            : base(provider, servicesProvider)
        {
            // The title is looked up by resource key through the globalization service instead of
            // being fixed text.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");

            m_reportSection = new ReportSection(Services);
            m_reportSubSection = new ReportSection(Services);
            m_table = new ReportTable(Services, 2, 2, true, false);
            m_subTable = new ReportTable(Services, 2, 2, true, false);

            m_reportSubSection.AddComponent(m_subTable);
            // The table is added before the subsection, so it comes first within the inner
            // section.
            m_reportSection.AddComponent(m_table);
            m_reportSection.AddComponent(m_reportSubSection);
            AddComponent(m_reportSection);

        }
    }
}
