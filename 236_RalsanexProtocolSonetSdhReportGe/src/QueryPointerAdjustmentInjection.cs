/*
 * Read-only view of pointer adjustment injection settings in report XML, rooted at the parent path
 * plus /PtrAdjInjection. Three properties read the increment count, decrement count and new
 * pointer value as int, and one reads the new data flag status as bool. Each value is read at
 * this.XPath plus node name plus VALUE. SendPointerIncrement and SendPointerDecrement throw
 * QueryException, as does every setter.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryPointerAdjustmentInjection : QueryBaseObject,
       IPointerAdjustmentInjection
    {
        /// <summary>
        /// The PtrAdjInjection root differs from the statistic classes, which use /PtrAdjStatistic.
        /// </summary>
        private static string PTR_ADJ_INJECTION = "/PtrAdjInjection";
        /// <summary>
        /// These node names end in CountValue, unlike the receive-side statistic paths, which end
        /// in /Error/Count.
        /// </summary>
        private static string POINTER_INCREMENT_COUNT = "/PointerIncrementCountValue";
        private static string POINTER_DECREMENT_COUNT = "/PointerDecrementCountValue";
        private static string NEW_POINTER_VALUE = "/NewPointerValue";
        private static string NEW_DATA_FLAG_STATUS = "/NewDataFlagStatus";


        internal QueryPointerAdjustmentInjection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PTR_ADJ_INJECTION)
        {
        }

        #region IPointerAdjustmentInjection Members

        public void SendNewPointerValue()
        {
        }

        /// <summary>
        /// Throws on every call, so no pointer action is triggered through this view.
        /// </summary>
        public void SendPointerDecrement()
        {
            QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                "The specify fonction are not suppesed to be called  : SendPointerDecrement");
            throw exc;
        }

        public void SendPointerIncrement()
        {
            QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                "The specify fonction are not suppesed to be called  : SendPointerIncrement");
            throw exc;
        }

        /// <summary>
        /// For parent /Report/Ptr this reads /Report/Ptr/PtrAdjInjection/PointerIncrementCountValue
        /// followed by VALUE, as an int.
        /// </summary>
        public int PointerIncrementCount
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + POINTER_INCREMENT_COUNT + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                    "The specify fonction are not suppesed to be called  : PointerIncrementCount");
                throw exc;
            }
        }

        /// <summary>
        /// The value is read as bool; assigning throws before the document is touched.
        /// </summary>
        public bool NewDataFlagStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + NEW_DATA_FLAG_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                    "The specify fonction are not suppesed to be called  : NewDataFlagStatus");
                throw exc;
            }
        }

        /// <summary>
        /// The value is read as int with no range check here, and the setter throws like the
        /// others.
        /// </summary>
        public int NewPointerValue
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + NEW_POINTER_VALUE + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                    "The specify fonction are not suppesed to be called  : NewPointerValue");
                throw exc;
            }
        }

        /// <summary>
        /// Mirrors PointerIncrementCount but reads the decrement node.
        /// </summary>
        public int PointerDecrementCount
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + POINTER_DECREMENT_COUNT + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPointerAdjustmentInjection",
                    "The specify fonction are not suppesed to be called  : PointerDecrementCount");
                throw exc;
            }
        }
        #endregion
    }
}
