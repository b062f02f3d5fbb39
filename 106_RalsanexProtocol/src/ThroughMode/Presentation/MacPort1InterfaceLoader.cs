using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// Default implementation of the IMacPort1InterfaceLoader interface.
    /// </summary>
    public class MacPort1InterfaceLoader : ProtocolInstrumentInterfaceLoader, IMacPort1InterfaceLoader
    {
        #region Fields

        /// <summary>
        /// The object for the MacStatisticRx instance.
        /// </summary>
        private MacStatisticRx m_macStatisticRx;
        /// <summary>
        /// BandWidth and RateUnit selected values. 
        /// </summary>
        private BandwidthRateUnit m_bandWidthRateUnit;
        /// <summary>
        /// SimplifiedTestConfiguration Instance
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        #endregion

        /// <summary>
        /// SimplifiedTestConfiguration Instance
        /// </summary>
        public SimplifiedTestConfiguration SimplifiedTestConfig
        {
            get
            {
                return m_simplifiedTestConfig;
            }
        }
        #region IMacPort1InterfaceLoader Members

       /// <summary>
        /// MacStatisticRx instance.
        /// </summary>
        public IMacStatisticRx MacStatisticRxInstance
        {
            get
            {
                return m_macStatisticRx;
                
            }
        }
        
         #endregion
        
        /// <summary>
        /// to fetch BandwidthRateUnit Instance.
        /// </summary>
        public BandwidthRateUnit BandWidthRateUnit
        {
            get
            {
                return m_bandWidthRateUnit;
            }
            set
            {
                m_bandWidthRateUnit = value;
                 
            }
        }
       
        /// <summary>
        /// Method responsible for getting interface.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // The configuration instance is fetched only once and then kept across later interface
            // requests.
            if(m_simplifiedTestConfig == null)
            {
                    // SimplifiedTestConfiguration.GetInstance is called with the current
                    // instrument.
                    m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);  
 
            }
            // Gets the MacStatisticRx instance based on the Port Number.
            m_macStatisticRx = m_simplifiedTestConfig.PortId == EPortId.PortId1 ? MacStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument) : MacStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
        }

        /// <summary>
        /// Method to release instrument interface instance
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // The statistics instance is released and then nulled so a second release call does
            // nothing; the configuration instance is not released here.
            if (m_macStatisticRx != null)
            {
                // After release MacStatisticRxInstance returns null until interfaces are fetched
                // again.
                BaseObject.ReleaseInstance(m_macStatisticRx);
                m_macStatisticRx = null;
            }
        }
    }
}
