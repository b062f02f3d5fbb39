using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.InterfaceSetup.Report;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// This object encapsulates all report section classes required for the Test Configuration Report
    /// for Cable Test.
    /// </summary>
    public class CableTestConfigurationReportSection : TestConfigurationReportSection
    {
        #region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="provider">Page Provider</param>
		/// <param name="servicesProvider">ICommonServicesProvider</param>
		public CableTestConfigurationReportSection(
            IPageModelProvider provider,
            ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
        }

        #endregion Constructors

        #region Overridden Methods

        /// <summary>
        /// Added report section specifically for Cable Test
        /// </summary>
        protected override void AddReportSectionType()
        {
            // Swaps the base section's test-type part for the cable test version; the base class
            // decides where it goes.
            AddComponent(new CableTestTestTypeReportSection(PageModelProvider, Services));
        }

        /// <summary>
        /// Added report section specifically for Cable Test
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            // Likewise swaps in the cable test structure part in place of the base default.
            AddComponent(new CableTestStructureReportSection(PageModelProvider, Services));
        }
        #endregion
    }
}
