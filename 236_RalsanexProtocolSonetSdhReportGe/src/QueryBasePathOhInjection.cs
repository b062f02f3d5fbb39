/*
 * Read-only view of the path overhead bytes and the path signal label configured for injection.
 * GetOhByte maps each EPathOhByte member to its node name, such as /OhByteJ1, and reads the
 * integer stored at XPath + name + VALUE. Setting bytes, restoring defaults, listing labels and
 * the label setter all throw QueryException.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public abstract class QueryBasePathOhInjection : QueryBaseObject, IBasePathOhInjection
    {
        #region Variables

        private string PATH_SIGNAL_LABEL = "/PathSignalLabel";
        /// <summary>
        /// Each name pairs with one case in GetOhByte, so adding a byte needs both a field and a
        /// case.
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

        internal QueryBasePathOhInjection(XmlDocument inputData, string xPath) : base(inputData, xPath)
        {
        }

        #region IBasePathOhInjection Members

        public EPathSignalLabelSdh PathSignalLabel
        {
            get
            {
                // The label is read as an integer through EPathSignalLabelSdh and cast back to
                // that enum.
                int value = GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE, typeof(EPathSignalLabelSdh));
                return (EPathSignalLabelSdh)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : PathSignalLabel");
                throw exception;
            }
        }

        public int GetOhByte(EPathOhByte ohByte)
        {
            // Stays empty for any enum value that is not listed, which makes the read target XPath
            // + VALUE.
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
            // For PathOhByteJ1 and base path "/Oh", the value is read as an int from
            // "/Oh/OhByteJ1" followed by VALUE.
            return GetSingleXmlIntValue(XPath + ohBytexPath + VALUE);
        }

        public void SetOhByte(EPathOhByte ohByte, int ohByteValue)
        {
            QueryException exception = new QueryException("QueryBasePathOhInjection", "The specify fonction are not suppesed to be called  : SetOhByte");
            throw exception;
        }

        public void RestoreDefaultOhBytes()
        {
            // Throws like the setters, since this type never modifies the document.
            QueryException exception = new QueryException("QueryBasePathOhInjection", "The specify fonction are not suppesed to be called  : RestoreDefaultOhBytes");
            throw exception;
        }

        public ComPathSignalLabelList GetAvailablePathSignalLabels()
        {
            QueryException exception = new QueryException("QueryBasePathOhInjection", "The specify fonction are not suppesed to be called  : GetAvailablePathSignalLabels");
            throw exception;
        }

        #endregion
    }
}
