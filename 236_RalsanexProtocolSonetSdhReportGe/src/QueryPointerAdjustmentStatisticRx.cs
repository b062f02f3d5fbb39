/*
 * Read-only view of received pointer adjustment statistics in report XML, rooted at the parent
 * path plus /PtrAdjStatistic. Four event kinds (pointer increments, decrements, new data flags and
 * normal new data flags) each sit under one node with Error/Count and Error/Second children.
 * Counts are exposed twice: as object through explicit interface members and as long through
 * public ones. Seconds are exposed as int. CurrentPointerValue and CumulativePointerOffset are
 * read as int from their own nodes.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryPointerAdjustmentStatisticRx : QueryBaseObject,
       IPointerAdjustmentStatisticRx
    {
        private static string PTR_ADJ_STATS_RX = "/PtrAdjStatistic";
        /// <summary>
        /// Count and second paths already name the leaf element, so their getters read them without
        /// appending VALUE; only the current pointer value and the cumulative offset add it.
        /// </summary>
        private static string POINTER_INCREMENT_COUNT = "/PointerIncrementCount/Error/Count";
        private static string POINTER_DECREMENT_COUNT = "/PointerDecrementCount/Error/Count";
        private static string CURRENT_POINTER_VALUE = "/CurrentPointerValue";
        private static string CUMULATIVE_POINTER_OFFSET = "/CumulativePointerOffset";
        /// <summary>
        /// Seconds sit beside the counts: /PointerIncrementCount/Error/Count and
        /// /PointerIncrementCount/Error/Second share the same Error parent.
        /// </summary>
        private static string POINTER_INCREMENT_SECONDS = "/PointerIncrementCount/Error/Second";
        private static string POINTER_DECREMENT_SECONDS = "/PointerDecrementCount/Error/Second";
        private static string NEW_DATA_FLAG_COUNT = "/NewDataFlagCount/Error/Count";
        private static string NEW_DATA_FLAG_SECONDS = "/NewDataFlagCount/Error/Second";
        private static string NORMAL_NEW_DATA_FLAG_COUNT = "/NormalNewDataFlagCount/Error/Count";
        private static string NORMAL_NEW_DATA_FLAG_SECONDS = "/NormalNewDataFlagCount/Error/Second";
            internal QueryPointerAdjustmentStatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PTR_ADJ_STATS_RX)
        {
        }
       
        #region IPointerAdjustmentStatisticRx Members

        /// <summary>
        /// With parent /Report/Ptr this reads
        /// /Report/Ptr/PtrAdjStatistic/NormalNewDataFlagCount/Error/Second as an int.
        /// </summary>
        public int PointerWithNormalNDFSeconds
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + NORMAL_NEW_DATA_FLAG_SECONDS);
            }
        }

         /// <summary>
         /// Interface callers get the raw GetSingleXmlValue result typed as object; class callers
         /// get the long read below.
         /// </summary>
         object IPointerAdjustmentStatisticRx.PointerWithNormalNDFCount
        {
            get
            {
                return GetSingleXmlValue(this.XPath + NORMAL_NEW_DATA_FLAG_COUNT);
            }
        }

/// <summary>
/// Counts are read with the long helper and seconds with the int helper, so a count and its seconds
/// may come back in different numeric types.
/// </summary>
public long PointerWithNormalNDFCount
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + NORMAL_NEW_DATA_FLAG_COUNT);
            }
        }

        public int PointerWithNDFSeconds
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + NEW_DATA_FLAG_SECONDS);
            }
        }

        public  int PointerDecrementSeconds
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + POINTER_DECREMENT_SECONDS);
            }
        }

         object IPointerAdjustmentStatisticRx.PointerIncrementCount
        {
            get
            {
                return GetSingleXmlValue(this.XPath + POINTER_INCREMENT_COUNT);
            }
        }

public long PointerIncrementCount
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + POINTER_INCREMENT_COUNT);
            }
        }

         object IPointerAdjustmentStatisticRx.PointerWithNDFCount
        {
            get
            {
                return GetSingleXmlValue(this.XPath + NEW_DATA_FLAG_COUNT);
            }
        }

public long PointerWithNDFCount
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + NEW_DATA_FLAG_COUNT);
            }
        }

        /// <summary>
        /// Unlike the counts, this node is followed by VALUE and read as int.
        /// </summary>
        public  int CumulativePointerOffset
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + CUMULATIVE_POINTER_OFFSET + VALUE);
            }
        }

        public int PointerIncrementSeconds
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + POINTER_INCREMENT_SECONDS);
            }
        }

         object IPointerAdjustmentStatisticRx.PointerDecrementCount
        {
            get
            {
                return GetSingleXmlValue(this.XPath + POINTER_DECREMENT_COUNT);
            }
        }

public long PointerDecrementCount
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + POINTER_DECREMENT_COUNT);
            }
        }

        /// <summary>
        /// This uses the same node name and read as
        /// QueryPointerAdjustmentStatisticTx.CurrentPointerValue; the two differ only by the parent
        /// path.
        /// </summary>
        public  int CurrentPointerValue
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + CURRENT_POINTER_VALUE + VALUE);
            }
        }
        #endregion
    }
}
