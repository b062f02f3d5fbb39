/*
 * Rs receive expectations: expected trace text per TraceFormat, the expected format, an EnableTim
 * flag and the CopyTraceFromReceived operation state. It matches IDbLpInjectionRx but has no Plm
 * flag or signal label.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsInjectionRx : IDbObject
    {
        #region Instance Members

        IDictionary<TraceFormat, IDbData<IStringContainerT50>> ExpectedTraceMessages
        {get;}

        IDbDataValidList<TraceFormat> ExpectedTraceFormat
        {get;}

        IDbData<bool> EnableTim
        {get;}

        IDbData<IOperationState> CopyTraceFromReceivedOperation
        {get;}

        #endregion
    }


}
