/*
 * Reads the SDT injection measurement status from a report XML document through ISdtInjectionRx,
 * rooted at the caller's path plus /SdtInjection. MeasurementStatus is read as a boolean through
 * the base reader, and its setter throws QueryException.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve SDT injection
    /// </summary>
    public class QuerySdtInjection : QueryBaseObject, ISdtInjectionRx
    {
        #region Local constant
        private static string INJECTION = "/SdtInjection";
        private static String MEASUREMENT_STATUS = "/MeasurementStatus";

        #endregion

        #region Public Constructor
        public QuerySdtInjection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + INJECTION)
        {
        }
        #endregion

        #region Public Property
        public bool MeasurementStatus
        {
            get
            {
                // The query is XPath + /MeasurementStatus + VALUE.
                return GetSingleXmlBoolValue(XPath + MEASUREMENT_STATUS + VALUE);
            }
            set
            {
                // Writing is rejected with QueryException.
                QueryException ex = new QueryException("QuerySdtConfiguration", "The specify property are not supposed to be called  : MeasurementStatus");
                throw ex;
            }
        }
        #endregion
    }
}
