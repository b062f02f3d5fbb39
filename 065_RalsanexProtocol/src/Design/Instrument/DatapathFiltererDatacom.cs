/*
 * Builds nested datapath filters for datacom instrument results and runs them over a list of
 * datapath strings. Each internal Filter method calls one or more Create helpers and then calls
 * Filter on the outermost result, passing the original list and the same key. The Create helpers
 * defined here each register their index values in the shared DatapathKey under a node and index
 * name. Each then builds a filter for that same node and those same index names, with the caller's
 * interior filter as its child. Helpers are composed inside out: the innermost filter is built
 * first and passed as the interior filter of the next, so the last one built is the root that runs
 * Filter.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Derives from DatapathFiltererProtocol and overrides CreateFilterForPortNumber so that port
    /// scoping covers both the Optical and ElectricalRj45 nodes. It declares no fields, so the only
    /// state a filter build touches here is the DatapathKey passed in.
    /// </summary>
    internal class DatapathFiltererDatacom : DatapathFiltererProtocol
    {
        internal DatapathFiltererDatacom()
        {
        }

        // filter for eth results - 5 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndThresholdStatsPairId(
            object portNumber, object pairId, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The pair-id filter must exist before the cable-test filter because it is passed in
            // as that filter's child. The resulting tree is CableTest, then pair id, then
            // interiorFilter.
            DatapathFilter filterForThresholdStatsPairId = CreateFilterForThresholdStatsPairId(pairId, interiorFilter, key);
            // The port number goes to the CableTest node's "id" index, not to Optical or
            // ElectricalRj45. This path does not use the overridden CreateFilterForPortNumber.
            DatapathFilter filterForCableTest = CreateFilterForCableTest(portNumber, filterForThresholdStatsPairId, key);

            // Filter is called only after both helpers have written into key, so the key already
            // holds the pair id and the CableTest port value when the tree runs.
            return filterForCableTest.Filter(originalDatapathList, key);
        }

        // filter for eth results - 6 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndStatsPairId(
            object portNumber, object pairId, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Same shape as the threshold pair-id method, but the inner level uses the stats
            // pair-id helper. The tree is CableTest, then stats pair id, then interiorFilter.
            DatapathFilter filterForStatsPairId = CreateFilterForStatsPairId(pairId, interiorFilter, key);
            DatapathFilter filterForCableTest = CreateFilterForCableTest(portNumber, filterForStatsPairId, key);

            // Only the root is filtered directly. The key passed in now carries the CableTest "id"
            // entry and whatever the stats pair-id helper added.
            return filterForCableTest.Filter(originalDatapathList, key);
        }

        // filter for 8500 results - 6 indices
        internal System.Collections.Generic.IList<string> FilterForTestNumberAndStreamNumber(
            object testNumber, object streamNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The stream filter is built first and becomes the child of the test-number filter.
            // The tree is test number, then TrafficStream "id", then interiorFilter.
            DatapathFilter filterForStreamNumber = CreateFilterForStreamNumber(streamNumber, interiorFilter, key);
            DatapathFilter filterForTestNumber = CreateFilterForTestNumber(testNumber, filterForStreamNumber, key);

            return filterForTestNumber.Filter(originalDatapathList, key);
        }

        // filter for 8500 results - 6 indices
        internal System.Collections.Generic.IList<string> FilterForTestNumberAndFlowNumber(
            string node, object testNumber, object flowNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The flow value is registered under the caller's node with index "flow" (see
            // CreateFilterForFlowNumber), so node must name the node that carries the flow index.
            // The test-number filter then wraps the flow filter.
            DatapathFilter filterForFlow = CreateFilterForFlowNumber(node, flowNumber, interiorFilter, key);
            DatapathFilter filterForTestNumber = CreateFilterForTestNumber(testNumber, filterForFlow, key);

            return filterForTestNumber.Filter(originalDatapathList, key);
        }

        // filter for eth results - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndStreamNumber(
            object portNumber, object streamNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The port helper attaches the stream filter under both of its branches. The tree is a
            // root grouping Optical and ElectricalRj45, each over TrafficStream "id", over
            // interiorFilter.
            DatapathFilter filterForStreamNumber = CreateFilterForStreamNumber(streamNumber, interiorFilter, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForStreamNumber, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for 8500 results - 6 indices
        internal System.Collections.Generic.IList<string> FilterForStreamNumber(
            object streamNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level, TrafficStream "id" over interiorFilter, with no port or test
            // scoping.
            DatapathFilter filterForStreamNumber = CreateFilterForStreamNumber(streamNumber, interiorFilter, key);
            return filterForStreamNumber.Filter(originalDatapathList, key);
        }

        // filter for eth results - 6
        internal System.Collections.Generic.IList<string> FilterForIpTvStreamStatisticNumber(
            object ipTvStreamStatNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on the IpTvStreamStatistic node's "id" index.
            DatapathFilter filterForIpTvStreamStatNumber = CreateFilterForIpTvStreamStatisticNumber(ipTvStreamStatNumber, interiorFilter, key);
            return filterForIpTvStreamStatNumber.Filter(originalDatapathList, key);
        }

        // filter for eth results - 6
        internal System.Collections.Generic.IList<string> FilterForIpTvStreamStatisticOverviewNumber(
            object ipTvStreamStatOverviewNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on the IpTvStreamStatisticOverview node's "id" index. It is a
            // separate node name from IpTvStreamStatistic, so the two methods are not
            // interchangeable.
            DatapathFilter filterForIpTvStreamStatOverviewNumber = CreateFilterForIpTvStreamStatisticOverviewNumber(ipTvStreamStatOverviewNumber, interiorFilter, key);
            return filterForIpTvStreamStatOverviewNumber.Filter(originalDatapathList, key);
        }

        // filter for ping status
        internal System.Collections.Generic.IList<string> FilterForPingNumber(
            object pingNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on Ping "id". pingNumber is stored in the key before Filter runs.
            DatapathFilter filterForPingNumber = CreateFilterForPingNumber(pingNumber, interiorFilter, key);
            return filterForPingNumber.Filter(originalDatapathList, key);
        }

        // filter for cable test status
        internal System.Collections.Generic.IList<string> FilterForCableTest(
            object cableTest, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // cableTest is passed as the helper's portNumber argument and becomes the CableTest
            // "id" value. This is the same helper that the two port-and-pair-id methods use as
            // their outer level.
            DatapathFilter filterForCableTestStatus = CreateFilterForCableTest(cableTest, interiorFilter, key);
            return filterForCableTestStatus.Filter(originalDatapathList, key);
        }

        // filter for traceroute status
        internal System.Collections.Generic.IList<string> FilterForTraceRouteNumber(
            object traceRouteNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on TraceRoute "id".
            DatapathFilter filterForTraceRouteNumber = CreateFilterForTraceRouteNumber(traceRouteNumber, interiorFilter, key);
            return filterForTraceRouteNumber.Filter(originalDatapathList, key);
        }

        // filter for acl - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndTrafficFilterNumber(
            string nodeName, object portNumber, object trafficFilterNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The traffic filter number goes under the caller's nodeName as "id", and the port
            // group wraps it. Example: nodeName "X", portNumber 2 and trafficFilterNumber 5 give
            // key entries (X, id, 5), (Optical, id, 2) and (ElectricalRj45, id, 2).
            DatapathFilter filterForTrafficFilterNumber = CreateFilterForTrafficFilterNumber(nodeName, trafficFilterNumber, interiorFilter, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForTrafficFilterNumber, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for acl - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndTrafficFilterGroupNumberAndTrafficFilterNumber(
            string nodeName, object portNumber, object trafficFilterGroupNumber, object trafficFilterNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The group number goes into nodeName's "id" index and the filter number into
            // nodeName's "id2" index, so both values sit on one node.
            DatapathFilter filterForTrafficFilterNumber = CreateFilterForTrafficFilterNumber(nodeName, trafficFilterGroupNumber, interiorFilter, key);
            // The id2 filter wraps the id filter, and the port group wraps that. The tree is port
            // group, then id2, then id, then interiorFilter.
            DatapathFilter filterForTrafficFilterId2Number = CreateFilterForTrafficFilterId2Number(nodeName, trafficFilterNumber, filterForTrafficFilterNumber, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForTrafficFilterId2Number, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for acl - 6 indices
        internal System.Collections.Generic.IList<string> FilterForTrafficFilterNumber(
            string nodeName, object trafficFilterNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            DatapathFilter filterForTrafficFilterNumber = CreateFilterForTrafficFilterNumber(nodeName, trafficFilterNumber, interiorFilter, key);
            return filterForTrafficFilterNumber.Filter(originalDatapathList, key);
        }

        // filter for acl - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForTwoTrafficFilterNumber(
            string nodeName, object trafficFilterNumber, object trafficFilterNumber2, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The nesting here is the reverse of the three-value method above. "id2" is built
            // innermost and "id" wraps it, giving id, then id2, then interiorFilter.
            // trafficFilterNumber2 is stored under "id2" and trafficFilterNumber under "id".
            DatapathFilter filterForTrafficFilter2Number = CreateFilterForTrafficFilterId2Number(nodeName, trafficFilterNumber2, interiorFilter, key);
            DatapathFilter filterForTrafficFilterNumber = CreateFilterForTrafficFilterNumber(nodeName, trafficFilterNumber, filterForTrafficFilter2Number, key);

            return filterForTrafficFilterNumber.Filter(originalDatapathList, key);
        }

        // filter for specializedstreamstat results - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndIpTvStreamStatisticNumber(
            object portNumber, object ipTvStreamStatisticNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The statistic filter is built first, then placed under both port branches. The tree
            // is Optical or ElectricalRj45 "id", then IpTvStreamStatistic "id", then
            // interiorFilter.
            DatapathFilter filterForIpTvStreamStatisticNumber = CreateFilterForIpTvStreamStatisticNumber(ipTvStreamStatisticNumber, interiorFilter, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForIpTvStreamStatisticNumber, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for ip tv stream statistic overview results - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndIpTvStreamStatisticOverviewNumber(
            object portNumber, object ipTvStreamStatisticOverviewNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Same shape as the IP TV statistic variant, but the inner node is
            // IpTvStreamStatisticOverview.
            DatapathFilter filterForIpTvStreamStatisticOverviewNumber = CreateFilterForIpTvStreamStatisticOverviewNumber(ipTvStreamStatisticOverviewNumber, interiorFilter, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForIpTvStreamStatisticOverviewNumber, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for dressed frameloss test - scope flowgroup "id" and frame size "framesize"
        internal System.Collections.Generic.IList<string> FilterForFlowNumberAndFrameSizeNumber(
            string nodeName, object flowNumber, object frameSize, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Flow and frame size are matched by one dual-index filter on a single node rather
            // than by two nested filters. Both values are registered under nodeName as "flow" and
            // "framesize".
            DatapathFilter filterForFlowAndFrameSize = CreateFilterForFlowAndFrameSize(nodeName, flowNumber, frameSize, interiorFilter, key);
            return filterForFlowAndFrameSize.Filter(originalDatapathList, key);
        }

        // filter for BestEffortFrameloss test - only scope frame size "framesize"
        internal System.Collections.Generic.IList<string> FilterForFrameSizeNumber(
            string nodeName, object frameSize, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Only the "framesize" index on nodeName is set; no flow index is registered for this
            // path.
            DatapathFilter filterForFrameSize = CreateFilterForFrameSize(nodeName, frameSize, interiorFilter, key);
            return filterForFrameSize.Filter(originalDatapathList, key);
        }

        // filter for Rfc2544 test - test "test" and flow "flow"
        internal System.Collections.Generic.IList<string> FilterForTestTypeAndFlowNumber(
            string nodeName, object testType, object flowNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // One dual-index filter on nodeName covers both "test" and "flow". testType and
            // flowNumber are passed as objects and stored in the key unchanged.
            DatapathFilter filterForTestAndFlow = CreateFilterForTestTypeAndFlowNumber(nodeName, testType, flowNumber, interiorFilter, key);
            return filterForTestAndFlow.Filter(originalDatapathList, key);
        }

        // filter for Rfc2544 test - scope "test"
        internal System.Collections.Generic.IList<string> FilterForRfc2544TestType(
            string nodeName, object testType, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Only the "test" index on nodeName is set. The tree is that single filter over
            // interiorFilter.
            DatapathFilter filterForTest = CreateFilterForRfc2544TestType(nodeName, testType, interiorFilter, key);
            return filterForTest.Filter(originalDatapathList, key);
        }

        // filter for FrameLossStatistic - scope flow, framesize and step
        internal System.Collections.Generic.IList<string> FilterForFlowFrameSizeAndStepNumber(
            string nodeName, object flowNumber, object frameSizeNumber, object stepNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The flow, framesize and step values are registered under nodeName, and the filter
            // itself is built on the same node.
            DatapathFilter filterForFlowAndFrameSize = CreateFilterForFlowFrameSizeAndStepNumber(nodeName, flowNumber, frameSizeNumber, stepNumber, interiorFilter, key);
            return filterForFlowAndFrameSize.Filter(originalDatapathList, key);
        }

        // filter for Y1564, FastTransfert, ThroughputWidthSearch - scope flow only
        internal System.Collections.Generic.IList<string> FilterForFlowNumber(
            string nodeName, object flowNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The "flow" index on the caller's node is the only scope. This is the same helper
            // that FilterForTestNumberAndFlowNumber uses as its inner level.
            DatapathFilter filterForFlow = CreateFilterForFlowNumber(nodeName, flowNumber, interiorFilter, key);
            return filterForFlow.Filter(originalDatapathList, key);
        }

        // filter for ENIU
        internal System.Collections.Generic.IList<string> FilterForEniuADCNumber(
            object eniuADCNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on EniuADC "id".
            DatapathFilter filterEniuADCNumber = CreateFilterEniuADC(eniuADCNumber, interiorFilter, key);
            return filterEniuADCNumber.Filter(originalDatapathList, key);
        }

        // filter for OAM
        internal System.Collections.Generic.IList<string> FilterForOamNumber(
            object oamNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on Oam "id".
            DatapathFilter filterOamNumber = CreateFilterOam(oamNumber, interiorFilter, key);
            return filterOamNumber.Filter(originalDatapathList, key);
        }

        // filter for epms statistic - 8 then 9 then 10 indices
        internal System.Collections.Generic.IList<string> FilterForEpmsStatisticPortStandardAndEnd(
            object portNumber, object standard, object end, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // standard must be a FilterEpmsStandard and end a FilterEpmsEnd. Any other type throws
            // InvalidCastException, and a null argument throws NullReferenceException when its
            // property is read. Only the unwrapped EpmsStandard and EpmsEnd values reach the
            // helper.
            DatapathFilter filterForEpmsStatStandardAndEnd = CreateFilterForEpmsStatStandardAndEnd(((FilterEpmsStandard)standard).EpmsStandard, ((FilterEpmsEnd)end).EpmsEnd, interiorFilter, key);
            // The port group wraps the EPMS filter, so the port level is outermost and the
            // standard-and-end level sits under it.
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForEpmsStatStandardAndEnd, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter for epms statistic - 8 then 9 indices - no port index
        internal System.Collections.Generic.IList<string> FilterForEpmsStatisticStandardAndEnd(
            object standard, object end, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Same casts and failure cases as the port variant. With no port filter, the EPMS
            // filter is itself the root.
            DatapathFilter filterForEpmsStatStandardAndEnd = CreateFilterForEpmsStatStandardAndEnd(((FilterEpmsStandard)standard).EpmsStandard, ((FilterEpmsEnd)end).EpmsEnd, interiorFilter, key);

            return filterForEpmsStatStandardAndEnd.Filter(originalDatapathList, key);
        }

        // filter for igmp group statistic - 6 indices
        internal System.Collections.Generic.IList<string> FilterForIgmpGroupStatisticNumber(
            object igmpGroupStatNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // A single level on IgmpGroupStatistic "id".
            DatapathFilter filterForIgmpGroupStatNumber = CreateFilterForIgmpGroupStatisticNumber(igmpGroupStatNumber, interiorFilter, key);
            return filterForIgmpGroupStatNumber.Filter(originalDatapathList, key);
        }

        // filter for igmp group statistic - 6 then 7 indices
        internal System.Collections.Generic.IList<string> FilterForPortNumberAndIgmpGroupStatisticNumber(
            object portNumber, object igmpGroupStatisticNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // The IGMP statistic filter is built first and then placed under both port branches.
            DatapathFilter filterForIgmpGroupStatisticNumber = CreateFilterForIgmpGroupStatisticNumber(igmpGroupStatisticNumber, interiorFilter, key);
            DatapathFilter filterForPortNumber = CreateFilterForPortNumber(portNumber, filterForIgmpGroupStatisticNumber, key);

            return filterForPortNumber.Filter(originalDatapathList, key);
        }

        // filter Optical|ElectricalRj45
        protected internal override DatapathFilter CreateFilterForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // The same port value is stored under both Optical and ElectricalRj45 "id". Each
            // branch below reads a different node, so each needs its own key entry.
            key.AddDatapathIndex("Optical", "id", portNumber);
            key.AddDatapathIndex("ElectricalRj45", "id", portNumber);

            // Each branch is a single-index filter on its node's "id", matching the key entries
            // above.
            DatapathFilter filterOptical = new SingleIndexInclusiveDatapathFilter("Optical", "id");
            // The same interiorFilter reference is given to both branches, so whatever sits
            // beneath a port level is reached through either port node type.
            filterOptical.AddChildFilter(interiorFilter);

            // Mirrors the Optical branch. Changing the index name on one branch without changing
            // the key entry for that node would leave that branch without a stored value.
            DatapathFilter filterElectricalRj45 = new SingleIndexInclusiveDatapathFilter("ElectricalRj45", "id");
            filterElectricalRj45.AddChildFilter(interiorFilter);

            // The root takes no node or index arguments. It only holds the two port branches as
            // its children, so a caller that wraps or runs it deals with one filter covering both
            // port node types.
            DatapathFilter opticalOrElectricalRj45 = new EmptyInclusiveDatapathFilter();
            opticalOrElectricalRj45.AddChildFilter(filterOptical);
            opticalOrElectricalRj45.AddChildFilter(filterElectricalRj45);

            return opticalOrElectricalRj45;
        }

        /// <summary>
        /// Scopes the TrafficStream node's "id" index. FilterForStreamNumber uses it alone, and
        /// other methods use it as the inner level under a test-number or port filter.
        /// </summary>
        private DatapathFilter CreateFilterForStreamNumber(object streamNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("TrafficStream", "id", streamNumber);

            DatapathFilter filterForStreamNumber = new SingleIndexInclusiveDatapathFilter("TrafficStream", "id");
            filterForStreamNumber.AddChildFilter(interiorFilter);

            return filterForStreamNumber;
        }

        /// <summary>
        /// Scopes IpTvStreamStatistic "id". It is used alone and as the inner level of the
        /// port-scoped variant.
        /// </summary>
        private DatapathFilter CreateFilterForIpTvStreamStatisticNumber(object ipTvStreamStatNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("IpTvStreamStatistic", "id", ipTvStreamStatNumber);

            DatapathFilter filterForIpTvStreamStatNumber = new SingleIndexInclusiveDatapathFilter("IpTvStreamStatistic", "id");
            filterForIpTvStreamStatNumber.AddChildFilter(interiorFilter);

            return filterForIpTvStreamStatNumber;
        }

        /// <summary>
        /// Scopes IpTvStreamStatisticOverview "id", with the same shape as the statistic helper
        /// above.
        /// </summary>
        private DatapathFilter CreateFilterForIpTvStreamStatisticOverviewNumber(object ipTvStreamStatOverviewNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("IpTvStreamStatisticOverview", "id", ipTvStreamStatOverviewNumber);

            DatapathFilter filterForIpTvStreamStatOverviewNumber = new SingleIndexInclusiveDatapathFilter("IpTvStreamStatisticOverview", "id");
            filterForIpTvStreamStatOverviewNumber.AddChildFilter(interiorFilter);

            return filterForIpTvStreamStatOverviewNumber;
        }

        /// <summary>
        /// Stores pingNumber as Ping "id" and builds a matching single-index filter over
        /// interiorFilter.
        /// </summary>
        private DatapathFilter CreateFilterForPingNumber(object pingNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("Ping", "id", pingNumber);

            DatapathFilter filterForPingNumber = new SingleIndexInclusiveDatapathFilter("Ping", "id");
            filterForPingNumber.AddChildFilter(interiorFilter);

            return filterForPingNumber;
        }

        /// <summary>
        /// Stores traceRouteNumber as TraceRoute "id" and builds a matching single-index filter
        /// over interiorFilter.
        /// </summary>
        private DatapathFilter CreateFilterForTraceRouteNumber(object traceRouteNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("TraceRoute", "id", traceRouteNumber);

            DatapathFilter filterForTraceRouteNumber = new SingleIndexInclusiveDatapathFilter("TraceRoute", "id");
            filterForTraceRouteNumber.AddChildFilter(interiorFilter);

            return filterForTraceRouteNumber;
        }

        /// <summary>
        /// Whatever is passed as portNumber becomes the CableTest "id" value. Callers pass either a
        /// port number or a cable-test value here.
        /// </summary>
        private DatapathFilter CreateFilterForCableTest(object portNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("CableTest", "id", portNumber);

            DatapathFilter filterForCableTestNumber = new SingleIndexInclusiveDatapathFilter("CableTest", "id");
            filterForCableTestNumber.AddChildFilter(interiorFilter);

            return filterForCableTestNumber;
        }

        /// <summary>
        /// The node name comes from the caller, so one helper serves differently named nodes. Only
        /// the "id" index is set, and the filter names the same node and index.
        /// </summary>
        private DatapathFilter CreateFilterForTrafficFilterNumber(string nodeName, object trafficFilterNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "id", trafficFilterNumber);

            DatapathFilter filterForTrafficFilterNumber = new SingleIndexInclusiveDatapathFilter(nodeName, "id");
            filterForTrafficFilterNumber.AddChildFilter(interiorFilter);

            return filterForTrafficFilterNumber;
        }

        /// <summary>
        /// Works with CreateFilterForTrafficFilterNumber on the same node but uses the "id2" index,
        /// so two values can be addressed on one node when the two helpers are nested.
        /// </summary>
        private DatapathFilter CreateFilterForTrafficFilterId2Number(string nodeName, object trafficFilterId2Number, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "id2", trafficFilterId2Number);

            DatapathFilter filterForTrafficFilterId2Number = new SingleIndexInclusiveDatapathFilter(nodeName, "id2");
            filterForTrafficFilterId2Number.AddChildFilter(interiorFilter);

            return filterForTrafficFilterId2Number;
        }

        /// <summary>
        /// Uses the fixed node TrafficFilterStatistic with index "id". Otherwise it has the same
        /// shape as the caller-named traffic filter helper.
        /// </summary>
        private DatapathFilter CreateFilterForTrafficFilterStatNumber(object trafficFilterNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("TrafficFilterStatistic", "id", trafficFilterNumber);

            DatapathFilter filterForTrafficFilterNumber = new SingleIndexInclusiveDatapathFilter("TrafficFilterStatistic", "id");
            filterForTrafficFilterNumber.AddChildFilter(interiorFilter);

            return filterForTrafficFilterNumber;
        }

        /// <summary>
        /// Registers flow and framesize on one node, then builds one dual-index filter naming both,
        /// in the same order as the registration.
        /// </summary>
        private DatapathFilter CreateFilterForFlowAndFrameSize(string nodeName, object flowNumber, object frameSizeNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "flow", flowNumber);
            key.AddDatapathIndex(nodeName, "framesize", frameSizeNumber);

            DatapathFilter filterForFlowAndFrameSize = new DualIndexInclusiveDatapathFilter(nodeName, "flow", "framesize");
            filterForFlowAndFrameSize.AddChildFilter(interiorFilter);

            return filterForFlowAndFrameSize;
        }

        private DatapathFilter CreateFilterForTestNumberAndStreamNumber(string nodeName, object testNumber, object streamNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "id", testNumber);
            key.AddDatapathIndex(nodeName, "id", streamNumber);

            DatapathFilter filterForTestNumberAndStreamNumber = new DualIndexInclusiveDatapathFilter(nodeName, "id", "id");
            filterForTestNumberAndStreamNumber.AddChildFilter(interiorFilter);

            return filterForTestNumberAndStreamNumber;
        }

        /// <summary>
        /// A general single-index helper where both the node and the index name come from the
        /// caller. The key entry and the filter always use the same pair.
        /// </summary>
        private DatapathFilter CreateFilterForFlow(string nodeName, string indexName, object flowNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, indexName, flowNumber);

            DatapathFilter filter = new SingleIndexInclusiveDatapathFilter(nodeName, indexName);
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Registers and filters only "framesize" on the caller's node.
        /// </summary>
        private DatapathFilter CreateFilterForFrameSize(string nodeName, object frameSizeNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "framesize", frameSizeNumber);

            DatapathFilter filter = new SingleIndexInclusiveDatapathFilter(nodeName, "framesize");
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Registers "test" then "flow" on the caller's node and builds one dual-index filter
        /// naming them in that order.
        /// </summary>
        private DatapathFilter CreateFilterForTestTypeAndFlowNumber(string nodeName, object testType, object flowNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "test", testType);
            key.AddDatapathIndex(nodeName, "flow", flowNumber);

            DatapathFilter filter = new DualIndexInclusiveDatapathFilter(nodeName, "test", "flow");
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Registers and filters only "test" on the caller's node. It is the single-index
        /// counterpart of the test-and-flow helper.
        /// </summary>
        private DatapathFilter CreateFilterForRfc2544TestType(string nodeName, object testType, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "test", testType);

            DatapathFilter filter = new SingleIndexInclusiveDatapathFilter(nodeName, "test");
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Registers three values on one node and names the same three indices, in the same order,
        /// on one triple-index filter.
        /// </summary>
        private DatapathFilter CreateFilterForFlowFrameSizeAndStepNumber(string nodeName, object flowNumber, object frameSizeNumber, object stepNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "flow", flowNumber);
            key.AddDatapathIndex(nodeName, "framesize", frameSizeNumber);
            key.AddDatapathIndex(nodeName, "step", stepNumber);

            DatapathFilter filter = new TripleIndexInclusiveDatapathFilter(nodeName, "flow", "framesize", "step");
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Registers and filters only "flow" on the caller's node.
        /// </summary>
        private DatapathFilter CreateFilterForFlowNumber(string nodeName, object flowNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex(nodeName, "flow", flowNumber);

            DatapathFilter filter = new SingleIndexInclusiveDatapathFilter(nodeName, "flow");
            filter.AddChildFilter(interiorFilter);

            return filter;
        }

        /// <summary>
        /// Stores eniuADCNumber as EniuADC "id" and builds a matching single-index filter.
        /// </summary>
        private DatapathFilter CreateFilterEniuADC(object eniuADCNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("EniuADC", "id", eniuADCNumber);

            DatapathFilter filterForEniuADCNumber = new SingleIndexInclusiveDatapathFilter("EniuADC", "id");
            filterForEniuADCNumber.AddChildFilter(interiorFilter);

            return filterForEniuADCNumber;
        }

        /// <summary>
        /// Stores oamNumber as Oam "id" and builds a matching single-index filter.
        /// </summary>
        private DatapathFilter CreateFilterOam(object oamNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("Oam", "id", oamNumber);

            DatapathFilter filterForOamNumber = new SingleIndexInclusiveDatapathFilter("Oam", "id");
            filterForOamNumber.AddChildFilter(interiorFilter);

            return filterForOamNumber;
        }

        // filter for object delivery - 8500 datacom - statistic
        internal System.Collections.Generic.IList<string> FilterForObjectDeliveryStatistic(
            object idClient, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // idClient becomes the Statistic node's "id" value. The tree is that one filter over
            // interiorFilter.
            DatapathFilter filterForObjectDeliveryStatistic = CreateFilterForObjectDeliveryStatistic(idClient, interiorFilter, key);
            return filterForObjectDeliveryStatistic.Filter(originalDatapathList, key);
        }

        /// <summary>
        /// Uses the fixed node name Statistic with index "id". It is the only helper here that uses
        /// that node.
        /// </summary>
        private DatapathFilter CreateFilterForObjectDeliveryStatistic(object idClient, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("Statistic", "id", idClient);

            DatapathFilter filterForObjectDeliveryStatistic = new SingleIndexInclusiveDatapathFilter("Statistic", "id");
            filterForObjectDeliveryStatistic.AddChildFilter(interiorFilter);

            return filterForObjectDeliveryStatistic;
        }

        //filter for alarm summary
        internal System.Collections.Generic.IList<string> FilterForAlarmSummaryType(
            object summaryType, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Builds a three-branch grouping filter, one branch per alarm summary node type, and
            // runs it.
            DatapathFilter filter = CreateFilterForAlarmSummaryType(summaryType, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        private DatapathFilter CreateFilterForAlarmSummaryType(object summaryType, DatapathFilter interiorFilter, DatapathKey key)
        {
            // summaryType is stored under three node names, all with index "id". Each branch built
            // below reads one of these entries.
            key.AddDatapathIndex("RtuAlarmSummaryDataListChangesObject", "id", summaryType);
            key.AddDatapathIndex("RtuAlarmSummaryDataListObject", "id", summaryType);
            key.AddDatapathIndex("RtuAlarmSummaryDataVersionedListPublisher", "id", summaryType);

            // One single-index branch per node. Each branch takes the same interiorFilter
            // reference.
            DatapathFilter filterRtuAlarmSummaryDataListChangesObject = new SingleIndexInclusiveDatapathFilter("RtuAlarmSummaryDataListChangesObject", "id");
            filterRtuAlarmSummaryDataListChangesObject.AddChildFilter(interiorFilter);

            DatapathFilter filterRtuAlarmSummaryDataListObject = new SingleIndexInclusiveDatapathFilter("RtuAlarmSummaryDataListObject", "id");
            filterRtuAlarmSummaryDataListObject.AddChildFilter(interiorFilter);

            DatapathFilter filterRtuAlarmSummaryDataPublisher = new SingleIndexInclusiveDatapathFilter("RtuAlarmSummaryDataVersionedListPublisher", "id");
            filterRtuAlarmSummaryDataPublisher.AddChildFilter(interiorFilter);

            // The grouping root receives the three branches in the same order that their key
            // entries were added.
            DatapathFilter filterForAlarmSummaryType = new EmptyInclusiveDatapathFilter();
            filterForAlarmSummaryType.AddChildFilter(filterRtuAlarmSummaryDataListChangesObject);
            filterForAlarmSummaryType.AddChildFilter(filterRtuAlarmSummaryDataListObject);
            filterForAlarmSummaryType.AddChildFilter(filterRtuAlarmSummaryDataPublisher);

            return filterForAlarmSummaryType;
        }

        /// <summary>
        /// Stores the value as IgmpGroupStatistic "id". It is used alone and under the port group.
        /// </summary>
        private DatapathFilter CreateFilterForIgmpGroupStatisticNumber(object igmpGroupStatNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("IgmpGroupStatistic", "id", igmpGroupStatNumber);

            DatapathFilter filterForIgmpGroupStatNumber = new SingleIndexInclusiveDatapathFilter("IgmpGroupStatistic", "id");
            filterForIgmpGroupStatNumber.AddChildFilter(interiorFilter);

            return filterForIgmpGroupStatNumber;
        }

        // filter for sat - 8500 datacom , specific for sat protocol
        internal System.Collections.Generic.IList<string> FilterSatForPortNumber(
            object portNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Builds the five-node SAT port filter and runs it over the original list.
            DatapathFilter filterSat = CreateFilterSatForPortNumber(portNumber, interiorFilter, key);
            return filterSat.Filter(originalDatapathList, key);
        }

        // addapted filter for single service testing protocol
        protected internal DatapathFilter CreateFilterSatForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // These five nodes use the index name "port" rather than "id". The same port value is
            // stored for all five, so a single port number scopes each of them.
            key.AddDatapathIndex("SatBandwidthsStatistic", "port", portNumber);
            key.AddDatapathIndex("SatGlobalStatisticRx", "port", portNumber);
            key.AddDatapathIndex("StreamControllerOverviewStatistic", "port", portNumber);
            key.AddDatapathIndex("OverviewOfSatSingleServiceTestStatisticBinaryMerged", "port", portNumber);
            key.AddDatapathIndex("EthernetPortConfiguration", "port", portNumber);

            // Each SAT node gets its own single-index "port" filter over the shared
            // interiorFilter. The node strings match the key entries exactly.
            DatapathFilter singleSatBandwidthsStatistic = new SingleIndexInclusiveDatapathFilter("SatBandwidthsStatistic", "port");
            singleSatBandwidthsStatistic.AddChildFilter(interiorFilter);

            DatapathFilter singleSatGlobalStatisticRx = new SingleIndexInclusiveDatapathFilter("SatGlobalStatisticRx", "port");
            singleSatGlobalStatisticRx.AddChildFilter(interiorFilter);

            DatapathFilter singleStreamControllerOverviewStatistic = new SingleIndexInclusiveDatapathFilter("StreamControllerOverviewStatistic", "port");
            singleStreamControllerOverviewStatistic.AddChildFilter(interiorFilter);

            DatapathFilter singleOverviewOfSatSingleServiceTestStatisticBinaryMerged = new SingleIndexInclusiveDatapathFilter("OverviewOfSatSingleServiceTestStatisticBinaryMerged", "port");
            singleOverviewOfSatSingleServiceTestStatisticBinaryMerged.AddChildFilter(interiorFilter);

            DatapathFilter singleEthernetPortConfiguration = new SingleIndexInclusiveDatapathFilter("EthernetPortConfiguration", "port");
            singleEthernetPortConfiguration.AddChildFilter(interiorFilter);

            // The grouping root holds all five branches, in the same order as the key
            // registrations above.
            DatapathFilter filterSatForPortNumber = new EmptyInclusiveDatapathFilter();
            filterSatForPortNumber.AddChildFilter(singleSatBandwidthsStatistic);
            filterSatForPortNumber.AddChildFilter(singleSatGlobalStatisticRx);
            filterSatForPortNumber.AddChildFilter(singleStreamControllerOverviewStatistic);
            filterSatForPortNumber.AddChildFilter(singleOverviewOfSatSingleServiceTestStatisticBinaryMerged);
            filterSatForPortNumber.AddChildFilter(singleEthernetPortConfiguration);

            return filterSatForPortNumber;
        }

        // filter for sat - 8500 datacom - sat serviceindex and sat portindex
        internal System.Collections.Generic.IList<string> FilterSatForPortNumberAndServiceNumber(
            object portNumber, object serviceNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Builds the seventeen-node SAT port-and-service filter and runs it.
            DatapathFilter filterSat = CreateFilterSatForPortNumberAndServiceNumber(portNumber, serviceNumber, interiorFilter, key);
            return filterSat.Filter(originalDatapathList, key);
        }

        // addapted filter for single service testing protocol
        protected internal DatapathFilter CreateFilterSatForPortNumberAndServiceNumber(object portNumber, object serviceNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // Each of the seventeen node types below receives both the port value under "port" and
            // the service value under "service". Node strings must match their filters exactly,
            // including the mixed IPv6 and Ipv6 casing, or a branch has no stored value.
            key.AddDatapathIndex("SatPerServicePerPortConfiguration", "port", portNumber);
            key.AddDatapathIndex("SatPerServicePerPortConfiguration", "service", serviceNumber);

            key.AddDatapathIndex("SatThresholdInjection", "port", portNumber);
            key.AddDatapathIndex("SatThresholdInjection", "service", serviceNumber);

            key.AddDatapathIndex("OverviewOfSatSingleServiceTestStatistic", "port", portNumber);
            key.AddDatapathIndex("OverviewOfSatSingleServiceTestStatistic", "service", serviceNumber);

            key.AddDatapathIndex("TrafficStreamOverviewStatistic", "port", portNumber);
            key.AddDatapathIndex("TrafficStreamOverviewStatistic", "service", serviceNumber);

            key.AddDatapathIndex("ThresholdStatistic", "port", portNumber);
            key.AddDatapathIndex("ThresholdStatistic", "service", serviceNumber);

            key.AddDatapathIndex("JitterStatistic", "port", portNumber);
            key.AddDatapathIndex("JitterStatistic", "service", serviceNumber);

            key.AddDatapathIndex("LatencyStatistic", "port", portNumber);
            key.AddDatapathIndex("LatencyStatistic", "service", serviceNumber);

            key.AddDatapathIndex("SequenceStatistic", "port", portNumber);
            key.AddDatapathIndex("SequenceStatistic", "service", serviceNumber);

            key.AddDatapathIndex("ThroughputStatistic", "port", portNumber);
            key.AddDatapathIndex("ThroughputStatistic", "service", serviceNumber);

            key.AddDatapathIndex("IPv4OverheadInjection", "port", portNumber);
            key.AddDatapathIndex("IPv4OverheadInjection", "service", serviceNumber);

            key.AddDatapathIndex("IPv6OverheadInjection", "port", portNumber);
            key.AddDatapathIndex("IPv6OverheadInjection", "service", serviceNumber);

            key.AddDatapathIndex("UdpOverheadInjection", "port", portNumber);
            key.AddDatapathIndex("UdpOverheadInjection", "service", serviceNumber);

            key.AddDatapathIndex("Ipv6OverheadStatistic", "port", portNumber);
            key.AddDatapathIndex("Ipv6OverheadStatistic", "service", serviceNumber);

            key.AddDatapathIndex("MacOverheadStatistic", "port", portNumber);
            key.AddDatapathIndex("MacOverheadStatistic", "service", serviceNumber);

            key.AddDatapathIndex("TrafficStreamInjection", "port", portNumber);
            key.AddDatapathIndex("TrafficStreamInjection", "service", serviceNumber);

            key.AddDatapathIndex("StepOfSatSingleServiceTestStatisticBinaryMerged", "port", portNumber);
            key.AddDatapathIndex("StepOfSatSingleServiceTestStatisticBinaryMerged", "service", serviceNumber);

            key.AddDatapathIndex("MacOverheadInjection", "port", portNumber);
            key.AddDatapathIndex("MacOverheadInjection", "service", serviceNumber);

            // Every dual-index filter names "port" then "service", the same order used for the key
            // entries, and takes the same interiorFilter reference.
            DatapathFilter dualSatPerServicePerPortConfiguration = new DualIndexInclusiveDatapathFilter("SatPerServicePerPortConfiguration", "port", "service");
            dualSatPerServicePerPortConfiguration.AddChildFilter(interiorFilter);

            DatapathFilter dualSatThresholdInjection = new DualIndexInclusiveDatapathFilter("SatThresholdInjection", "port", "service");
            dualSatThresholdInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualOverviewOfSatSingleServiceTestStatistic = new DualIndexInclusiveDatapathFilter("OverviewOfSatSingleServiceTestStatistic", "port", "service");
            dualOverviewOfSatSingleServiceTestStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualTrafficStreamOverviewStatistic = new DualIndexInclusiveDatapathFilter("TrafficStreamOverviewStatistic", "port", "service");
            dualTrafficStreamOverviewStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualThresholdStatistic = new DualIndexInclusiveDatapathFilter("ThresholdStatistic", "port", "service");
            dualThresholdStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualJitterStatistic = new DualIndexInclusiveDatapathFilter("JitterStatistic", "port", "service");
            dualJitterStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualLatencyStatistic = new DualIndexInclusiveDatapathFilter("LatencyStatistic", "port", "service");
            dualLatencyStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualSequenceStatistic = new DualIndexInclusiveDatapathFilter("SequenceStatistic", "port", "service");
            dualSequenceStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualThroughputStatistic = new DualIndexInclusiveDatapathFilter("ThroughputStatistic", "port", "service");
            dualThroughputStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualTrafficStreamInjection = new DualIndexInclusiveDatapathFilter("TrafficStreamInjection", "port", "service");
            dualTrafficStreamInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualMacOverheadInjection = new DualIndexInclusiveDatapathFilter("MacOverheadInjection", "port", "service");
            dualMacOverheadInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualStepOfSatSingleServiceTestStatisticBinaryMerged = new DualIndexInclusiveDatapathFilter("StepOfSatSingleServiceTestStatisticBinaryMerged", "port", "service");
            dualStepOfSatSingleServiceTestStatisticBinaryMerged.AddChildFilter(interiorFilter);

            DatapathFilter dualIPv4OverheadInjection = new DualIndexInclusiveDatapathFilter("IPv4OverheadInjection", "port", "service");
            dualIPv4OverheadInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualIPv6OverheadInjection = new DualIndexInclusiveDatapathFilter("IPv6OverheadInjection", "port", "service");
            dualIPv6OverheadInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualUdpOverheadInjection = new DualIndexInclusiveDatapathFilter("UdpOverheadInjection", "port", "service");
            dualUdpOverheadInjection.AddChildFilter(interiorFilter);

            DatapathFilter dualIpv6OverheadStatistic = new DualIndexInclusiveDatapathFilter("Ipv6OverheadStatistic", "port", "service");
            dualIpv6OverheadStatistic.AddChildFilter(interiorFilter);

            DatapathFilter dualMacOverheadStatistic = new DualIndexInclusiveDatapathFilter("MacOverheadStatistic", "port", "service");
            dualMacOverheadStatistic.AddChildFilter(interiorFilter);

            // The grouping root collects all seventeen dual-index branches. The child order
            // differs from the order of key registration above.
            DatapathFilter filterSatForPortNumberAndServiceNumber = new EmptyInclusiveDatapathFilter();
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualSatPerServicePerPortConfiguration);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualSatThresholdInjection);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualOverviewOfSatSingleServiceTestStatistic);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualTrafficStreamOverviewStatistic);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualThresholdStatistic);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualJitterStatistic);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualLatencyStatistic);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualSequenceStatistic);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualThroughputStatistic);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualTrafficStreamInjection);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualMacOverheadInjection);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualStepOfSatSingleServiceTestStatisticBinaryMerged);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualIPv4OverheadInjection);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualIPv6OverheadInjection);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualUdpOverheadInjection);

            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualIpv6OverheadStatistic);
            filterSatForPortNumberAndServiceNumber.AddChildFilter(dualMacOverheadStatistic);

            return filterSatForPortNumberAndServiceNumber;
        }

        // filter for sat - 8500 datacom , specific for sat protocol - considers here satserviceindex, to filter per service
        internal System.Collections.Generic.IList<string> FilterSatForServiceNumber(
            object serviceNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Builds the service-only SAT filter and runs it.
            DatapathFilter filterSat = CreateFilterSatForServiceNumber(serviceNumber, interiorFilter, key);
            return filterSat.Filter(originalDatapathList, key);
        }

        // filter for sat - service index
        private DatapathFilter CreateFilterSatForServiceNumber(object serviceNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // Only one node is scoped, using the "service" index alone; no port value is stored
            // for this path.
            key.AddDatapathIndex("SatPerServiceAllPortsConfiguration", "service", serviceNumber);

            DatapathFilter singleSatPerServiceAllPortsConfiguration = new SingleIndexInclusiveDatapathFilter("SatPerServiceAllPortsConfiguration", "service");
            singleSatPerServiceAllPortsConfiguration.AddChildFilter(interiorFilter);

            // The single branch is still wrapped in a grouping root, so the returned filter has
            // the same root shape as the other SAT builders.
            DatapathFilter filterSatForServiceNumber = new EmptyInclusiveDatapathFilter();
            filterSatForServiceNumber.AddChildFilter(singleSatPerServiceAllPortsConfiguration);

            return filterSatForServiceNumber;
        }

        // filter for step global statistic - 8500, considers here satserviceindex, to filter per service
        internal System.Collections.Generic.IList<string> FilterSatForPortNumberAndServiceNumberAndStepNumber(
            object portNumber, object serviceNumber, object stepNumber, DatapathFilter interiorFilter, DatapathKey key, System.Collections.Generic.IList<string> originalDatapathList)
        {
            // Builds the port, service and step filter on the StepOfSatSingleServiceTestStatistic
            // node and runs it.
            DatapathFilter filterUSat = CreateFilterSatForPortNumberAndServiceNumberAndStepNumber(portNumber, serviceNumber, stepNumber, interiorFilter, key);
            return filterUSat.Filter(originalDatapathList, key);
        }

        // filter for step global statistic - port servicer and step indeces
        private DatapathFilter CreateFilterSatForPortNumberAndServiceNumberAndStepNumber(object portNumber, object serviceNumber, object stepNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // Three values are stored on one node in port, service, step order. The triple-index
            // filter below names the same indices in the same order.
            key.AddDatapathIndex("StepOfSatSingleServiceTestStatistic", "port", portNumber);
            key.AddDatapathIndex("StepOfSatSingleServiceTestStatistic", "service", serviceNumber);
            key.AddDatapathIndex("StepOfSatSingleServiceTestStatistic", "step", stepNumber);

            DatapathFilter tripleStepOfSatSingleServiceTestStatistic = new TripleIndexInclusiveDatapathFilter("StepOfSatSingleServiceTestStatistic", "port", "service", "step");
            tripleStepOfSatSingleServiceTestStatistic.AddChildFilter(interiorFilter);

            return tripleStepOfSatSingleServiceTestStatistic;
        }
    }
}
