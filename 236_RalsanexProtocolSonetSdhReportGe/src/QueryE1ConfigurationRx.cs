namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query Query E1 Configuration Rx
    /// </summary>
    public class QueryE1ConfigurationRx : QueryBaseConfiguration, IE1ConfigurationRx 
    {
        #region Constants

        /// <summary>
        /// The constructor appends this segment to the caller's path, so this view reads the
        /// Configuration child of the receive element.
        /// </summary>
        private static string E1_CONFIG_RX = "/Configuration";
        private static string FRAMING = "/Framing";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryE1ConfigurationRx
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryE1ConfigurationRx(XmlDocument inputData, string xPath) :
            base(inputData, xPath + E1_CONFIG_RX)
        {
        }

        #endregion

        #region IE1ConfigurationRx Members

        /// <summary>
        /// Gets or sets the framing.
        /// </summary>
        /// <value>The framing.</value>
        public EE1Framing Framing
        {
            get
            {
                // The path is the element path, then Framing, then VALUE; the stored value is read
                // as an index into EE1Framing.
                int valueIndex = GetSingleXmlEnumValue(
                    this.XPath + FRAMING + VALUE,
                    typeof(EE1Framing));
                // A stored number outside EE1Framing throws a QueryException before the cast.
                return (EE1Framing)valueIndex;
            }
            set
            {
                // The report is read-only, so writing the framing always throws.
                throw new QueryException("QueryE1ConfigurationRx", "The specify fonction are not suppesed to be called  : Framing");
            }
        }
        #endregion

        #region IE1ConfigurationRx Members


        public ComFramingList GetAvailableFramings()
        {
            // The report does not keep the list of possible framings, so this always throws.
            throw new QueryException("QueryE1ConfigurationRx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
        }

        #endregion
    }


}
