/*
 * Assigns fixed numeric help ids to the pages of the Ethernet test applications. Ids are grouped
 * in blocks of thousands by application: RFC 2544, BERT, traffic generator, through mode, smart
 * loopback, ping with trace route and cable test, common port pages, and then EtherSAM, save/load
 * and report pages.
 */
using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// Every value is explicit, so a new member needs a number that no other member already uses,
	/// not just the next free one after its neighbours.
	/// </summary>
	public enum HelpRegistrationIds
	{
		RFC2544ConfigOverviewPage = 1000,
		RFC2544ConfigSubtestPage = 1100,
		Rfc2544ResultsSubtestPage = 1200,
		RFC2544GraphPage = 1300,

		BertGlobalPage = 2000,
		BertSummaryPage = 2100,

		TrafficGenGlobalPage = 3000,
		TrafficGenConfigTransmissionPage = 3100,
		TrafficGenConfigQosMetricsPage = 3200,
		TrafficGenSummaryPage = 3300,
		TrafficGenResultThroughputPage = 3400,
		TrafficGenResultSequencePage = 3500,
		TrafficGenResultStatistics = 3600,
		TrafficGenResultFlowControl = 3700,

		ThroughModeSummaryPage = 4000,
		ThroughModeResultStatisticsPage = 4100,
		ThroughModeResultFlowControlPage = 4200,

		SmartLoopBackSummaryPage = 5000,

		PingGlobalPage = 6000,
		PingSummaryPage = 6100,
		TraceRouteConfigPage = 6200,
		TraceRouteResultsPage = 6300,

		/// <summary>
		/// Cable test pages share the 6000 block with ping and trace route rather than having a
		/// block of their own.
		/// </summary>
		CableTestConfigurationPage = 6400,
		CableTestSummaryPage = 6500,

		PortPage = 7000,
		NetworkPage = 7100,
		SfpPage = 7200,
		CommonStreamPage = 7300,
		CommonVlanPage = 7400,
		CommonErrorsAlarmsEthernetPage = 7500,
		CommonErrorsAlarmsWisPage = 7600,
		CommonWisTraceLabelPage = 7700,
		CommonLoggerPage = 7800,
		/// <summary>
		/// From here on, steps of 10 and 100 interleave across unrelated pages. For example,
		/// SaveAndLoadPage 8010 sits between EtherSamGlobalPage 8000 and
		/// SaveAndLoadImportExportPage 8100, so a gap in the numbers is not a free range for one
		/// feature.
		/// </summary>
		EtherSamGlobalPage = 8000,
		SaveAndLoadPage = 8010,
		SaveAndLoadImportExportPage = 8100,
		EtherSamServiceProfilePage = 8110,
		EtherSamProfilePage = 8200,
		RemoteDiscoveryScanPage = 8210,
		RemoteDiscoveryManualScanPage = 8300,
		EtherSamCopyServicePage = 8310,
		EtherSamRampPage = 8400,
		ReportConfigPage = 8410,

		ReportOpenPage = 8500,
		EtherSamConfigRampDeleteStepPage = 8510,
		ReportImportExportPage = 8600,
		EtherSamSummaryPage = 8610,
		EtherSamServiceConfigurationPage = 8700,
		EtherSamKpIsPage = 8800,
		EtherSamFLossOoSeqPage = 8900,
		IPConfigPage = 9000,
		EtherSamStatisticsPage = 9010,
		TosDsConfigPage = 9100,
		/// <summary>
		/// TestApplicationSelectionPage stands alone at 9500, above the 9000 block.
		/// </summary>
		TestApplicationSelectionPage = 9500
	}
}
