/*
 * Write side of IDbRsInjectionRx: it sets the expected format and EnableTim, stores an expected
 * trace per format, or calls CopyTraceFromReceived.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        TraceFormat ExpectedTraceFormat
        {set;}

        bool EnableTim
        {set;}

        void SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage);

        void CopyTraceFromReceived();

        #endregion
    }


}
