namespace Ralsanex.Protocol.Design.Instrument
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.Interop;

    /// <summary>
    /// Represent a filter that identifies the datapaths that are not matching a specific data filter.
    /// </summary>
    public abstract class ExclusiveDatapathFilter:DatapathFilter
    {
        /// <summary>
        /// Subclasses supply IsMatch; this class keeps the paths that do not match.
        /// </summary>
        public ExclusiveDatapathFilter(string nodeName) : base(nodeName) { }

        /// <summary>
        /// Returns the datapaths that do not match.
        /// </summary>
        /// <param name="datapaths"></param>
        /// <returns></returns>
        protected override IList<string> IdentifyDataPaths(IList<string> datapaths)
        {
            List<string> result = new List<string>();

            for (int i = 0; i < datapaths.Count; i++)
            {
                string datapath = datapaths[i];

                if(!this.IsMatch(datapath))
                {
                    result.Add(datapath);
                }
            }

            return result;
        }

        /// <summary>
        /// Each child filters the same remaining list, and only paths that every child returns are
        /// kept. For example, with A,B,C and children returning A,B and B,C, only B remains.
        /// </summary>
        protected override IList<string> ApplyChildFilters(IList<string> remainingDatapaths, DatapathKey key)
        {
            if ((remainingDatapaths.Count > 0) && (children.Count > 0))
            {
                // Child filters were configured...
                List<string> result = new List<string>(remainingDatapaths);
                for (int j = 0; j < children.Count; j++)
                {
                    DatapathFilter childFilter = children[j];

                    // This is the datapath that we want to look for in the parent collection.
                    IList<string> filteredDatapath = childFilter.Filter(remainingDatapaths, key);

                    // Filter the list of datapath of this filter to keep only this one
                    for (int i = 0; i < result.Count; i++)
                    {
                        string datapath = result[i];
                        if (!filteredDatapath.Contains(datapath))
                        {
                            result.Remove(datapath);
                            // Steps the index back after a removal so the item that shifted into
                            // slot i is not skipped.
                            i--;
                        }
                    }
                }
                return result;
            }
            // With no input or no children the list is returned as given, not copied.
            return remainingDatapaths;
        }
    }
}
