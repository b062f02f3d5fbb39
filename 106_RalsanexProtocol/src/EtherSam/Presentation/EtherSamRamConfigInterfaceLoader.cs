using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sat.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// This class serves the job of loading the interfaces for the EtherSam ram config page.
    /// </summary>
    public class EtherSamRamConfigInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamRamConfigInterfaceLoader
    {
        /// <summary>
        /// SatPerServiceAllPortsConfiguration Object list.
        /// </summary>
        private readonly SatPerServiceAllPortsConfiguration[]  m_satPerServiceAllPortsConfigurationList;
        /// <summary>
        /// SatAllServicesAllPortsConfiguration Object.
        /// </summary>
        private SatAllServicesAllPortsConfiguration m_satAllServicesAllPortsConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="EtherSamRamConfigInterfaceLoader"/> class.
        /// </summary>
        public EtherSamRamConfigInterfaceLoader()
        {
            // Creation of the SatPerServiceAllPortsConfiguration instances
            m_satPerServiceAllPortsConfigurationList = new SatPerServiceAllPortsConfiguration[10];
        }

        /// <summary>
        /// Get the ISatPerServiceAllPortsConfiguration interface instance
        /// </summary>
        /// <param name="serviceNumber">Service number</param>
        /// <returns>Wrapper instance for ISatPerServiceAllPortsConfiguration</returns>
        public ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationInstance(SatServiceIdentifier serviceNumber)
        {
            // The cast identifier indexes the ten-entry array directly. A value outside 0 to 9
            // throws IndexOutOfRangeException, and before OnGetInterfaces has run the entry is
            // null.
            return m_satPerServiceAllPortsConfigurationList[(int)serviceNumber];
        }

        /// <summary>
        /// Get the wrapper instance for the ISatAllServicesAllPortsConfiguration
        /// </summary>
        public ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfigurationInstance
        {
            get
            {
                return m_satAllServicesAllPortsConfiguration;
            }
        }

        /// <summary>
        /// Call all the getInterfaceInstance methods to get the Interfaces
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // Get wrapper instance for the interface ISatAllServicesAllPortsConfiguration
            m_satAllServicesAllPortsConfiguration = SatAllServicesAllPortsConfiguration.GetInstance(Instrument);

            // Get wrapper instance for each ISatPerServiceAllPortsConfiguration interface
            for (int streamIndex = 0; streamIndex < 10; streamIndex++)
            {
                // Each slot index is converted first to a stream identifier and then to a service
                // number. Slot i therefore holds the configuration for stream i.
                m_satPerServiceAllPortsConfigurationList[streamIndex] = SatPerServiceAllPortsConfiguration.GetInstance(FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)streamIndex)), Instrument);
            }
        }

        /// <summary>
        /// Call all the ReleaseInstance methods to free the Interfaces
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Releasing Interface for Type Database.DBID_SATALLSERVICESALLPORTSCONFIGURATION
            if (m_satAllServicesAllPortsConfiguration != null)
            {
                // The single wrapper is released and its field is cleared, so a second release
                // call skips it.
                BaseObject.ReleaseInstance(m_satAllServicesAllPortsConfiguration);
                m_satAllServicesAllPortsConfiguration = null;
            }
            
            // Releasing Interface for Type Database.DBID_SATPERSERVICEALLPORTSCONFIGURATION
            ReleaseInterfaceInstance(m_satPerServiceAllPortsConfigurationList);
        }

        /// <summary>
        /// Release base object.
        /// </summary>
        /// <param name="baseObjects">Base object array.</param>
        private static void ReleaseInterfaceInstance(BaseObject[] baseObjects)
        {
            // A null or empty array is treated as having nothing to release.
            if (baseObjects == null)
            {
                return;
            }

            if (baseObjects.Length <= 0)
            {
                return;
            }

            // Any exception stops the loop. Entries after the failing one stay unreleased and keep
            // their references.
            try
            {
                for (int index = 0; index < baseObjects.Length; index++)
                {
                    if (baseObjects[index] != null)
                    {
                        BaseObject.ReleaseInstance(baseObjects[index]);
                        // Each slot is cleared right after release, so calling this again never
                        // releases the same instance twice.
                        baseObjects[index] = null;
                    }
                }
            }
            catch (Exception)
            {
                // Cleanup code must not throw, so failures while releasing are ignored.
            }
        }
    }
}
