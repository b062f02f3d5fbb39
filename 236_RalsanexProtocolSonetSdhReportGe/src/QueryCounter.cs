/*
 * Reads one counter's per-second rate and running total from a report node. The constructor
 * appends the counter's name to the path, and each value is read as a long from a fixed child
 * under CounterContainer. The ICounter members return the same values boxed as object.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    /// <summary>
    /// Counter query class
    /// </summary>
	public class QueryCounter : Query, ICounter
	{
        private static string LAST_SECOND = "/CounterContainer/CountRate";
        /// <summary>
        /// Unlike the other query classes here, these paths are used without VALUE appended.
        /// </summary>
        private static string TOTAL = "/CounterContainer/Counter";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputData">Input data</param>
        /// <param name="xPath">XPath</param>
        /// <param name="name">Counter field name</param>
        public QueryCounter(XmlDocument inputData, string xPath, string name)
            : base(inputData, xPath + name)
        {
        }

        #region ICounter Members

        object ICounter.LastSecondCount
        {
            get
            {
                return LastSecondCount;
            }
        }

        /// <summary>
        /// Counter's last second count
        /// </summary>
        public long LastSecondCount
        {
            get
            {
                // For xPath "/Stats" and name "/ErrorB3", this reads
                // "/Stats/ErrorB3/CounterContainer/CountRate".
                return GetSingleXmlLongValue(XPath + LAST_SECOND);
            }
        }
        
        object ICounter.TotalCount
        {
            get
            {
                return TotalCount;
            }
        }

        /// <summary>
        /// Counter's total count
        /// </summary>
        public long TotalCount
        {
            get
            {
                return GetSingleXmlLongValue(XPath + TOTAL);
            }
        }

        #endregion
    }
}
