namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Service that instances the holder of all parts/section of a report, the IReportRootWorkspace, into
    /// the WCF transaction/registry service....
    /// </summary>
    public interface IReportGenerationService
    {
        #region Service methods
        /// <summary>
        /// Sets the document or to-be document, containing all report sections/partsm to its initial phase, with no holder of the report
        /// instanced
        /// </summary>
        void CreateStructure();

        /// <summary>
        /// Creates the box holding all report parts to later show a layout and/or print a report.
        /// </summary>
        void CreateDocument();

        /// <summary>
        /// Saves a report represented in memory, stored as a RootWorkspace in the Report service, to file.
        /// If no report is found in memory null exception is sure to kill you.
        /// </summary>
        /// <param name="fileName">The file name that the report is to be saved under</param>
        /// <param name="fileFormat">The format that is to be used when saving the report</param>
        void SaveAs(string fileName, ReportFileFormat fileFormat);

        /// <summary>
        /// Destroys the report box including all parts and leaves the structure as it used to be.  .
        /// </summary>
        void DestroyDocument();

        /// <summary>
        /// Destroys the whole structure, not knowing what we can ever get of the Report classes should you be issued to create new parts for it.
        /// </summary>
        void DestroyStructure();
        #endregion

        #region Flags
        /// <summary>
        /// Information flag about the document state.
        /// </summary>
        bool IsDocumentCreated { get; }

        /// <summary>
        /// Information flag about the structure state.
        /// </summary>
        bool IsStructureCreated { get; }
        #endregion
    }
}
