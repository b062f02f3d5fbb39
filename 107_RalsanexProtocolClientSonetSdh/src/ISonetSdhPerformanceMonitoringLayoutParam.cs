/*
 * Layout parameter contract with read-only view IDs for four performance monitoring pages: Hop,
 * Lop, Section/Rs and Line/Ms.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    public interface ISonetSdhPerformanceMonitoringLayoutParam : ILayoutParameterProvider
    {
        ViewID HopPerformanceMonitoringPageID { get; }
        ViewID LopPerformanceMonitoringPageID { get; }
        ViewID SectionRsPerformanceMonitoringPageID { get; }
        ViewID LineMsPerformanceMonitoringPageID { get; }

        /// <summary>
        /// Each load method matches one of the page ID properties above.
        /// </summary>
        void LoadHopPerformanceMonitoringPage();
        void LoadLopPerformanceMonitoringPage();
        void LoadSectionRsPerformanceMonitoringPage();
        void LoadLineMsPerformanceMonitoringPage();
    }
}
