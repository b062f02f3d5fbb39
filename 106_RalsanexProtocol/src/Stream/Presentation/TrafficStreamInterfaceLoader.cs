/*
 * Acquires six stream-level instrument objects for a fixed test and stream when the base loader
 * asks for interfaces, and exposes them through read-only interface-typed properties. It returns
 * each one through BaseObject.ReleaseInstance when the base loader asks for release. The fields
 * are the only shared state: they are null before OnGetInterfaces runs and after
 * OnReleaseInterfaces, so the properties return null outside that window.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation {
	public class TrafficStreamInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficStreamInterfaceLoader {
		/// <summary>
		/// The concrete instrument types are kept so they can be released later, and callers see
		/// them only through the matching interfaces below.
		/// </summary>
		private Stream.Instrument.TrafficStreamInjection
			m_TrafficStreamInjection;

		private Stream.Instrument.TrafficStreamMacStatisticTx
			m_TrafficStreamMacStatisticTx;

		private Stream.Instrument.TrafficStreamMacInjection
			m_TrafficStreamMacInjection;

		private Stream.Instrument.TrafficStreamIpv4Injection
			m_TrafficStreamIpv4Injection;

		private Stream.Instrument.TrafficStreamUdpInjection
			m_TrafficStreamUdpInjection;

		private Stream.Instrument.TrafficStreamIpv6Injection
			m_TrafficStreamIpv6Injection;

		/// <summary>
		/// Each property returns the stored instance as its interface type without a null check, so
		/// it yields null until OnGetInterfaces has run or once the instance has been released.
		/// </summary>
		public ITrafficStreamInjection TrafficStreamInjectionInstance {
			get { return m_TrafficStreamInjection; }
		}

		public ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance {
			get { return m_TrafficStreamMacStatisticTx; }
		}

		public ITrafficStreamMacInjection TrafficStreamMacInjectionInstance {
			get { return m_TrafficStreamMacInjection; }
		}

		public ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance {
			get { return m_TrafficStreamIpv4Injection; }
		}

		public ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance {
			get { return m_TrafficStreamUdpInjection; }
		}

		public ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance {
			get { return m_TrafficStreamIpv6Injection; }
		}

		/// <summary>
		/// Every instance is requested with this same test number, paired with stream number one,
		/// so this loader addresses a single fixed stream.
		/// </summary>
		private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

		/// <summary>
		/// Fills each field from its type's GetInstance, passing the test number, stream number one
		/// and the base class's Instrument. Fields are overwritten without releasing any instances
		/// they already hold. If a later GetInstance call throws, the fields set before it keep
		/// their instances.
		/// </summary>
		protected override void OnGetInterfaces() {
			m_TrafficStreamInjection = Stream.Instrument.TrafficStreamInjection.GetInstance(m_testNumber,
			                                                                                FilterStreamNumber.StreamNumber1,
			                                                                                Instrument);
			m_TrafficStreamMacInjection = Stream.Instrument.TrafficStreamMacInjection.GetInstance(m_testNumber,
			                                                                                      FilterStreamNumber.
				                                                                                      StreamNumber1,
			                                                                                      Instrument);
			m_TrafficStreamMacStatisticTx = Stream.Instrument.TrafficStreamMacStatisticTx.GetInstance(m_testNumber,
			                                                                                          FilterStreamNumber.
				                                                                                          StreamNumber1,
			                                                                                          Instrument);
			m_TrafficStreamIpv4Injection = Stream.Instrument.TrafficStreamIpv4Injection.GetInstance(m_testNumber,
			                                                                                        FilterStreamNumber.
				                                                                                        StreamNumber1,
			                                                                                        Instrument);
			m_TrafficStreamUdpInjection = Stream.Instrument.TrafficStreamUdpInjection.GetInstance(m_testNumber,
			                                                                                      FilterStreamNumber.
				                                                                                      StreamNumber1,
			                                                                                      Instrument);
			m_TrafficStreamIpv6Injection = Stream.Instrument.TrafficStreamIpv6Injection.GetInstance(m_testNumber,
			                                                                                        FilterStreamNumber.
				                                                                                        StreamNumber1,
			                                                                                        Instrument);
		}

		/// <summary>
		/// Releases in an order different from acquisition: UDP, IPv4, MAC injection, MAC
		/// statistics, general injection, then IPv6. The null check on each field lets this run
		/// after a partial acquisition or an earlier release without passing null to
		/// ReleaseInstance.
		/// </summary>
		protected override void OnReleaseInterfaces() {
			if (m_TrafficStreamUdpInjection != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamUdpInjection);
				// Clearing the field after release keeps a second call from releasing the same
				// instance again, and makes the matching property return null.
				m_TrafficStreamUdpInjection = null;
			}
			if (m_TrafficStreamIpv4Injection != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamIpv4Injection);
				m_TrafficStreamIpv4Injection = null;
			}
			if (m_TrafficStreamMacInjection != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamMacInjection);
				m_TrafficStreamMacInjection = null;
			}
			if (m_TrafficStreamMacStatisticTx != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamMacStatisticTx);
				m_TrafficStreamMacStatisticTx = null;
			}
			if (m_TrafficStreamInjection != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamInjection);
				m_TrafficStreamInjection = null;
			}
			if (m_TrafficStreamIpv6Injection != null) {
				BaseObject.ReleaseInstance(m_TrafficStreamIpv6Injection);
				m_TrafficStreamIpv6Injection = null;
			}
		}
	}
}
