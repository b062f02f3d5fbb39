using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Read side of the high path receive settings. Each value here has a setter of the same name on
    /// IDbBasePathInjectionRxCtrl, and expected trace messages are held once per trace format.
    /// </summary>
    public interface IDbBasePathInjectionRx : IDbObject
    {
        #region Instance Members

        /// <summary>
        /// Holds one expected message per format, so switching ExpectedTraceFormat selects a stored
        /// message rather than rewriting one.
        /// </summary>
        IDictionary<TraceFormat, IDbData<IStringContainerT50>> ExpectedTraceMessages
        {get;}

        IDbDataValidList<TraceFormat> ExpectedTraceFormat
        {get;}

        IDbData<bool> TimMonitoringStatus
        {get;}

        IDbDataValidList<PathSignalLabel> ExpectedPathSignalLabel
        {get;}

        IDbData<bool> PlmMonitoringStatus
        {get;}

        IDbData<IOperationState> CopyTraceFromReceivedOperation
        {get;}

        #endregion
    }


}
