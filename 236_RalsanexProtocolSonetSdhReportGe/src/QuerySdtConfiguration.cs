/*
 * Reads the SDT configuration stored in a report XML document, through ISdtConfigurationRx. The
 * public constructor roots the object at the caller's path plus /SdtConfiguration, and each getter
 * appends an element path and VALUE before calling a typed base reader. Layer and Trigger are
 * stored as lists and read only from the item whose Index is 1. Every setter and both GetAvailable
 * methods throw QueryException.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve SDT configuration
    /// </summary>
    public class QuerySdtConfiguration : QueryBaseObject, ISdtConfigurationRx
    {
        #region Local constant

        /// <summary>
        /// Root segment appended by the constructor; every configuration read is built below it.
        /// </summary>
        private static string STATISTIC = "/SdtConfiguration";
        /// <summary>
        /// ActiveDataPath keeps its text in a /String child, so this segment sits between that
        /// element and VALUE.
        /// </summary>
        private static String STRING = "/String";
        private static String ACTIVE_DATA_PATH = "/ActiveDataPath";
        private static String LAYER = "/Layer";
        private static String NO_DEFECT_TIME = "/NoDefectTime";
        private static String TEST_PERIOD = "/TestPeriod";
        private static String TRIGGER = "/Trigger";
        /// <summary>
        /// Picks the list entry whose Index attribute is 1; Layer and Trigger ignore any later
        /// items.
        /// </summary>
        private static String ITEM_1 = "/List/Item [@Index='1']";
        #endregion

        #region Public Constructor
        /// <summary>
        /// Public, unlike the internal constructors of the regenerator section readers, so code
        /// outside the assembly can create it.
        /// </summary>
        public QuerySdtConfiguration(XmlDocument inputData, string xPath)
            : base(inputData, xPath + STATISTIC)
        {
        }
        #endregion

        #region Public Property
        public string ActiveDataPath
        {
            get
            {
                // Example: the query is XPath + /ActiveDataPath/String + VALUE.
                return GetSingleXmlValue(XPath + ACTIVE_DATA_PATH + STRING + VALUE);
            }
        }

        public ESdtLayer Layer
        {
            get
            {
                // Reads the first Layer list item and casts the base reader's int to ESdtLayer.
                return (ESdtLayer)GetSingleXmlEnumValue(XPath + LAYER + ITEM_1 + VALUE, typeof(ESdtLayer));
            }
            set
            {
                // Writing is rejected with QueryException.
                QueryException ex = new QueryException("QuerySdtConfiguration", "The specify property are not supposed to be called  : Layer");
                throw ex;
            }
        }

        public int NoDefectTime
        {
            get
            {
                // Read as an int through the base reader.
                return GetSingleXmlIntValue(XPath + NO_DEFECT_TIME + VALUE);
            }
            set
            {
                QueryException ex = new QueryException("QuerySdtConfiguration", "The specify property are not supposed to be called  : NoDefectTime");
                throw ex;
            }
        }

        public int TestPeriod
        {
            get
            {
                // Read as an int through the base reader.
                return GetSingleXmlIntValue(XPath + TEST_PERIOD + VALUE);
            }
            set
            {
                QueryException ex = new QueryException("QuerySdtConfiguration", "The specify property are not supposed to be called  : TestPeriod");
                throw ex;
            }
        }

        public ESdtTrigger Trigger
        {
            get
            {
                // Reads the first Trigger list item and casts the int to ESdtTrigger.
                return (ESdtTrigger)GetSingleXmlEnumValue(XPath + TRIGGER + ITEM_1 + VALUE, typeof(ESdtTrigger));
            }
            set
            {
                QueryException ex = new QueryException("QuerySdtConfiguration", "The specify property are not supposed to be called  : Trigger");
                throw ex;
            }
        }

        public ComSdtLayerList GetAvailableLayers()
        {
            // Throws QueryException; no layer list is read.
            QueryException ex = new QueryException("QuerySdtConfiguration", "The specify fonction are not supposed to be called  : GetAvailableLayers");
            throw ex;
        }

        public ComSdtTriggerList GetAvailableTriggers()
        {
            // Throws QueryException; no trigger list is read.
            QueryException ex = new QueryException("QuerySdtConfiguration", "The specify fonction are not supposed to be called  : GetAvailableTriggers");
            throw ex;
        }

        #endregion

    }
}
