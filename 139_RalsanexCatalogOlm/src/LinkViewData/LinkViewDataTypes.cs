/*
 * Defines the link-view shapes for OLM results. IElement wraps one LinkElement of a
 * MeasurementPair and can hold a list of ISubElement. ITargetMeasurement exposes MeasurementPairs
 * and a LinkViewDataModel, and has SetElements. The enumerations classify elements by type,
 * location, span and status, and describe target acquisition, file state and mode. Every enum here
 * fixes its numbers explicitly, so cast or stored ints keep their meaning.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    using System.Collections.Generic;
    using Ralsanex.Olm;

    #region Interfaces

    #region ----------- IElement -----------
    /// <summary>
    /// IElement does not inherit ISubElement, but it repeats all nine ISubElement members with the
    /// same names and types. It adds merged-group data (group index, index in group, group element,
    /// group status, sub-element count, last-merged flag), diagnostics and loss and reflectance
    /// data.
    /// </summary>
    public interface IElement
    {
        bool ContainSubElement { get; }
        bool Diagnosed { get; set; }
        MeasurementPair MeasurementPair { get; }
        LinkElement OriginalLinkElement { get; }
        List<ISubElement> SubElements { get; set; }
        ElementOrder Order { get; set; }
        Status Status { get; set; }
        ElementType Type { get; set; }
        ElementLocation ElementLocation { get; set; }
        DataEntity Position { get; set; }
        int Index { get; }
        bool CustomVersion { get; set; }
        IElement Element { get; }
        SpanInfo SpanInfo { get; set; }
        /// <summary>
        /// This is an int, not the SplitterRatio enum. For named ratios the enum value equals the
        /// same int, so (SplitterRatio)16 is ESixteen.
        /// </summary>
        int SplitterRatio { get; set; }
        int MergedGroupIndex { get; set; }
        int SubElementIndexInGroup { get; set; }
        bool IsSubElement { get; set; }
        LinkElement GroupElement { get; set; }
        Status GroupStatus { get; set; }
        int GroupElementSubLinkElementsCount { get; set; }
        bool LastMergedElement { get; set; }
        DataEntity PreviousFiberSectionLength { get; set; }
        List<string> Diagnostics { get; set; }
        ElementData LossReflectanceData { get; set; }
        bool TwoByNSplitter { get; set; }
        string CustomElementName { get; set; }
        bool CustomElement { get; set; }
    }
    #endregion

    #region ----------- ISubElement -----------
    public interface ISubElement
    {
        Status Status { get; set; }
        ElementType Type { get; set; }
        ElementLocation ElementLocation { get; set; }
        DataEntity Position { get; set; }
        int Index { get; }
        bool CustomVersion { get; set; }
        IElement Element { get; }
        SpanInfo SpanInfo { get; set; }
        int SplitterRatio { get; set; }
    }
    #endregion

    #region ----------- ITargetMeasurement -----------
    public interface ITargetMeasurement
    {
        LinkViewDataModel LinkViewSpecific { get; }
        List<MeasurementPair> MeasurementPairs { get; }
        void SetElements();
    }
    #endregion

    #endregion

    #region Enumerations

    #region ----------- ElementLocation -----------
    /// <summary>
    /// default(ElementLocation) is FirstConnector, not None, so an unassigned location reads as
    /// FirstConnector.
    /// </summary>
    public enum ElementLocation
    {
        FirstConnector = 0,
        LastConnector = 1,
        None = 2
    }
    #endregion

    #region ----------- ElementType -----------
    public enum ElementType
    {
        Unknown = 0,
        Connector = 1,
        Splice = 2,
        Splitter = 3,
        OutOfRange = 4,
        Macrobend = 5,
        Unexpected = 6,
        Switch = 7,
        Coupler = 8,
        UnbalancedSplitter = 9
    }
    #endregion

    #region ----------- GlobalStatusCalCulationWay -----------
    public enum GlobalStatusCalCulationWay
    {
        FromMeasurement = 0,
        FromLinkViewStructure = 1
    }
    #endregion

    #region ----------- SpanInfo -----------
    /// <summary>
    /// A flags enum whose BetweenAB is 0, so BetweenAB means no flag is set.
    /// HasFlag(SpanInfo.BetweenAB) is true for any value, which means testing for it needs ==
    /// instead. Worked example: PositionA | AfterB is 1 | 8 = 9.
    /// </summary>
    [System.Flags]
    public enum SpanInfo
    {
        BetweenAB = 0,
        PositionA = 1,
        PositionB = 2,
        BeforeA = 4,
        AfterB = 8
    }
    #endregion

    #region ----------- Status -----------
    /// <summary>
    /// default(Status) is Pass, so a status that was never assigned reads as Pass, not Unknown.
    /// </summary>
    public enum Status
    {
        Pass = 0,
        Fail = 1,
        Unknown = 2
    }
    #endregion

    #region ----------- TargetAcquisitionState -----------
    /// <summary>
    /// InProgress is 0 and therefore the default value, while None is 3.
    /// </summary>
    public enum TargetAcquisitionState
    {
        InProgress = 0,
        Stopped = 1,
        Completed = 2,
        None = 3
    }
    #endregion

    #region ----------- TargetFileState -----------
    /// <summary>
    /// default(TargetFileState) is Aborted, because it is the 0 member; None is 3.
    /// </summary>
    public enum TargetFileState
    {
        Aborted = 0,
        Completed = 1,
        NotDone = 2,
        None = 3
    }
    #endregion

    #region ----------- TargetMode -----------
    public enum TargetMode
    {
        File = 0,
        Acquisition = 1
    }
    #endregion

    #endregion
}
