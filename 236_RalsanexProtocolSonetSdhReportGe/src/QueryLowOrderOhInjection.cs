/*
 * Exposes the low-order overhead bytes set up for injection in a report XML document, rooted at
 * the caller's path plus "/OhInjection". GetOhByte maps a byte selector to its element and reads
 * the value as an int; PathSignalLabel is read as an enum. SetOhByte, RestoreDefaultOhBytes,
 * GetAvailablePathSignalLabels and the PathSignalLabel setter each throw QueryException, so the
 * document is only ever read.
 */
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryLowOrderOhInjection : QueryBaseObject, ILowOrderOhInjection
    {
		private static string PATH_SIGNAL_LABEL = "/PathSignalLabel"; 
        /// <summary>
        /// Appended in the constructor; every query below starts from the OhInjection element.
        /// </summary>
        private static string LOP_OH_INJECTION = "/OhInjection";
        static private string OHBYTE_V5 = "/OhByteV5";
        static private string OHBYTE_J2 = "/OhByteJ2";
        static private string OHBYTE_Z6N2 = "/OhByteZ6N2";
        static private string OHBYTE_Z7Z4 = "/OhByteZ7Z4";

        internal QueryLowOrderOhInjection(XmlDocument inputData, string xPath)
            : base( inputData, xPath + LOP_OH_INJECTION)
        { }

		public EVtSignalLabelSdh PathSignalLabel
		{
			get
			{
                return (EVtSignalLabelSdh)GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE, typeof(EVtSignalLabelSdh));
			}
			set
			{
				QueryException queryException = new QueryException("QueryLopInjection", "The specify fonction are not suppesed to be called  : PathSignalLabel"); 
				throw queryException;
			}
		}
			
        /// <summary>
        /// Picks the element for J2, V5, Z6N2 or Z7Z4 and reads it as an int. For example, with a
        /// caller path of "/R", V5 queries "/R/OhInjection/OhByteV5" followed by VALUE. Any other
        /// selector leaves the segment empty and reads the OhInjection node plus VALUE.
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
    
		/// <summary>
		/// Always throws; byte values cannot be written through a report view.
		/// </summary>
		public void SetOhByte(ELowOrderOhByte ohByte, int ohByteValue)
		{
			QueryException queryException = new QueryException("QueryLowOrderOhInjection", "The specify fonction are not suppesed to be called  : SetOhByte");
			throw queryException;
		}

		/// <summary>
		/// Always throws; there is no default set to restore in a report.
		/// </summary>
		public void RestoreDefaultOhBytes()
		{
			QueryException queryException = new QueryException("QueryLowOrderOhInjection", "The specify fonction are not suppesed to be called  : RestoreDefaultOhBytes"); 
			throw queryException;
		}

		public ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
			QueryException queryException = new QueryException("QueryLopInjection", "The specify fonction are not suppesed to be called  : GetAvailablePathSignalLabels"); 
			throw queryException;
		}

    }
}
