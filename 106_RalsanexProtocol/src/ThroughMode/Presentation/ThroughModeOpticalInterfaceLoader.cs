using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	/// <summary>
	/// Defines the protocol instrument interface loader for the through mode optical page.
	/// </summary>
	/// <remarks>
	/// This class implements the <see cref="IInterfaceLoader"/> for the through mode optical
	/// page.  It provides a set of interfaces which the through mode optical page will monitor
	/// and interact with for page operation.
	/// </remarks>
	public class ThroughModeOpticalInterfaceLoader : ProtocolInstrumentInterfaceLoader, IThroughModeOpticalInterfaceLoader
	{
		private OpticalConnectorStatisticRx m_opticalConnectorStatisticRxPort1;
		private OpticalConnectorStatisticRx m_opticalConnectorStatisticRxPort2;
		private OpticalConnectorInjection m_opticalConnectorInjection;
		private SimplifiedTestConfiguration m_simplifiedTestConfig;

		/// <summary>
		/// Gets the interface that represents Port1 reception Optical connector statistics.
		/// </summary>
		public Instrument.Interop.IOpticalConnectorStatisticRx OpticalConnectorStatisticRxPort1Instance
		{
			get
			{
				return m_opticalConnectorStatisticRxPort1;
			}
		}

		/// <summary>
		/// Gets the interface that represents Optical Connector Injection
		/// </summary>
		public Instrument.Interop.IOpticalConnectorInjection OpticalConnectorInjectionInstance
		{
			get
			{
				return m_opticalConnectorInjection;
			}
		}

		/// <summary>
		/// Gets the interface that represents Port2 reception Optical connector statistics.
		/// </summary>
		public Instrument.Interop.IOpticalConnectorStatisticRx OpticalConnectorStatisticRxPort2Instance
		{
			get
			{
				return m_opticalConnectorStatisticRxPort2;
			}
		}

		/// <summary>
		/// Gets the interface that represents Simplified test configuration.
		/// </summary>
		public SimplifiedTestConfiguration SimplifiedTestConfigurationInstance
		{
			get
			{
				return m_simplifiedTestConfig;
			}
		}

		/// <summary>
		/// Called when interfaces should be obtained from the selected instrument.
		/// </summary>
		protected override void OnGetInterfaces()
		{
			// The configuration is obtained once and kept; OnReleaseInterfaces does not clear it,
			// so later calls reuse the same instance.
			if (m_simplifiedTestConfig == null)
				m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);
			// Injection is always bound to physical port 1, whatever port is selected.
			if (m_opticalConnectorInjection == null)
				m_opticalConnectorInjection = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
			// Port1 means the selected port: with port A it maps to physical port 1, otherwise to
			// port 2. Port2 is always the other one. The mapping is fixed when the field is null,
			// so a port change only takes effect after a release.
			if (m_opticalConnectorStatisticRxPort1 == null)
				m_opticalConnectorStatisticRxPort1 = (m_simplifiedTestConfig.PortId == EPortId.PortId1)
													? OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument)
													: OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
			if (m_opticalConnectorStatisticRxPort2 == null)
				m_opticalConnectorStatisticRxPort2 = (m_simplifiedTestConfig.PortId == EPortId.PortId1)
													? OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument)
													: OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
		}

		/// <summary>
		/// Called when interfaces should be released.
		/// </summary>
		protected override void OnReleaseInterfaces()
		{
			// Each instance is released and its field nulled, so the next OnGetInterfaces builds
			// it again with the current port mapping.
			if (m_opticalConnectorStatisticRxPort1 != null)
			{
				BaseObject.ReleaseInstance(m_opticalConnectorStatisticRxPort1);
				m_opticalConnectorStatisticRxPort1 = null;
			}
			if (m_opticalConnectorStatisticRxPort2 != null)
			{
				BaseObject.ReleaseInstance(m_opticalConnectorStatisticRxPort2);
				m_opticalConnectorStatisticRxPort2 = null;
			}
			if (m_opticalConnectorInjection != null)
			{
				BaseObject.ReleaseInstance(m_opticalConnectorInjection);
				m_opticalConnectorInjection = null;
			}
		}

	}
}
