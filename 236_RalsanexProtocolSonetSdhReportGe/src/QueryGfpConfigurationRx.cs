/*
 * Reads receive-side GFP configuration, the extension mode and the CDF UPI, from an XML report.
 * The constructor appends "/Configuration" to the caller's XPath. Each getter reads an enum stored
 * as int at path + element + VALUE and casts it to the instrument enum. Setters and the two list
 * methods always throw QueryException, so the object is read-only.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject   = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Derives from QueryBaseConfiguration, which supplies XPath, VALUE and the read helpers used
    /// here.
    /// </summary>
    public class QueryGfpConfigurationRx : QueryBaseConfiguration, Instrument.IGfpConfigurationRx
    {
        private static string GFP_CONFIG_RX = "/Configuration";
        private static string CDF_UPI = "/CdfUpi";
        private static string EXTENSION_MODE = "/ExtensionMode";
        
        /// <summary>
        /// Example: xPath "/R/Gfp" gives "/R/Gfp/Configuration", and ExtensionMode then reads
        /// "/R/Gfp/Configuration/ExtensionMode" + VALUE.
        /// </summary>
        internal QueryGfpConfigurationRx(
            System.Xml.XmlDocument inputData, string xPath) : base(   inputData,              xPath + GFP_CONFIG_RX)
        {}

        public Instrument.ComGfpExiList GetAvailableExtensionModes()
        {
            // Lists of choices cannot come from a report, so both GetAvailable methods throw.
            QueryException ouch = new QueryException(
                "QueryGfpConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailableExtensionModes");
            throw ouch;
        }

        public Instrument.ComGfpCdfUpiList GetAvailableCdfUpis()
        {
            QueryException ouch = new QueryException(
                "QueryGfpConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailableCdfUpis");
            throw ouch;
        }

        public Instrument.EGfpExi ExtensionMode 
        {
            get { 
                // The helper is given EGfpExi as the target type and returns an int, which is cast
                // back to EGfpExi.
                int result = GetSingleXmlEnumValue(XPath + EXTENSION_MODE + VALUE, typeof (Instrument.EGfpExi));
                return (Instrument.EGfpExi) result;
            }
            set
            {
                // Writing is unsupported, so assignment throws a QueryException naming the class.
                QueryException ouch = new QueryException(
                    "QueryGfpConfigurationRx", 
                    "The specify fonction are not suppesed to be called  : ExtensionMode");
                throw ouch;
            }
        } 
        
        public Instrument.EGfpCdfUpi CdfUpi
        {
            get
            {
                // Same pattern as ExtensionMode, with EGfpCdfUpi as the target type.
                int result = GetSingleXmlEnumValue(XPath + CDF_UPI + VALUE, typeof (Instrument.EGfpCdfUpi));
                return (Instrument.EGfpCdfUpi) result;
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpConfigurationRx",
                    "The specify fonction are not suppesed to be called  : ExtensionMode");
                throw ouch;
            }           
        }
    }
}
