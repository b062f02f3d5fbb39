/*
 * Enumerations used by the link view data for element kinds and locations, verdict status,
 * selection, sound, span position, and target mode and state.
 */
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public enum Direction
    {
        None = 0,
        Left = 1,
        Right = 2,
        Center = 3
    }

    public enum ElementLocation
    {
        FirstConnector = 0,
        LastConnector = 1,
        /// <summary>
        /// None is 2 here, not 0, so an unset ElementLocation field defaults to FirstConnector.
        /// </summary>
        None = 2
    }

    public enum ElementType
    {
        Unknown = 0,
        Connector = 1,
        Splice = 2,
        Splitter = 3,
        OutOfRange = 4,
        Macrobend = 5
    }

    public enum GlobalStatusCalCulationWay
    {
        FromMeasurement = 0,
        FromLinkViewStructure = 1
    }

    public enum Selection
    {
        LinkElement = 0,
        LinkSection = 1
    }

    public enum SoundMode
    {
        Fail = 0,
        Diagnostic = 1,
        LastElement = 2,
        FirstElement = 3,
        AcquisitionCompleted = 4,
        None = 5
    }

    [Flags]
    public enum SpanInfo
    {
        /// <summary>
        /// BetweenAB is zero, so it means no flag is set and HasFlag(BetweenAB) is true for every
        /// value; the other flags combine, e.g. BeforeA | PositionA is 5.
        /// </summary>
        BetweenAB = 0,
        PositionA = 1,
        PositionB = 2,
        BeforeA = 4,
        AfterB = 8
    }

    public enum Status
    {
        Pass = 0,
        Fail = 1,
        Unknown = 2
    }

    public enum TargetAcquisitionState
    {
        InProgress = 0,
        Stopped = 1,
        Completed = 2,
        None = 3
    }

    public enum TargetFileState
    {
        Aborted = 0,
        Completed = 1,
        NotDone = 2,
        None = 3
    }

    public enum TargetMode
    {
        File = 0,
        Acquisition = 1
    }
}
