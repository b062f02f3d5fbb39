namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Classes to manage the Report settings, visibility, etc.
    /// </summary>

    #region EmptyViewInfosYawningPlaceHolderThing
    public partial interface IReportSectionViewInfo { }
    #endregion

    #region RootInfo
    /// <summary>
    /// Contains info about the root of a report.
    /// </summary>
    public interface IReportRootViewInfo : IReportSectionViewInfo
    {
        /// <summary>
        /// Gives the report part type of the root.
        /// </summary>
        ReportPart PartType { get; }
    }
    #endregion

    #region ListInfo
    /// <summary>
    /// Interface for the ListInfo, will it be used? It depends on if we manage to create a calling sublist from the main list.
    /// Lists are generally a way of grouping reports and tables
    /// </summary>
    public interface IReportListViewInfo : IReportSectionViewInfo
    {
        /// <summary>
        /// Used to show that this part or section needs a pagebreak before it should be populated with information.
        /// </summary>
        bool PageBreakBeforeSection { get; }


        /// <summary>
        /// This field might be totally redundant if the order of addition to the Subparts list can hold
        /// the right order when calling the sub parts.
        /// </summary>
        uint Priority { get; }
    }
    #endregion

    #region PartInfo
    /// <summary>
    /// Contains info about a report part.
    /// 
    /// We could possibly put in here
    /// printing ordering scheme, etc.
    /// </summary>
    public interface IReportPartViewInfo : IReportSectionViewInfo
    {
        /// <summary>
        /// Quickfix, SubdvisionType gives information about the Table type into which the report part type belongs, 
        /// and the way its data is gathered as mentioned in section 3.2.1.3.2 of SDD.
        /// </summary>
        ReportPartSubdivision SubdivisionType { get; }
    }
    #endregion
}
