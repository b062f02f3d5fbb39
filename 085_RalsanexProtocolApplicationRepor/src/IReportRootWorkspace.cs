namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// This interface is responsible for holding all IReportSection added to the system, 
    /// acting like the main report holder.
    /// </summary>
    public interface IReportRootWorkspace : IReportWorkspace, IReportSection
    {
        /// <summary>
        /// Initializes the building of the report.
        /// This method calls the creation of the report via the creator factory.
        /// </summary>
        void BuildReport();

        /// <summary>
        /// Saves the customized view of the report.
        /// </summary>
        /// <param name="fileName">The name that the file is to be stored under</param>
        /// <param name="fileFormat">The file format to use when storing the report</param>
        void SaveReportAs(string fileName, ReportFileFormat fileFormat);

        /// <summary>
        /// Destroys the report layout (and all sections following/included in the report, so also report parts)
        /// </summary>
        void DestroyReport();
    }
}
