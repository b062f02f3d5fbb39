/*
 * Interface loader that supplies the network-configuration test result summary page with one
 * instrument object: the merged binary SAT single-service statistics overview for the port fixed
 * at construction. OnGetInterfaces fetches that object from the instrument. The property hands it
 * to the page model as its interop interface, and OnReleaseInterfaces gives it back.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Sat.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
	public class EtheSamNetworkConfigTestResultSummaryInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtheSamNetworkConfigTestResultSummaryInterfaceLoader
	{
		/// <summary>
		/// Null until OnGetInterfaces runs and null again after OnReleaseInterfaces, so the
		/// property below returns null outside that window.
		/// </summary>
		private SatOverviewOfSatSingleServiceTestStatisticBinaryMerged	m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged;

		private readonly FilterPortNumber		m_portNumber;

		public EtheSamNetworkConfigTestResultSummaryInterfaceLoader(FilterPortNumber portNumber)
		{
			m_portNumber = portNumber;
		}

        public Ralsanex.Protocol.Instrument.Interop.ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged SatOverviewOfSatSingleServiceTestStatisticBinaryMergedInstance
        {
            get { return m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged; }
        }

		protected override void OnGetInterfaces()
		{
			ProtocolInstrument instrument = Instrument;
			
			m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged = SatOverviewOfSatSingleServiceTestStatisticBinaryMerged.GetInstance(m_portNumber, instrument);
		}

		protected override void OnReleaseInterfaces()
		{
			// The null check lets release run before any get or twice in a row; nulling afterwards
			// stops the property from handing out a released object.
			if (m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged != null)
			{
                BaseObject.ReleaseInstance(m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged);
				m_satOverviewOfSatSingleServiceTestStatisticBinaryMerged = null;
			}
		}
    }
}
