using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// A class that represents a filter for datapaths. This filter includes all data paths that 
    /// match the child nodes. This filter is used to get node specific data paths.
    /// </summary>
    public abstract class InclusiveDatapathFilter : DatapathFilter
    {

        public InclusiveDatapathFilter(string nodeName) : base(nodeName)
        {

        }


        /// <summary>
        /// Keeps the paths IsMatch accepts, in input order. The input list itself is not changed.
        /// </summary>
        protected override IList<string> IdentifyDataPaths(IList<string> datapaths)
        {
            List<string> filteredDatapaths = new List<string>();

            int i = 0;
            while (i < datapaths.Count)
            {
                string currentPath = datapaths[i];

                //Check current datapath to see if we have a match.
                if (IsMatch(currentPath) == true)
                {
                    filteredDatapaths.Add(currentPath);
                }

                    ++i;
            }

            return filteredDatapaths;
        }


        /// <summary>
        /// Apply any child ObjectFilters on the remaining datapaths.
        /// </summary>
        /// <param name="remainingDatapaths"></param>
        protected override IList<string> ApplyChildFilters(IList<string> remainingDatapaths, DatapathKey key)
        {
            // With no children or no paths left, the own result is returned as is. Otherwise the
            // result is the union of every child's output, in first-seen order and without
            // duplicates.
            if (remainingDatapaths.Count > 0 && children.Count > 0)
            {
                List<string> filteredDatapaths = new List<string>();

                //Apply any child ObjectFilters.
                foreach (DatapathFilter childFilter in children)
                {
                    // Each child gets the same remaining list, not the output of the previous
                    // child.
                    IList<string> validDatapaths = childFilter.Filter(remainingDatapaths, key);

                    //Copy each valid datapaths to the filteredDatapaths list.
                    foreach (string validDatapath in validDatapaths)
                    {
                        // Contains is a linear scan, so merging grows with the square of the
                        // result size.
                        if (!filteredDatapaths.Contains(validDatapath))
                        {
                            filteredDatapaths.Add(validDatapath);
                        }
                    }
                }

                return filteredDatapaths;
            }
            else
            {
                return remainingDatapaths;
            }
        }
    }






}
