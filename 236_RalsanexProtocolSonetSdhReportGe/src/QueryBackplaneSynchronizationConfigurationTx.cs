/*
 * Exposes the transmit-side backplane synchronization configuration of a report as a read-only
 * view over an XmlDocument. The constructor appends /Configuration to the caller's path and passes
 * the result to the base. Each getter then builds a full XPath from that base path, a node name
 * and VALUE, and converts the single value it reads. The setters and GetAvailableClockModes throw
 * QueryException, so callers can read values but never change them.
 */
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using Instrument8100.Interop;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public class QueryBackplaneSynchronizationConfigurationTx : QueryBaseConfiguration, IBackplaneSynchronizationConfigurationTx
    {
        /// <summary>
        /// Appended once in the constructor; for xPath "/Report/Sync" the path given to the base
        /// becomes "/Report/Sync/Configuration".
        /// </summary>
        private static string BACKPLANE_SYNC_CONFIG_TX = "/Configuration";
        private static string BACKPLANE_DROP_STATUS = "/BackplaneDropStatus";
        private static string CLOCK_MODE = "/ClockMode";

        public QueryBackplaneSynchronizationConfigurationTx(XmlDocument inputData,string xPath)
            : base(inputData, xPath + BACKPLANE_SYNC_CONFIG_TX)
        {

        }

        #region IBackplaneSynchronizationConfigurationTx Members

        public EBackplaneSynchronizationClockMode ClockMode
        {
            get
            {
                // The enum type is passed along with the path, and the returned integer is cast to
                // EBackplaneSynchronizationClockMode; with the example path the node queried is
                // "/Report/Sync/Configuration/ClockMode" followed by VALUE.
                int value = GetSingleXmlEnumValue(XPath + CLOCK_MODE + VALUE, typeof(EBackplaneSynchronizationClockMode));
                return (EBackplaneSynchronizationClockMode)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBackplaneSynchronizationConfigurationTx", "The specify fonction are not suppesed to be called  : ClockMode");
                throw exception;
            }
        }

        public bool BackplaneDropStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + BACKPLANE_DROP_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBackplaneSynchronizationConfigurationTx", "The specify fonction are not suppesed to be called  : BackplaneDropStatus");
                throw exception;
            }
        }

        public ComBackplaneSynchronizationClockModeList GetAvailableClockModes()
        {
            QueryException exception = new QueryException("QueryBackplaneSynchronizationConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableClockModes");
            throw exception;
        }

        #endregion

    }
}
