namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;

    /// <summary>
    /// File save status enum.
    /// </summary>
    internal enum FileSaveStatus
    {
        /// <summary>
        /// Successful
        /// </summary>
        Successful,
        /// <summary>
        /// IO exception
        /// </summary>
        IoException,
        /// <summary>
        /// File not found exception
        /// </summary>
        FileNotFoundException,
        /// <summary>
        /// Directory not found exception
        /// </summary>
        DirectoryNotFoundException,
        /// <summary>
        /// Unauthorized access exception
        /// </summary>
        UnauthorizedAccessException,
        /// <summary>
        /// General exception 
        /// </summary>
        Exception
    }

    /// <summary>
    /// Actions on a tree view: one node or all nodes.
    /// </summary>
    internal enum ExpandCollapseAction
    {
        Expand, Collapse, ExpandAll, CollapseAll
    }

    /// <summary>
    /// FromMeasurement keeps the unit stored with the measurement; Watt and dBm force that unit for
    /// display.
    /// </summary>
    internal enum DisplayPowerUnitEnum
    {
        FromMeasurement,
        Watt,
        dBm
    }
}
