/*
 * Exposes received GFP channel statistics from an XML report. The constructor appends "/Statistic"
 * to the caller's XPath. Each accessor maps an instrument enum value to a fixed element name and
 * returns a new QueryError, QueryAlarm or QueryCounter. That object is built from the same
 * document, this object's path and that element name. No value is read here, so reading happens
 * only when the returned object is used.
 */
using System.Xml;

using Instrument            = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject       = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelStatisticRx : QueryBaseObject, Instrument.IGfpChannelStatisticRx
    {
        private static string GFP_SIGNAL_STATS_RX = "/Statistic";

        internal QueryGfpChannelStatisticRx(
            XmlDocument inputData, 
            string xPath) : base(inputData, xPath + GFP_SIGNAL_STATS_RX)
        {          
        }

        /// <summary>
        /// Three receive error types map to their own element names.
        /// </summary>
        public Instrument.ComError GetError(Instrument.EGfpChannelErrorTypeRx errorType)
        {
            // An error type that matches no case leaves errorPath empty, and the returned object
            // gets only the statistic path.
            string errorPath = "";
            switch(errorType)
            {
                case Instrument.EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxEHecCorrectable:
                    errorPath = "/ErrorEHecCorrectable";
                    break;
                case Instrument.EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxFcs:
                    errorPath = "/ErrorPFcs";
                    break;
                case Instrument.EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxTHecCorrectable:
                    errorPath = "/ErrorTHecCorrectable";
                    break;                
            }

            // A new object is created on every call, with no caching. Example: Fcs gives
            // "/ErrorPFcs" under ".../Statistic".
            return new QueryError(InputData, XPath, errorPath);
        }      

        /// <summary>
        /// Only the LOCS and reserved-CMF alarms have element names. Any other value passes an
        /// empty alarm path.
        /// </summary>
        public Instrument.ComAlarm GetAlarm(Instrument.EGfpChannelAlarmTypeRx alarmType)
        {
            string alarmPath = "";
            switch(alarmType)
            {
                case Instrument.EGfpChannelAlarmTypeRx.GfpChannelAlarmTypeRxLocs:
                    alarmPath = "/AlarmLocs";
                    break;
                case Instrument.EGfpChannelAlarmTypeRx.GfpChannelAlarmTypeRxReservedCmf:
                    alarmPath = "/AlarmReservedCmf";
                    break;                
            }

            return new QueryAlarm(InputData, XPath, alarmPath);            
        }

        /// <summary>
        /// Eight counter types map to "/Counter..." elements; any other value passes an empty
        /// counter path.
        /// </summary>
        public Instrument.ICounter GetCounter(Instrument.EGfpChannelCounterTypeRx counterType)
        {
            string counterPath = "";
            switch(counterType)
            {
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientDataByte:
                    counterPath = "/CounterClientDataByte";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientDataFrame:
                    counterPath = "/CounterClientDataFrame";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientMgtByte:
                    counterPath = "/CounterClientMgtByte";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientMgtFrame:
                    counterPath = "/CounterClientMgtFrame";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxDataByte:
                    counterPath = "/CounterDataByte";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxPfiMismatch:
                    counterPath = "/CounterPfiMismatch";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxReservedPtiByte:
                    counterPath = "/CounterReservedPtiByte";
                    break;
                case Instrument.EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxReservedPtiFrame:
                    counterPath = "/CounterReservedPtiFrame";
                    break;                
            }

            // The document, the statistic path and the counter element name are passed separately
            // to QueryCounter.
            return new QueryCounter(InputData, XPath, counterPath);
        }
    }
}
