/*
 * Read-only view of transmitted pointer adjustment statistics in report XML, rooted at the parent
 * path plus /PtrAdjStatistic. It exposes only CurrentPointerValue, read as int from
 * CurrentPointerValue plus VALUE.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryPointerAdjustmentStatisticTx : QueryBaseObject,
       IPointerAdjustmentStatisticTx
    {
        private static string PTR_ADJ_STATS_TX = "/PtrAdjStatistic";
        private static string CURRENT_POINTER_VALUE = "/CurrentPointerValue";
        internal QueryPointerAdjustmentStatisticTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PTR_ADJ_STATS_TX)
        {
        }

        #region IPointerAdjustmentStatisticTx Members

        /// <summary>
        /// No setter exists, so the interface member is get-only here.
        /// </summary>
        public int CurrentPointerValue
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + CURRENT_POINTER_VALUE + VALUE);
            }
        }
        #endregion
    }
}
