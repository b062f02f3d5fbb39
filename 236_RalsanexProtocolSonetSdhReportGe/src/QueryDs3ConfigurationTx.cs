namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query Query Ds3 Configuration Tx
    /// </summary>
    public class QueryDs3ConfigurationTx : QueryBaseConfiguration, IDs3ConfigurationTx
    {
        #region Constants

        /// <summary>
        /// The constructor appends this segment to the caller's path, so this view reads the
        /// Configuration child of the transmit element.
        /// </summary>
        private static string DS3_CONFIG_TX = "/Configuration";
        private static string FRAMING = "/Framing";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs3ConfigurationTx
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs3ConfigurationTx(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS3_CONFIG_TX)
        {
        }

        #endregion

        #region IDs3ConfigurationTx Members

        /// <summary>
        /// Gets or sets the framing.
        /// </summary>
        /// <value>The framing.</value>
        public EDs3Framing Framing
        {
            get
            {
                // The path is the element path, then Framing, then VALUE; the stored value is read
                // as an index into EDs3Framing.
                int valueIndex = GetSingleXmlEnumValue(
                    this.XPath + FRAMING + VALUE,
                    typeof(EDs3Framing));
                // A stored number outside EDs3Framing throws a QueryException before the cast.
                return (EDs3Framing)valueIndex;
            }
            set
            {
                // The report is read-only, so writing the framing always throws a QueryException.
                throw new QueryException("QueryDs3ConfigurationTx", "The specify fonction are not suppesed to be called  : Framing");
            }
        }

        #endregion

        #region IDs3ConfigurationTx Members


        /// <summary>
        /// The report does not keep the list of possible framings, so this always throws.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            throw new QueryException("QueryDs3ConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
        }

        #endregion
    }
}
