/*
 * Reads received path overhead byte values from a report node. It uses the same byte-to-node
 * mapping as the injection-side class, but has no signal label and no setters. GetOhByte turns an
 * EPathOhByte into a node suffix and reads the integer at XPath + suffix + VALUE.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public abstract class QueryBasePathOhStatisticRx : QueryBaseObject, IBasePathOhStatisticRx
    {
        #region Variables

        /// <summary>
        /// These names must match the node names in the report, and each one is used by exactly one
        /// switch case.
        /// </summary>
        private string OH_BYTE_C2 = "/OhByteC2";
        private string OH_BYTE_B3 = "/OhByteB3";
        private string OH_BYTE_F2 = "/OhByteF2";
        private string OH_BYTE_G1 = "/OhByteG1";
        private string OH_BYTE_H4 = "/OhByteH4";
        private string OH_BYTE_J1 = "/OhByteJ1";
        private string OH_BYTE_Z3F3 = "/OhByteZ3F3";
        private string OH_BYTE_Z4K3 = "/OhByteZ4K3";
        private string OH_BYTE_Z5N1 = "/OhByteZ5N1";

        #endregion

        internal QueryBasePathOhStatisticRx(XmlDocument inputData, string xPath) : base(inputData, xPath)
        {
        }

        #region IBasePathOhStatisticRx Members

        public int GetOhByte(EPathOhByte ohByte)
        {
            // Any enum value outside the nine cases leaves the suffix empty.
            string ohBytexPath = "";
            switch (ohByte)
            {
                case EPathOhByte.PathOhByteB3:
                    ohBytexPath = OH_BYTE_B3;
                    break;
                case EPathOhByte.PathOhByteC2:
                    ohBytexPath = OH_BYTE_C2;
                    break;
                case EPathOhByte.PathOhByteF2:
                    ohBytexPath = OH_BYTE_F2;
                    break;
                case EPathOhByte.PathOhByteG1:
                    ohBytexPath = OH_BYTE_G1;
                    break;
                case EPathOhByte.PathOhByteH4:
                    ohBytexPath = OH_BYTE_H4;
                    break;
                case EPathOhByte.PathOhByteJ1:
                    ohBytexPath = OH_BYTE_J1;
                    break;
                case EPathOhByte.PathOhByteZ3F3:
                    ohBytexPath = OH_BYTE_Z3F3;
                    break;
                case EPathOhByte.PathOhByteZ4K3:
                    ohBytexPath = OH_BYTE_Z4K3;
                    break;
                case EPathOhByte.PathOhByteZ5N1:
                    ohBytexPath = OH_BYTE_Z5N1;
                    break;
            }
            // For PathOhByteB3 and base path "/RxOh", the integer comes from "/RxOh/OhByteB3"
            // followed by VALUE.
            return GetSingleXmlIntValue(XPath + ohBytexPath + VALUE);
        }
        #endregion
    }
}
