/*
 * Builds a through-mode test summary for two MAC ports. The constructor fetches six page models
 * from the provider and calls Update on each, then fills three report sections in a fixed order:
 * frame counts by frame type, frame counts by size bucket, and flow-control figures. Each section
 * works the same way on the TestSummaryHelper singleton: it clones a named group once per row,
 * writes that row's nodes with SetTestSummaryNode, then removes the group and links the port 1 and
 * port 2 direction strings to PortId.Items[0] and Items[1]. The string field m_nodeType carries
 * each value from its lookup to its write. Private helpers turn counters into percentage strings
 * and pause times from seconds into millisecond strings.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using System.Windows.Forms;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
    /// <summary>
    /// Summary description for ThroughModeStatisticsDataExtractorSection.
    /// </summary>
    public class ThroughModeStatisticsDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// Source of every port 1 (P1 to P2) value in all three sections: type counters,
        /// size-bucket counters, pause times, and most port 1 direction and size labels through its
        /// StringLoader. It is assigned once in the constructor by a direct cast and is only read
        /// afterwards.
        /// </summary>
        readonly MacPort1PageModel m_macPort1PageModel = null;        //!< Page model for Mac Port 1 page
        /// <summary>
        /// Source of every port 2 (P2 to P1) value. Its StringLoader also supplies both label
        /// strings passed to every LinkResultsToParamGroup call, including ReportP1ToP2 for port 1.
        /// </summary>
        readonly MacPort2PageModel m_macPort2PageModel = null;        //!< Page model for Mac Port 2 page
        readonly PcsPort1PageModel m_pcsPort1PageModel = null;        //!< Page model for Pcs Port 1 page
        readonly PcsPort2PageModel m_pcsPort2PageModel = null;        //!< Page model for Pcs Port 2 page
        /// <summary>
        /// Its StringLoader supplies the labels for the first two port 1 size rows (FramesLess64
        /// and FramesEqual64). All later size labels come from the per-port models' loaders.
        /// </summary>
        readonly MacPageModel m_macPageModel = null;        //!< Page model for Mac page
        /// <summary>
        /// Supplies PortId.Items. Entries 0 and 1 are the port identifiers that each section links
        /// its two direction strings to, so the list must hold at least two items or the indexing
        /// in the link calls throws.
        /// </summary>
        readonly EthernetPortPageModel m_portPageModel = null;         

        /// <summary>
        /// Shared scratch string used by all three Add methods. Each block assigns it from
        /// GetValidValueFromMDF or GetValidNumericValue and passes it straight to the next
        /// SetTestSummaryNode. It is never reset between blocks, so at any point it holds whatever
        /// the most recent assignment left in it.
        /// </summary>
        string m_nodeType = string.Empty;

        /// <summary>
        /// Passes both providers to the base class, then does all of its work eagerly. When
        /// construction returns, the three sections have already been written through
        /// TestSummaryHelper, so creating an instance is what produces the report data.
        /// </summary>
        public ThroughModeStatisticsDataExtractorSection
            (
            IPageModelProvider provider,
            ICommonServicesProvider servicesProvider
            )
            : base(provider, servicesProvider)
        {
            // Reused for every lookup. Each ID pairs the page model type with 1, so the same
            // numbered entry of each page type is requested.
            PageModelID pageId;

            //MAC page model
            pageId = new PageModelID(typeof(MacPageModel), 1);
            // These are direct casts. A model of another type throws InvalidCastException here,
            // and a null result casts to null and then throws NullReferenceException when Update
            // is called on it below.
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(pageId);

            // Port 1 MAC model, later read for every P1 to P2 row.
            pageId = new PageModelID(typeof(MacPort1PageModel), 1);
            m_macPort1PageModel = (MacPort1PageModel)PageModelProvider.GetPageModel(pageId);

            // Port 2 MAC model, later read for every P2 to P1 row and for the link labels.
            pageId = new PageModelID(typeof(MacPort2PageModel), 1);
            m_macPort2PageModel = (MacPort2PageModel)PageModelProvider.GetPageModel(pageId);

            pageId = new PageModelID(typeof(PcsPort1PageModel), 1);
            m_pcsPort1PageModel = (PcsPort1PageModel)PageModelProvider.GetPageModel(pageId);

            pageId = new PageModelID(typeof(PcsPort2PageModel), 1);
            m_pcsPort2PageModel = (PcsPort2PageModel)PageModelProvider.GetPageModel(pageId);

            // Port model whose PortId items are used as the link targets at the end of each
            // section.
            pageId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(pageId);

            // Update runs on all six models before any Add method reads them. Moving the Add calls
            // above these lines would make the sections read models on which Update had not yet
            // been called.
            m_portPageModel.Update();
            m_macPageModel.Update();
            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();
            m_pcsPort1PageModel.Update();
            m_pcsPort2PageModel.Update();

                // The order of these three calls sets the order in which the groups are filled:
                // frame counts, then frame sizes, then flow control. Each call finishes its own
                // clone, remove and link steps before the next one starts, and all three overwrite
                // the shared m_nodeType.
                this.AddDataExtractorSectionFrameCounts();
                this.AddDataExtractorSectionFrameSize();
                this.AddDataExtractorSectionFlowControl();

        }

        #region Add Data Extractor Section Methods

        /// <summary>
        /// Add all fields of the extract section for <c>FrameCounts</c>
        /// </summary>
        private void AddDataExtractorSectionFrameCounts()
        {
            
            // Port 1 row. A fresh clone of frameTypeDirection receives the direction label and
            // five receive counters. CloneGroup runs before this row's SetTestSummaryNode calls,
            // and the port 2 row below repeats the same clone before its own writes.
            TestSummaryHelper.GetInstance().CloneGroup("frameTypeDirection", false, true);
            // The direction label is passed through GetValidValueFromMDF under the same key it is
            // then written to. The value given is the port 1 model's ReportP1ToP2 string.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameTypeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            // Written with the short overload (key, value, false) and no display state, unlike the
            // counter nodes below, which also pass true and a state.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameTypeDirection", m_nodeType, false);

            // Each counter goes through GetValidNumericValue, and its DisplayState is cast to the
            // interop EObjectState and passed with it. Value and state therefore come from the
            // same counter property, so a counter's state always travels with its number.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MulticastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("multicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MulticastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.BroadcastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("broadcastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.BroadcastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.UnicastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("unicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.UnicastRxCount.DisplayState));

            // Non-unicast counter, written under the key nonunicastFrames.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.NUnicastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("nonunicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.NUnicastRxCount.DisplayState));

            // TotalRxCount is written as its own node from the model. It is not summed here from
            // the four counters above, so the report shows whatever total the model holds.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.TotalRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameCountTotal", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.TotalRxCount.DisplayState));
 
            
            // Port 2 row: the same six keys in the same order as the port 1 row, read from the
            // port 2 model and labelled with ReportP2ToP1.
            TestSummaryHelper.GetInstance().CloneGroup("frameTypeDirection", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameTypeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameTypeDirection", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MulticastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("multicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MulticastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.BroadcastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("broadcastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.BroadcastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.UnicastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("unicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.UnicastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.NUnicastRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("nonunicastFrames", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.NUnicastRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.TotalRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameCountTotal", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.TotalRxCount.DisplayState));

            // group added twice to allow same direction strings to have different values on Port1 and Port2 (e.g. Both)
            TestSummaryHelper.GetInstance().RemoveGroup("frameTypeDirection");
            // Both labels here come from the port 2 model's loader. ReportP1ToP2 is tied to
            // PortId.Items[0] and ReportP2ToP1 to Items[1], in that order, after RemoveGroup has
            // run on frameTypeDirection.
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("frameTypeDirection", m_macPort2PageModel.StringLoader.ReportP1ToP2, "portId", m_portPageModel.PortId.Items[0]);
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("frameTypeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1, "portId", m_portPageModel.PortId.Items[1]);


        }

        /// <summary>
        /// Add all fields of the extract section for <c>FrameSize</c>
        /// </summary>
        private void AddDataExtractorSectionFrameSize()
        {
            // Eighteen rows in all, each from a fresh clone of frameSize: for each port, eight
            // size buckets followed by a total row. Each bucket row writes four nodes (direction,
            // size label, count and percent). The percent divides the bucket count by the same
            // port's MacCounterFramesTotalOctets count.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            //P1->P2
            
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            // Direction node, written without a display state, like the label nodes in the other
            // sections.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            // This label and the equal-to-64 label below are taken from the MAC page model's
            // loader. The remaining port 1 labels come from the port 1 model's loader.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.FramesLess64);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            // Bucket count for frames under 64 octets. Its DisplayState is reused for both the
            // count node and the percent node of this row.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFramesLess64Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState));

            string framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            // The MDF lookup runs only when a percentage string was produced. With an empty string
            // the lookup is skipped and m_nodeType is not reassigned in this block.
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            // The percent node takes the bucket counter's DisplayState, not the total counter's,
            // so count and percent in one row share one state.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState));

            // Equal-to-64 bucket row, built with the same four-node pattern as the row above.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.FramesEqual64);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames64Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames64Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames64Octets.DisplayState));

            // 65 to 127 octet bucket. From here on, port 1 labels use the Port1-suffixed strings
            // of the port 1 model's loader.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames65to127Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames65to127Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState));

            // 128 to 255 octet bucket, same pattern. Every percent in this port's rows shares the
            // one denominator read from MacCounterFramesTotalOctets.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames128to255Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames128to255Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState));

            // 256 to 511 octet bucket.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames256to511Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames256to511Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState));

            // 512 to 1023 octet bucket.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames512to1023Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames512to1023Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState));

            // 1024 to 1518 octet bucket.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames1024to1518Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState));

            // 1519 to maximum octet bucket, the last port 1 bucket before the total row.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Frames1519toMaxPort1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState));

            // Port 1 total row. Direction and the Total label are written first, then RemoveNode
            // drops frameSizePercent from this clone, and only then is the count written.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort1PageModel.StringLoader.Total);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);
            // No GetFramePercent call is made for the total row. Removing the node here means this
            // row carries only direction, label and count.
            TestSummaryHelper.GetInstance().RemoveNode("frameSizePercent");

            // The total count is the same value used above as the denominator for every port 1
            // percentage.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.MacCounterFramesTotalOctets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MacCounterFramesTotalOctets.DisplayState));

            // Port 2 rows start here, with the same bucket order as port 1, values read from the
            // port 2 model and the ReportP2ToP1 label. The size labels are the Port1-suffixed
            // strings from the port 2 model's loader.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.FramesLess64Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFramesLess64Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState));

            // The denominator is the port 2 total, so each port's percentages are relative to that
            // port's own total. Example: 30 of 60 gives 50 here even if port 1's total differs.
            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState));

            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.FramesEqual64Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames64Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames64Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames64Octets.DisplayState));

            // 65 to 127 octet bucket for port 2.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames65to127Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames65to127Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState));

            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames128to255Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames128to255Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState));

            // 256 to 511 octet bucket for port 2.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames256to511Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames256to511Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState));

            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames512to1023Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames512to1023Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState));

            // 1024 to 1518 octet bucket for port 2.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames1024to1518Port1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState));

            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Frames1519toMaxPort1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState));

            framePercent = GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count));
            if (!string.IsNullOrEmpty(framePercent))
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizePercent", framePercent);
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizePercent", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState));

            // Port 2 total row. As with port 1, its percent node is removed before the count is
            // written.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeDirection", m_nodeType, false);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPort2PageModel.StringLoader.Total);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", m_nodeType, false);
            TestSummaryHelper.GetInstance().RemoveNode("frameSizePercent");

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.MacCounterFramesTotalOctets.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MacCounterFramesTotalOctets.DisplayState));
            // RemoveGroup runs after the last of the eighteen rows. The two link calls that follow
            // key on frameSizeDirection.
            TestSummaryHelper.GetInstance().RemoveGroup("frameSize");  

            // group added twice to allow same direction strings to have different values on Port1 and Port2 (e.g. Both)
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP1ToP2, "portId", m_portPageModel.PortId.Items[0]);
            // Same label-to-port mapping as the frame counts section: the call above ties
            // ReportP1ToP2 to Items[0], and this call ties ReportP2ToP1 to Items[1], both using
            // labels from the port 2 model's loader.
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("frameSizeDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1, "portId", m_portPageModel.PortId.Items[1]);
        }

        /// <summary>
        /// Add all fields of the extract section for <c>FlowControl</c>
        /// </summary>
        private void AddDataExtractorSectionFlowControl()
        {
            //PORT1P2 Direction

            TestSummaryHelper.GetInstance().CloneGroup("flowControlDirection", false, true);
            // Port 1 flow-control row: the direction label, then two pause times as millisecond
            // strings, then three receive counters.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("flowControlDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("flowControlDirection", m_nodeType, false);

            // GetMaxPauseTime(1) returns milliseconds as text, and that text goes through
            // GetValidValueFromMDF like the labels do, not through GetValidNumericValue. The
            // display state comes from MaximumPauseTimeTyped, the same property the time is read
            // from.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("maximumPauseTimeMs", GetMaxPauseTime(1));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maximumPauseTimeMs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.MaximumPauseTimeTyped.DisplayState));

            // Total pause time for port 1, converted the same way and passed with
            // TotalPauseTimeTyped's display state.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("totalPauseTimeMs", getTotalPauseTime(1));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalPauseTimeMs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.TotalPauseTimeTyped.DisplayState));

            // Pause frames received, passed through GetValidNumericValue together with its own
            // display state.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.PauseFramesRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("pauseFramesRxCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.PauseFramesRxCount.DisplayState));

            // Abort frames received on port 1, written under abortFramesRxCount.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.AbortFramesRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("abortFramesRxCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.AbortFramesRxCount.DisplayState));


            // TotalRxFrameCount is a different property from the TotalRxCount used in the frame
            // counts section. It is written here under the key totalRXCount.
            m_nodeType = GetValidNumericValue(m_macPort1PageModel.TotalRxFrameCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort1PageModel.TotalRxFrameCount.DisplayState));
  
            //PORT2P1 Direction

            TestSummaryHelper.GetInstance().CloneGroup("flowControlDirection", false, true);
            // Port 2 flow-control row: the same six keys in the same order, read from the port 2
            // model.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("flowControlDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("flowControlDirection", m_nodeType, false);

            // Argument 2 selects port 2, and GetMaxPauseTime sends any argument other than 1 to
            // port 2.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("maximumPauseTimeMs", GetMaxPauseTime(2));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maximumPauseTimeMs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.MaximumPauseTimeTyped.DisplayState));

            // Total pause time for port 2, taken from TotalPauseTimeTyped of the port 2 model.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("totalPauseTimeMs", getTotalPauseTime(2));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalPauseTimeMs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.TotalPauseTimeTyped.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.PauseFramesRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("pauseFramesRxCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.PauseFramesRxCount.DisplayState));

            m_nodeType = GetValidNumericValue(m_macPort2PageModel.AbortFramesRxCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("abortFramesRxCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.AbortFramesRxCount.DisplayState));


            // Port 2 total received frames, which is the last node written before the group is
            // closed.
            m_nodeType = GetValidNumericValue(m_macPort2PageModel.TotalRxFrameCount.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXCount", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPort2PageModel.TotalRxFrameCount.DisplayState));

            // Closes the section the same way as the other two: first remove the group, then link
            // the two direction labels to the two port IDs.
            TestSummaryHelper.GetInstance().RemoveGroup("flowControlDirection");
            // ReportP1ToP2 is tied to PortId.Items[0], and the next call ties ReportP2ToP1 to
            // Items[1].
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("flowControlDirection", m_macPort2PageModel.StringLoader.ReportP1ToP2, "portId", m_portPageModel.PortId.Items[0]);
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup<string>("flowControlDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1, "portId", m_portPageModel.PortId.Items[1]);

        }


        #endregion

        #region Utility Methods
        /// <summary>
        /// Returns currentCount as a percentage of totalCount, formatted through
        /// DoubleFormatter(2), or an empty string when totalCount is zero or negative. The guard
        /// matters because double division does not throw: a zero total would otherwise give
        /// Infinity for 5 / 0 or NaN for 0 / 0.
        /// </summary>
        private string GetFramePercent(double currentCount, double totalCount)
        {
            // The empty string is what callers test with IsNullOrEmpty to decide whether to skip
            // the MDF lookup.
            string percent = "";
            if (totalCount > 0)
            {
                // A new formatter is built on each call. Example: 3 of 12 gives 0.25 * 100 = 25
                // before formatting, and a count larger than the total would give more than 100.
                Ralsanex.Protocol.Design.Presentation.DoubleFormatter formatter = new Ralsanex.Protocol.Design.Presentation.DoubleFormatter(2);
                percent = formatter.GetString((currentCount / totalCount) * 100);
            }
            return percent;

        }
        /// <summary>
        /// Reads a port's maximum pause time in seconds and returns it scaled to milliseconds as
        /// text. Port 1 selects the port 1 model, and every other value, not only 2, selects the
        /// port 2 model.
        /// </summary>
        private string GetMaxPauseTime(int port)
        {
            if (port == 1)
            {
                double value = Convert.ToDouble(m_macPort1PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                // Multiplying by 1000 turns seconds into milliseconds, the unit in the node key
                // maximumPauseTimeMs. Example: 0.25 s gives "250".
                return (Convert.ToString(value * 1000));

            }
            else
            {
                // Port 2 branch, the same conversion applied to the port 2 model's
                // MaximumPauseTimeTyped.
                double value = Convert.ToDouble(m_macPort2PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                return (Convert.ToString(value * 1000));

            }
        }
        /// <summary>
        /// Same pattern as GetMaxPauseTime, applied to TotalPauseTimeTyped: seconds are read and
        /// returned as milliseconds text, port 1 goes to the port 1 model and every other port
        /// number goes to port 2.
        /// </summary>
        private string getTotalPauseTime(int port)
        {
            if (port == 1)
            {
                // Example: a total of 1.5 s becomes 1.5 * 1000 = 1500, returned as "1500" for
                // totalPauseTimeMs.
                double value = Convert.ToDouble(m_macPort1PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                return (Convert.ToString(value * 1000));

            }
            else
            {
                // Port 2 branch, reading the port 2 model's total pause time in seconds.
                double value = Convert.ToDouble(m_macPort2PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                return (Convert.ToString(value * 1000));

            }
        }
        #endregion Utility Methods
    }
}
