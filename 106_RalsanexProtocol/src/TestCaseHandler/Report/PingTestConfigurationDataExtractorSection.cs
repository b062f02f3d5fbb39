/*
 * Writes the ping test configuration into the test summary when the section is constructed. The
 * constructor fetches the PingPageModel and the EthernetPortPageModel (both index 1) and updates
 * both. It then reads the IP version from the port page and calls AddReportSectionStream. Each
 * setting is passed through GetValidValueFromMDF with its node key, and then stored by
 * SetTestSummaryNode under the same key with the flag true and the element's display state.
 * Destination address, timeout, delay, data size, ttl and ipTOSDS are written for every IP
 * version, and flowLabel is written only for IPv6.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
	public class PingTestConfigurationDataExtractorSection : TestCaseHandler.DataExtractor.TestConfigurationDataExtractorSection
	{
		#region Data
        private readonly PingPageModel m_pingPageModel;
		private readonly EthernetPortPageModel m_portPageModel;
		/// <summary>
		/// Read once in the constructor; later changes on the port page do not affect this section.
		/// </summary>
		private readonly EIpVersion m_ipVersion;
        /// <summary>
        /// Holds the value of the node being written and is overwritten for each setting.
        /// </summary>
        private String m_nodeValue = string.Empty;
		#endregion

        #region Constructor

		public PingTestConfigurationDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            PageModelID modelID = new PageModelID(typeof(PingPageModel), 1);
            m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(modelID);

            PageModelID modelPortID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(modelPortID);

            // Both models are updated before the IP version is read and before any node is built.
            m_pingPageModel.Update();
            m_portPageModel.Update();

            // The selected index is cast to EIpVersion by numeric value with no range check. An
            // index that matches no member yields an unnamed value that is not IpVersionV6, so it
            // takes the non-IPv6 paths below.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;

            // This virtual call runs from the constructor, so an override in a derived class
            // executes before that class's constructor body.
            AddReportSectionStream();
        }
		#endregion
		
		#region Methods

		protected virtual void AddReportSectionStream()
		{
			// Only IpVersionV6 takes the first branch; every other value, including an unnamed
			// one, takes the else branch.
			if (m_ipVersion == EIpVersion.IpVersionV6)
			{
                // destIPAddress
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("destIPAddress", m_pingPageModel.DestinationIpAddress.Value);
                // Configuration nodes use the SetTestSummaryNode overload that takes an extra true
                // argument, whereas the statistics section uses the overload without it.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("destIPAddress", m_nodeValue, true, (EObjectState)(m_pingPageModel.DestinationIpAddress.DisplayState));
			}
			else
			{
                // destIPAddress
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("destIPAddress", m_pingPageModel.DestinationIpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("destIPAddress", m_nodeValue, true, (EObjectState)(m_pingPageModel.DestinationIpAddress.DisplayState));
			}
			
			// timeoutMs
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("timeoutMs", m_pingPageModel.Timeout.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("timeoutMs", m_nodeValue, true, (EObjectState)(m_pingPageModel.Timeout.DisplayState));
            
            // delayMs
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("delayMs", m_pingPageModel.AttemptDelay.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("delayMs", m_nodeValue, true, (EObjectState)(m_pingPageModel.AttemptDelay.DisplayState));
            
            // dataSizeBytes
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("dataSizeBytes", m_pingPageModel.DataSize.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("dataSizeBytes", m_nodeValue, true, (EObjectState)(m_pingPageModel.DataSize.DisplayState));
            
            // The IPv6 branch adds a flowLabel node; for any other version only ttl and ipTOSDS
            // are written.
            if (m_ipVersion == EIpVersion.IpVersionV6)
			{
				// ttl
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ttl", m_pingPageModel.TimeToLive.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("ttl", m_nodeValue, true, (EObjectState)(m_pingPageModel.TimeToLive.DisplayState));
                
                // ipTOSDS
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ipTOSDS", m_pingPageModel.TypeOfService.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("ipTOSDS", m_nodeValue, true, (EObjectState)(m_pingPageModel.TypeOfService.DisplayState));

				// flowLabel
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("flowLabel", m_pingPageModel.FlowLabel.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("flowLabel", m_nodeValue, true, (EObjectState)(m_pingPageModel.FlowLabel.DisplayState));
			}
			else
			{
				// ttl
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ttl", m_pingPageModel.TimeToLive.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("ttl", m_nodeValue, true, (EObjectState)(m_pingPageModel.TimeToLive.DisplayState));
                
                // ipTOSDS
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ipTOSDS", m_pingPageModel.TypeOfService.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("ipTOSDS", m_nodeValue, true, (EObjectState)(m_pingPageModel.TypeOfService.DisplayState));
			}
		}
		#endregion
	}
}
