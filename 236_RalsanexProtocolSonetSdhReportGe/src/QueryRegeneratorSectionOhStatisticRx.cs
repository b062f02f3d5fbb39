/*
 * Reads received regenerator section overhead byte values for one timeslot from a report XML
 * document, through IRegeneratorSectionOhStatisticRx. It uses the same byte element names as
 * QueryRegeneratorSectionOhInjection but is rooted at RsOhStatistic. The constructor selects the
 * node by its timeslot attribute. GetOhByte turns an overhead-byte enum value into a child element
 * path and reads it as an int; the class has no write members.
 */
using System;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryRegeneratorSectionOhStatisticRx : QueryBaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRx
    {

        #region module constants
        /// <summary>
        /// Root element for received overhead statistics; the constructor appends a timeslot
        /// predicate.
        /// </summary>
        private static String RS_OH_STATS_RX = "/RsOhStatistic";
        /// <summary>
        /// Child element names per overhead byte, matching those of the injection reader.
        /// </summary>
        private static String OH_BYTE_A1 = "/OhByteA1";
        private static String OH_BYTE_A2 = "/OhByteA2";
        private static String OH_BYTE_J0Z0 = "/OhByteJ0Z0";
        private static String OH_BYTE_B1 = "/OhByteB1";
        private static String OH_BYTE_E1 = "/OhByteE1";
        private static String OH_BYTE_F1 = "/OhByteF1";
        private static String OH_BYTE_D1 = "/OhByteD1";
        private static String OH_BYTE_D2 = "/OhByteD2";
        private static String OH_BYTE_D3 = "/OhByteD3";
        #endregion
        #region module constructors

        internal QueryRegeneratorSectionOhStatisticRx(XmlDocument inputData, String xPath, int timeslotId) : base(inputData, xPath + RS_OH_STATS_RX + "[@timeslot='" + timeslotId + "']") { }
        #endregion
        #region public methods

        /// <summary>
        /// Uses the same mapping as the injection reader; the result is the int the base reader
        /// takes from the chosen element plus VALUE.
        /// </summary>
        public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte)
        {
            String ohByteOfInterest = "";
            // An enum value outside the nine cases leaves the segment empty, so the read targets
            // XPath + VALUE.
            switch (ohByte)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteA1:
                    ohByteOfInterest = OH_BYTE_A1; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteA2:
                    ohByteOfInterest = OH_BYTE_A2; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteB1:
                    ohByteOfInterest = OH_BYTE_B1; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteD1:
                    ohByteOfInterest = OH_BYTE_D1; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteD2:
                    ohByteOfInterest = OH_BYTE_D2; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteD3:
                    ohByteOfInterest = OH_BYTE_D3; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteE1:
                    ohByteOfInterest = OH_BYTE_E1; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteF1:
                    ohByteOfInterest = OH_BYTE_F1; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte.RegSectionOhByteJ0Z0:
                    ohByteOfInterest = OH_BYTE_J0Z0; break;
            }
            return base.GetSingleXmlIntValue(XPath + ohByteOfInterest + VALUE);
        }
        #endregion
    } 
}
