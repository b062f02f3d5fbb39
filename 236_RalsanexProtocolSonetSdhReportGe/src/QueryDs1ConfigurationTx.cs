namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query Query Ds1 Configuration Tx
    /// </summary>
    public class QueryDs1ConfigurationTx : QueryBaseConfiguration, IDs1ConfigurationTx    {
        #region Constants

        /// <summary>
        /// The constructor appends this segment to the caller's path, so this view reads the
        /// Configuration child of the transmit element the caller points at.
        /// </summary>
        private static string DS1_CONFIG_TX = "/Configuration";
        private static string FRAMING = "/Framing";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs1ConfigurationTx
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs1ConfigurationTx(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS1_CONFIG_TX)
        {
        }

        #endregion

        #region IDs1ConfigurationTx Members

        /// <summary>
        /// Gets or sets the framing.
        /// </summary>
        /// <value>The framing.</value>
        public EDs1Framing Framing
        {
            get
            {
                // The path is built as the element path, then the Framing segment, then the VALUE
                // suffix; the value is read as an index into EDs1Framing.
                int valueIndex = GetSingleXmlEnumValue(
                    this.XPath + FRAMING + VALUE,
                    typeof(EDs1Framing));
                // A stored number outside EDs1Framing throws a QueryException before the cast.
                return (EDs1Framing)valueIndex;
            }
            set
            {
                // The report is read-only, so writing the framing always throws a QueryException.
                throw new QueryException("QueryDs1ConfigurationTx", "The specify fonction are not suppesed to be called  : Framing");
            }
        }
        #endregion

        #region IDs1ConfigurationTx Members


        /// <summary>
        /// The report does not keep the list of possible framings, so this always throws.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            throw new QueryException("QueryDs1ConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
        }

        #endregion
    }


}
