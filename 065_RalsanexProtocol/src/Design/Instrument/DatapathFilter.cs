using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Base class for filters that select datapaths by node name and index.
	/// </summary>
	public abstract class DatapathFilter
	{
        /// <summary>
        /// Child filters run after this filter's own match step. AddChildFilter never stores a null
        /// child.
        /// </summary>
        protected List<DatapathFilter> children;
        protected List<string> filterIndexes;
        protected string nodeName;
        /// <summary>
        /// When false, every path segment counts as a node-name match, and Filter always runs
        /// IdentifyDataPaths.
        /// </summary>
        private bool m_filterWithNodeName = true;

        #region Abstract Methods
        /// <summary>
        /// Retrieves the indexes to filter on from the given key.
        /// </summary>
        /// <param name="key"></param>
        protected abstract void RetrieveIndexes(DatapathKey key);
       
        /// <summary>
        /// Identify any datapaths that need to be removed from the original list because
        /// of my criteria.
        /// </summary>
        /// <param name="datapaths"></param>
        /// <returns> the filtered datapaths </returns>
        protected abstract IList<string> IdentifyDataPaths(IList<string> datapaths);

        /// <summary>
        /// Apply any child ObjectFilters on the remaining datapaths.
        /// </summary>
        /// <param name="remainingDatapaths"></param>
        protected abstract IList<string> ApplyChildFilters(IList<string> remainingDatapaths, DatapathKey key);

        #endregion

        public DatapathFilter(string nodeName)
		{
            children = new List<DatapathFilter>();
            filterIndexes = new List<string>();
            this.nodeName = nodeName;
		}

        #region Propertries
        /// <summary>
        /// The child filters of this filter.
        /// </summary>
        public ReadOnlyCollection<DatapathFilter> ChildFilters
        {
            get
            {
                return children.AsReadOnly();
            }
        }



        public bool FilterWithNodeName
        {
            get { return m_filterWithNodeName; }
            set { m_filterWithNodeName = value; }
        }


        #endregion Propertries

        /// <summary>
        /// Adds a child ObjectFilter
        /// </summary>
        /// <param name="child"></param>
        public void AddChildFilter (DatapathFilter child)
		{
            if (child != null)
            {
                children.Add(child);
            }
		}

        /// <summary>
        /// Returns a list of datapaths that match this filter.
        /// </summary>
        /// <param name="datapaths">The datapaths to filter.</param>
        /// <param name="key">The key that provides the indexes to filter on.</param>
        /// <returns></returns>
        public IList<string> Filter(IList<string> datapaths, DatapathKey key)
        {

            // Indexes are gathered from the key before any matching, because IsMatch compares
            // segments against filterIndexes.
            RetrieveIndexes(key);

            IList<string> remainingDatapaths = datapaths;

            // When the node name is empty and name filtering is on, the own match step is skipped.
            // The input list then passes straight to the child filters.
            if(!FilterWithNodeName || nodeName != string.Empty)
            {
                remainingDatapaths = IdentifyDataPaths(datapaths);
            }
            
            remainingDatapaths = ApplyChildFilters(remainingDatapaths, key);

            return remainingDatapaths;
        }

        /// <summary>
        /// True when at least one segment of the path has this node name (or any name when
        /// FilterWithNodeName is false) and carries every wanted index. Example: "CH[0]/PORT[2]"
        /// gives the segments "CH[0]" and "PORT[2]". "PORT[2]" splits on the brackets into "PORT",
        /// "2" and "", so node PORT with index "2" matches.
        /// </summary>
        protected virtual bool IsMatch(string datapath)
        {
            bool retVal = false;
            bool isValid = false;

            //CH[0]:GLT
            //Each datapath is broken down into a series of sub-components, which are parsed looking for matches.
            foreach(string sub in datapath.Split('/'))
            {
                //Split by brackets to get name and index
                string[] subParts = sub.Split(new char[] { '[', ']' });
                

                
                if(subParts[0].Equals(nodeName) || !FilterWithNodeName)
                {
                    // With no wanted indexes this stays true, so a name match alone is enough.
                    isValid = true;

                    //Now parse through the indexes and see if there is a match
                    //for all of the indexes we are looking for.
                    foreach (string ind in filterIndexes)
                    {
                        bool isMatch = false;

                        //Start with 1 since index 0 is the node name
                        for (int i = 1; i < subParts.Length; i++)
                        {
                            if(ind.Equals(subParts[i]))
                            {
                                isMatch = true;
                                break;
                            }
                        }

                        if(isMatch == false)
                        {
                            isValid = false;
                        }
                    }
                }

                //Only found one of what I was looking for. Stop looking.
                if(isValid == true)
                {
                    // The first matching segment decides the result, and later segments are not
                    // examined.
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
    }
}
