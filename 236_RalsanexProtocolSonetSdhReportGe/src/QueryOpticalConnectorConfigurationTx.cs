/*
 * Read-only view of an optical connector's transmit configuration held in report XML. The
 * constructor appends /Configuration to the parent path. Each getter builds this.XPath plus node
 * name plus the base VALUE suffix and reads it through a typed base helper: bool for the laser
 * status and an enum integer for the wavelength. Every setter and GetAvailableLaserWavelengths
 * throw QueryException, so callers can query settings but never change or list them.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryOpticalConnectorConfigurationTx :
        QueryBaseConfiguration,
        IOpticalConnectorConfigurationTx
    {
        private static string OPTICAL_CONN_CONFIG_TX = "/Configuration";
        private static string LASER_WAVE_LENGTH = "/LaserWavelength";
        private static string LASER_STATUS = "/LaserStatus";

        /// <summary>
        /// With a parent path /Report/OptTx the base receives /Report/OptTx/Configuration, and the
        /// getters append their node name and VALUE to this.XPath.
        /// </summary>
        internal QueryOpticalConnectorConfigurationTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + OPTICAL_CONN_CONFIG_TX)
        {
        }

        #region IOpticalConnectorConfigurationTx Members

        public ELaserWavelength LaserWavelength
        {
            get
            {
                // The stored value is read as the integer of ELaserWavelength and cast back; a
                // value outside the enum throws a QueryException.
                int laserWaveLength = GetSingleXmlEnumValue(this.XPath + LASER_WAVE_LENGTH + VALUE,
                    typeof(ELaserWavelength));
                return (ELaserWavelength)laserWaveLength;
            }
            // Assigning any value throws, so nothing in the document is changed.
            set
            {
                QueryException exc = new QueryException("QueryOpticalConnectorConfigurationTx",
                    "The specify fonction are not suppesed to be called  : LaserWavelength");
                throw exc;
            }
        }

        public bool LaserStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + LASER_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryOpticalConnectorConfigurationTx",
                    "The specify fonction are not suppesed to be called  : LaserStatus");
                throw exc;
            }
        }

        /// <summary>
        /// Throws on every call, so no ComLaserWavelengthList is ever returned.
        /// </summary>
        public ComLaserWavelengthList GetAvailableLaserWavelengths()
        {
            QueryException exc = new QueryException("QueryOpticalConnectorConfigurationTx",
                "The specify fonction are not suppesed to be called  : GetAvailableLaserWavelengths");
            throw exc;
        }

        #endregion
    }
}
