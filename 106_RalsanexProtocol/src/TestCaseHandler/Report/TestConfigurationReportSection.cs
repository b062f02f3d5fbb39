/*
 * Base report section titled with the localized test setup string, which builds its parts in a
 * fixed order: the structure section first, then a type section. Both steps are virtual hooks that
 * subclasses can override.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.InterfaceSetup.Report;

    /// <summary>
    /// a Base class for the test configuration report sections
    /// </summary>
    public class TestConfigurationReportSection : ReportSection
    {
        /// <summary>
        /// a constructor
        /// </summary>
        protected TestConfigurationReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestSetup");

            // These virtual calls run from the constructor, so an override executes before the
            // derived class's constructor body and must not rely on fields that body sets.
            AddReportSectionStructure();
            AddReportSectionType();
        }

        protected virtual void AddReportSectionType()
        {
        }

        protected virtual void AddReportSectionStructure()
        {
            AddComponent(new StructureReportSection(PageModelProvider, Services));
        }

    }
}
