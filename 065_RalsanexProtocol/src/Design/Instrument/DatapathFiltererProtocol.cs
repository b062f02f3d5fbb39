/*
 * Builds datapath filters that narrow a list of datapath strings to the entries for one port,
 * test, service disruption or pair statistics record. Each public Filter method first calls a
 * Create method and then runs the returned filter over the list with the same DatapathKey. The
 * Create methods write index values into that shared key before returning a single- or dual-index
 * inclusive filter on the same element and attribute names. The key is therefore mutated by every
 * call. How a port number maps to a filter is left to subclasses.
 */
using Ralsanex.Protocol.Instrument.Interop;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    internal abstract class DatapathFiltererProtocol
    {
        /// <summary>
        /// FilterForPortNumber calls this and then filters with the same key, so any index the
        /// implementation adds to key is present when Filter runs.
        /// </summary>
        protected internal abstract DatapathFilter CreateFilterForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key);

        internal DatapathFiltererProtocol()
        {
        }

        internal IList<string> FilterForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList)
        {
            // The filter must be created before Filter runs, because creating it is what writes
            // the index value into key.
            DatapathFilter filter = CreateFilterForPortNumber(portNumber, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        internal IList<string> FilterSdtForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList)
        {
            // Unlike FilterForPortNumber, this uses the fixed ServiceDisruption builder below
            // rather than the subclass's port mapping.
            DatapathFilter filter = CreateSdtFilterForPortNumber(portNumber, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        internal IList<string> FilterForTestNumber(object testNumber, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList)
        {
            DatapathFilter filter = CreateFilterForTestNumber(testNumber, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        internal IList<string> FilterForStatsPairId(object pairId, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList)
        {
            DatapathFilter filter = CreateFilterForStatsPairId(pairId, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        internal IList<string> FilterForThresholdStatsPairId(object pairId, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList)
        {
            DatapathFilter filter = CreateFilterForThresholdStatsPairId(pairId, interiorFilter, key);
            return filter.Filter(originalDatapathList, key);
        }

        /// <summary>
        /// The element and attribute strings are repeated in the AddDatapathIndex call and in the
        /// filter; changing one without the other makes them name different indexes.
        /// </summary>
        protected DatapathFilter CreateSdtFilterForPortNumber(object portNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // add a datapath element index
            // on the port number element with the specified port number value
            key.AddDatapathIndex("ServiceDisruption", "id", portNumber);
            DatapathFilter portNumberFilter = new SingleIndexInclusiveDatapathFilter("ServiceDisruption", "id");

            // The caller's interiorFilter is attached beneath the port filter, so the single
            // returned filter carries both.
            portNumberFilter.AddChildFilter(interiorFilter);

            return portNumberFilter;
        }

        /// <summary>
        /// Registers two index values on EpmsStatistic, standard under "std" and end under "end",
        /// and matches them with a dual-index filter that takes the attribute names in that same
        /// order.
        /// </summary>
        protected DatapathFilter CreateFilterForEpmsStatStandardAndEnd(string standard, string end, DatapathFilter interiorFilter, DatapathKey key)
        {
            key.AddDatapathIndex("EpmsStatistic", "std", standard);
            key.AddDatapathIndex("EpmsStatistic", "end", end);
            DatapathFilter statStandardEndFilter = new DualIndexInclusiveDatapathFilter("EpmsStatistic", "std", "end");

            statStandardEndFilter.AddChildFilter(interiorFilter);

            return statStandardEndFilter;
        }

        /// <summary>
        /// Same pattern as the service disruption builder, keyed on the "id" attribute of the Test
        /// element.
        /// </summary>
        internal DatapathFilter CreateFilterForTestNumber(object testNumber, DatapathFilter interiorFilter, DatapathKey key)
        {
            // add a datapath element index
            // on the test number element with the specified test number value
            key.AddDatapathIndex("Test", "id", testNumber);
            DatapathFilter testNumberFilter = new SingleIndexInclusiveDatapathFilter("Test", "id");

            testNumberFilter.AddChildFilter(interiorFilter);
            return testNumberFilter;
        }

        /// <summary>
        /// Writes pairId into key under PairStatistics/PairId and returns a single-index filter on
        /// that pair.
        /// </summary>
        internal DatapathFilter CreateFilterForStatsPairId(object pairId, DatapathFilter interiorFilter, DatapathKey key)
        {
            // add a datapath element index
            // on the pair ID element with the specified pair ID value
            key.AddDatapathIndex("PairStatistics", "PairId", pairId);
            DatapathFilter pairIdFilter = new SingleIndexInclusiveDatapathFilter("PairStatistics", "PairId");
            return pairIdFilter;
        }

        /// <summary>
        /// Same as the pair statistics builder, but on the PairThresholdStatistics element.
        /// </summary>
        internal DatapathFilter CreateFilterForThresholdStatsPairId(object pairId, DatapathFilter interiorFilter, DatapathKey key)
        {
            // add a datapath element index
            // on the pair ID element with the specified pair ID value
            key.AddDatapathIndex("PairThresholdStatistics", "PairId", pairId);
            DatapathFilter pairIdFilter = new SingleIndexInclusiveDatapathFilter("PairThresholdStatistics", "PairId");
            return pairIdFilter;
        }
    }
}
