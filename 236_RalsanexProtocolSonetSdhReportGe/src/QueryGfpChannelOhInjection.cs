/*
 * Reads a GFP channel's overhead-injection fields from an XML report. The constructor builds one
 * node path per frame. It adds "/OhInjection" and an attribute predicate that selects the element
 * whose frame attribute equals the given frame string. Each property then reads an int from a
 * child element of that node plus the base class's VALUE suffix. All setters and
 * RestoreToConfiguredOh throw QueryException, so the object only reports the values.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject   = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelOhInjection : QueryBaseObject, Instrument.IGfpChannelOhInjection
    {
        /// <summary>
        /// Node name plus child element names. Each starts with '/' so they can be joined by plain
        /// concatenation.
        /// </summary>
        private static string GFP_OH_INJECTION = "/OhInjection";
        private static string OHPTI = "/OhPti";
        private static string OHPFI = "/OhPfi";
        private static string OHEXI = "/OhExi";
        private static string OHUPI = "/OhUpi";
        private static string OHCID = "/OhCid";
        private static string OHSPARE = "/OhSpare";

        internal QueryGfpChannelOhInjection(
            System.Xml.XmlDocument inputData, 
            string xPath, 
            string frame) 
            :   base(
                    inputData,                                                              
                    xPath + GFP_OH_INJECTION + "[@frame='" + frame + "']")
        {}

        public int Pfi
        {
            get
            {
                // PFI is read as an int from the frame-selected overhead node.
                return GetSingleXmlIntValue(XPath + OHPFI + VALUE);
            }
            set
            {
                // A report can only be read, so assigning this property always throws a
                // QueryException naming the class and property.
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Pfi");
                throw ouch;
            }

        }

        public void RestoreToConfiguredOh()
        {
            // Nothing in a report can be restored, so this always throws.
            QueryException ouch = new QueryException(
                "QueryGfpChannelOhInjection",
                "The specify fonction are not suppesed to be called  : RestoreToConfiguredOh");
            throw ouch;
        }

        public int Spare
        {
            get
            {
                // Spare, EXI, UPI, CID and PTI below follow the same int read under the
                // frame-selected node.
                return GetSingleXmlIntValue(XPath + OHSPARE + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Spare");
                throw ouch;
            }

        }

        public int Exi
        {
            get
            {
                return GetSingleXmlIntValue(XPath + OHEXI + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Exi");
                throw ouch;
            }

        }

        public int Upi
        {
            get
            {
                return GetSingleXmlIntValue(XPath + OHUPI + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Upi");
                throw ouch;
            }

        }

        public int Cid
        {
            get
            {
                return GetSingleXmlIntValue(XPath + OHCID + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Cid");
                throw ouch;
            }

        }

        public int Pti
        {
            get
            {
                return GetSingleXmlIntValue(XPath + OHPTI + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelOhInjection",
                    "The specify fonction are not suppesed to be called  : Pti");
                throw ouch;
            }

        }
    }
}
