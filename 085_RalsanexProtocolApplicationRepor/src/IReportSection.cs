using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// RS stands for ReportSection, this object is the Interface for a
    /// theoretically a section is a "piece" of a report that needs to have
    /// it's functionality and structure encapsulated.
    /// </summary>
    public interface IReportSection
    {
        /// <summary>
        /// Creates a section of the report that corresponds to the given displayinfo.
        /// </summary>
        /// <param name="ID">The ViewID for this view in the registration and transaction service workspace.</param>
        /// <param name="tag">Any arbitrary data passed into the creator factory.</param>
        void CreateView(ViewID ID, object tag);

        /// <summary>
        /// Shows the specific report that corresponds to the given displayinfo
        /// </summary>
        /// <param name="displayInfo">The object that provides the information on
        /// which is the report to be shown</param>
        void ShowView(IReportSectionViewInfo displayInfo);

        /// <summary>
        /// Applies the specific information of the report that corresponds to the given displayinfo
        /// </summary>
        /// <param name="displayInfo">The object that provides the information on
        /// which report to apply.</param>
        void ApplyViewInfo(IReportSectionViewInfo displayInfo);

        /// <summary>
        /// Destroys the report.
        /// </summary>
        void DestroyView();

        /// <summary>
        /// Returns the DevExpress report that represents this section.
        /// </summary>
        /// <returns>The DevExpress report of this section.</returns>
        DevExpress.XtraReports.UI.XtraReport GetControl();
    }
}
