/*
 * Read-only view of an optical connector's transmit statistics in report XML, rooted at the parent
 * path plus /Statistic. OutputStatus reads a bool and LaserWavelengthDetected reads an integer for
 * ELaserWavelength. Each value comes from this.XPath plus node name plus VALUE, and there are no
 * setters.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryOpticalConnectorStatisticTx : QueryBaseObject,
       IOpticalConnectorStatisticTx
   {
        /// <summary>
        /// This uses the same node name as the receive-side statistic class; the two differ only by
        /// the parent path passed in.
        /// </summary>
        private const string OPCTICAL_CONN_STATISTIC_TX = "/Statistic";
        private const string OUTPUT_STATUS = "/OutputStatus";
        private const string LASER_WAVELENGTH = "/LaserWavelength";

        internal QueryOpticalConnectorStatisticTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + OPCTICAL_CONN_STATISTIC_TX)
        {
        }

        #region IOpticalConnectorStatisticTx Members

        public bool OutputStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + OUTPUT_STATUS + VALUE);
            }
        }

        /// <summary>
        /// Like the configuration getter, this one checks the read value against ELaserWavelength
        /// and throws QueryException when it is not a defined member.
        /// </summary>
        public ELaserWavelength LaserWavelengthDetected
        {
            get
            {
                // The node is read once for the Enum.IsDefined test and again for the cast that is
                // returned.
                if (Enum.IsDefined(typeof(ELaserWavelength), GetSingleXmlEnumValue(this.XPath + LASER_WAVELENGTH + VALUE,
                        typeof(ELaserWavelength))) == true)
                {
                    return (ELaserWavelength)GetSingleXmlEnumValue(this.XPath + LASER_WAVELENGTH + VALUE,
                        typeof(ELaserWavelength));
                }
                else
                    throw new QueryException("QueryOpticalConnectorStatisticTx.LaserWavelengthDetected",
                        "Undefined enum value");
            }
        }
        #endregion
    }
}
