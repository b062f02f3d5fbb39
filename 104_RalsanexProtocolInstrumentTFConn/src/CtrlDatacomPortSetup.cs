/*
 * Sets the transmit line speed of a test instrument's port for a chosen interface type. The
 * constructor fills two lookup tables keyed by interface type, one of Ethernet speeds and one of
 * Fibre Channel speeds. ConfigureHardwareSpeed picks an instrument configuration node by path
 * according to the kind of interface, casts it to the matching port configuration, and writes the
 * speed taken from the matching table. Interface types that fall to the empty cases change
 * nothing.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorDatacom
{
    public class CtrlDatacomPortSetup
    {
        /// <summary>
        /// Supplies the configuration objects by path string.
        /// </summary>
        private readonly IComProtocolInstrument m_instrument;
        /// <summary>
        /// Every key here must also appear among the Ethernet cases in the switch. A case reaching
        /// the indexer without a key would throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<InterfaceType, ESpeed> m_ethernetSpeedList;
        private readonly IDictionary<InterfaceType, EFcSpeed> m_fcSpeedList;

        #region Constructor
        public CtrlDatacomPortSetup(IComProtocolInstrument instrument)
        {
            Guard.ThrowIfParamNull(instrument, "instrument");
            m_instrument = instrument;
            m_ethernetSpeedList = new Dictionary<InterfaceType, ESpeed>();

            m_ethernetSpeedList.Add(InterfaceType.ElectricalRj45100, ESpeed.ESpeed_100M);
            m_ethernetSpeedList.Add(InterfaceType.ElectricalRj45100ForOpticalTest, ESpeed.ESpeed_100M);
            m_ethernetSpeedList.Add(InterfaceType.ElectricalRj451000ForOpticalTest, ESpeed.ESpeed_1G);

            m_ethernetSpeedList.Add(InterfaceType.Optical100ForMeasuringElectrical, ESpeed.ESpeed_100M);
            m_ethernetSpeedList.Add(InterfaceType.Optical1000ForMeasuringElectrical, ESpeed.ESpeed_1G);
            m_ethernetSpeedList.Add(InterfaceType.OpticalForwarding100FD, ESpeed.ESpeed_100M);
            // OpticalOnWan is the only entry routed to the WAN interface node rather than the LAN
            // one.
            m_ethernetSpeedList.Add(InterfaceType.OpticalOnWan, ESpeed.ESpeed_10G);

            m_fcSpeedList = new Dictionary<InterfaceType, EFcSpeed>();
            // Fibre Channel rates use their own enum, so they are kept apart from the Ethernet
            // table; for example, FibreChannel8000 maps to EFcSpeed_8_49G.
            m_fcSpeedList.Add(InterfaceType.FibreChannel1000, EFcSpeed.EFcSpeed_1_06G);
            m_fcSpeedList.Add(InterfaceType.FibreChannel2000, EFcSpeed.EFcSpeed_2_12G);
            m_fcSpeedList.Add(InterfaceType.FibreChannel8000, EFcSpeed.EFcSpeed_8_49G);
            m_fcSpeedList.Add(InterfaceType.FibreChannel10000, EFcSpeed.EFcSpeed_10_52G);
        }
        #endregion

        public void ConfigureHardwareSpeed(InterfaceType interfaceType)
        {
            IEthernetPortConfiguration ethernetSpeedConfiguration;
            IFcPortConfiguration fcSpeedConfiguration;

            // Electrical, optical LAN, optical WAN and Fibre Channel types each address a
            // different node, but every node sits under test 1, port 1, transmit direction.
            switch (interfaceType)
            {
                case InterfaceType.ElectricalRj45100:
                case InterfaceType.ElectricalRj45100ForOpticalTest:
                case InterfaceType.ElectricalRj451000ForOpticalTest:
                    // The explicit cast throws InvalidCastException if the object returned for
                    // this path does not implement IEthernetPortConfiguration.
                    ethernetSpeedConfiguration = (IEthernetPortConfiguration)
                        m_instrument.GetInterfaceInstance("/Instrument8500G2/Test[@id='1']/ElectricalRj45[@id='1'][@dir='Tx']/EthernetLanInterface/EthernetPortConfiguration");
                    // For example, ElectricalRj451000ForOpticalTest looks up ESpeed_1G, which is
                    // written to the RJ45 transmit port.
                    ethernetSpeedConfiguration.Speed = m_ethernetSpeedList[interfaceType];
                    break;
                case InterfaceType.Optical100ForMeasuringElectrical:
                case InterfaceType.Optical1000ForMeasuringElectrical:
                case InterfaceType.OpticalForwarding100FD:
                    ethernetSpeedConfiguration = (IEthernetPortConfiguration)
                        m_instrument.GetInterfaceInstance("/Instrument8500G2/Test[@id='1']/Optical[@id='1'][@dir='Tx']/EthernetLanInterface/EthernetPortConfiguration");
                    ethernetSpeedConfiguration.Speed = m_ethernetSpeedList[interfaceType];
                    break;
                case InterfaceType.OpticalOnWan:
                    ethernetSpeedConfiguration = (IEthernetPortConfiguration)
                        m_instrument.GetInterfaceInstance("/Instrument8500G2/Test[@id='1']/Optical[@id='1'][@dir='Tx']/EthernetWanInterface/EthernetPortConfiguration");
                    ethernetSpeedConfiguration.Speed = m_ethernetSpeedList[interfaceType];
                    break;
                case InterfaceType.FibreChannel1000:
                case InterfaceType.FibreChannel2000:
                case InterfaceType.FibreChannel8000:
                case InterfaceType.FibreChannel10000:
                    fcSpeedConfiguration = (IFcPortConfiguration)
                        m_instrument.GetInterfaceInstance("/Instrument8500G2/Test[@id='1']/Optical[@id='1'][@dir='Tx']/FcInterface/FcPortConfiguration");
                    fcSpeedConfiguration.Speed = m_fcSpeedList[interfaceType];
                    break;
                // These two types and any other value have no entry in either table, so the
                // instrument is left as it is.
                case InterfaceType.Optical10000ForMeasuringElectrical:
                case InterfaceType.OpticalMeasuring10G:
                default:
                    break;
            }
        }
    }
}
