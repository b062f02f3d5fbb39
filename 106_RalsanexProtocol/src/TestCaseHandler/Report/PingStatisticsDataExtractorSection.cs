/*
 * Copies ping results into the test summary when the section is constructed. The constructor
 * fetches the PingPageModel with index 1 from the provider, calls Update on it, and then writes
 * six nodes: packets transmitted, packets received, percent loss, and minimum, maximum and average
 * round-trip time. Each value goes through GetValidNumericValue before it is written, and each
 * node is stored with its element's display state cast to EObjectState.
 */
using System;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
	public class PingStatisticsDataExtractorSection : DataExtractorSection
	{
		#region Data
		/// <summary>
		/// The provider's result is cast directly, so a model of any other type throws
		/// InvalidCastException in the constructor.
		/// </summary>
		private readonly PingPageModel m_pingPageModel;
        /// <summary>
        /// Holds the converted value of the node being written; it is overwritten for each of the
        /// six nodes.
        /// </summary>
        private String m_nodeType = string.Empty;
		#endregion

		#region Constructor

        public PingStatisticsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
		{
			PageModelID modelID = new PageModelID(typeof(PingPageModel), 1);
			m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(modelID);
			// Update runs before any value is read, so every node reflects the model as it stands
			// after this call.
			m_pingPageModel.Update();
			
            // This virtual call runs from the constructor, so a derived override executes before
            // the derived class's own constructor body has run.
            AddReportSectionPingStats();
		}
		#endregion
		
		#region Methods

		protected virtual void AddReportSectionPingStats()
        {
            // packetsTransmitted
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.PacketsTransmitted.Value);
            // The node key is written as given, and the display state is cast to the interop
            // EObjectState, fully qualified to name it here.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("packetsTransmitted", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.PacketsTransmitted.DisplayState));
            
            // packetsRecieved
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.PacketsReceived.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("packetsRecieved", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.PacketsReceived.DisplayState));
            
            // percentLoss
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.PercentageLost.Value);
            // Percent loss, and the round-trip times below, follow the same convert-then-store
            // pattern, each under its own node key.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("percentLoss", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.PercentageLost.DisplayState));
            
            // minRoundTripTimeMs
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.MinimumRoundTripTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("minRoundTripTimeMs", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.MinimumRoundTripTime.DisplayState));
            
            // maxRoundTripTimeMs
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.MaximumRoundTripTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maxRoundTripTimeMs", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.MaximumRoundTripTime.DisplayState));
            
            // avgRoundTripTimeMs
            m_nodeType = DataExtractorSection.GetValidNumericValue(m_pingPageModel.AverageRoundTripTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("avgRoundTripTimeMs", m_nodeType, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pingPageModel.AverageRoundTripTime.DisplayState));
        }
		#endregion
	}
}
