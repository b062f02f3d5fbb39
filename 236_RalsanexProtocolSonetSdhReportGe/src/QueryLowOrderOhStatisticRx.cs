/*
 * Reads received low-order overhead byte values from a report XML document, under the caller's
 * path plus "/OhStatistic". GetOhByte maps the J2, V5, Z6N2 or Z7Z4 selector to its element and
 * parses the node as an int through the inherited helper. The class has no setters, so it only
 * reads.
 */
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryLowOrderOhStatisticRx : QueryBaseObject, ILowOrderOhStatisticRx
    {
        private static string LOP_OH_STATISTIC_RX = "/OhStatistic";
        static private string OHBYTE_V5 = "/OhByteV5";
        static private string OHBYTE_J2 = "/OhByteJ2";
        static private string OHBYTE_Z6N2 = "/OhByteZ6N2";
        static private string OHBYTE_Z7Z4 = "/OhByteZ7Z4";

        internal QueryLowOrderOhStatisticRx(XmlDocument inputData, string xPath)
            : base( inputData, xPath + LOP_OH_STATISTIC_RX)
        { }


        /// <summary>
        /// Any selector outside the four cases leaves the segment empty, so the int is read from
        /// the OhStatistic node plus VALUE.
        /// </summary>
        public int GetOhByte(ELowOrderOhByte ohByte)
		{
			string queryXPath = "";
			switch (ohByte)
			{
    
				case ELowOrderOhByte.LowOrderOhByteJ2:
					queryXPath = OHBYTE_J2;
					break;

				case ELowOrderOhByte.LowOrderOhByteV5:
					queryXPath = OHBYTE_V5;
					break;

				case ELowOrderOhByte.LowOrderOhByteZ6N2:
					queryXPath = OHBYTE_Z6N2;
					break;

                case ELowOrderOhByte.LowOrderOhByteZ7Z4:
					queryXPath = OHBYTE_Z7Z4;
					break;
			}
			return GetSingleXmlIntValue(XPath + queryXPath + VALUE);
		}        

    }
}
