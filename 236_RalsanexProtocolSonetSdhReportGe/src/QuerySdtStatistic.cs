/*
 * Reads SDT statistics from a report XML document through ISdtStatisticRx. The constructor roots
 * the object at the caller's path plus /SdtStatistic, and each time value and the total count are
 * read as a long through the base reader. The interface members are implemented explicitly with
 * type object and forward to public long properties, so interface callers get a boxed long while
 * code holding the class gets the long directly. GetAlarm returns a new QueryAlarm for the service
 * disruption element.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    #region QuerySdtStatistic class

    public class QuerySdtStatistic : QueryBaseObject, ISdtStatisticRx
    {
        #region Local constants
        /// <summary>
        /// Root segment; the other constants are child elements under it.
        /// </summary>
        private const string STATISTIC = "/SdtStatistic";
        /// <summary>
        /// Alarm sub-element handed to QueryAlarm for SdtAlarmTypeSd.
        /// </summary>
        private const string ALARM_SERVICE_DISRUPTION = "/ServiceDisruption";
        private const string AVERAGE_TIME = "/AverageTime";
        private const string LAST_TIME = "/LastTime";
        private const string LONGEST_TIME = "/LongestTime";
        private const string SHORTEST_TIME = "/ShortestTime";
        private const string TOTAL_COUNT = "/TotalCount";
        private const string TOTAL_TIME = "/TotalTime";
        #endregion

        public QuerySdtStatistic(XmlDocument inputData, string xPath)
            : base(inputData, xPath + STATISTIC)
        { }

        #region ISdtStatistic implementations
        /// <summary>
        /// Explicit interface member typed object; it calls the public AverageTime property, so the
        /// value comes back as a boxed long.
        /// </summary>
        object ISdtStatisticRx.AverageTime
        {
            get
            {
                return this.AverageTime;
            }
        }
        public long AverageTime
        {
            get
            {
                // Each call reads the document again; no value is cached.
                return base.GetSingleXmlLongValue(XPath + AVERAGE_TIME + VALUE);
            }
        }

        /// <summary>
        /// Same pattern as AverageTime: the interface getter boxes the public long.
        /// </summary>
        object ISdtStatisticRx.LastTime
        {
            get
            {
                return this.LastTime;
            }
        }
        public long LastTime
        {
            get
            {
                return base.GetSingleXmlLongValue(XPath + LAST_TIME + VALUE);
            }
        }

        object ISdtStatisticRx.LongestTime
        {
            get
            {
                return this.LongestTime;
            }
        }
        public long   LongestTime
        {
            get
            {
                return base.GetSingleXmlLongValue(XPath + LONGEST_TIME + VALUE);
            }
        }

        object ISdtStatisticRx.ShortestTime
        {
            get
            {
                return this.ShortestTime;
            }
        }
        public long  ShortestTime
        {
            get
            {
                return base.GetSingleXmlLongValue(XPath + SHORTEST_TIME + VALUE);
            }
        }

        object ISdtStatisticRx.TotalCount
        {
            get
            {
                return this.TotalCount;
            }
        }
        public long  TotalCount
        {
            get
            {
                return base.GetSingleXmlLongValue(XPath + TOTAL_COUNT + VALUE);
            }
        }

        object ISdtStatisticRx.TotalTime
        {
            get
            {
                return this.TotalTime;
            }
        }
        public long  TotalTime
        {
            get
            {
                return base.GetSingleXmlLongValue(XPath + TOTAL_TIME + VALUE);
            }
        }

        /// <summary>
        /// Forwards to the public GetAlarm so both entry points share one mapping.
        /// </summary>
        ComAlarm ISdtStatisticRx.GetAlarm(ESdtAlarmType sdtAlarm)
        {
            return this.GetAlarm(sdtAlarm);
        }

        public ComAlarm GetAlarm(ESdtAlarmType sdtAlarm)
        {
            string sdtAlarmTypeOfInterest = string.Empty;
            // Only SdtAlarmTypeSd maps to an element; other values pass an empty sub-element to
            // QueryAlarm.
            switch (sdtAlarm)
            {
                case ESdtAlarmType.SdtAlarmTypeSd:
                    // string.Concat with a single argument returns that same text, so the segment
                    // is /ServiceDisruption.
                    sdtAlarmTypeOfInterest = string.Concat(ALARM_SERVICE_DISRUPTION); break;
            }

            // The alarm object receives the document, this statistic path and the sub-element, and
            // reads from them itself.
            return new QueryAlarm(this.InputData, this.XPath, sdtAlarmTypeOfInterest);
        }
        #endregion
    }
    #endregion
}
