/*
 * Builds local wrappers for test tree node data read from the instrument's interfaces.
 * QueryTestTreeNodeInformation copies a node's type and wraps its position and data path list
 * once, in the constructor. QueryTestTreeNodeConfigurationList wraps each configuration of a list
 * into an array. Their properties then serve only those stored objects.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    /// <summary>
    /// Summary description for QueryTestTreeNodeInformation.
    /// </summary>
    public class QueryTestTreeNodeInformation : Query, ComTestTreeNodeInformation, ITestTreeNodeInformation
    {

        private readonly ETestTreeNodeType m_nodeType;
        private readonly QueryTestTreeNodePosition m_nodePosition;
        private readonly QueryTestTreeNodeDataPathList m_dataPathList;

        public QueryTestTreeNodeInformation(ITestTreeNodeInformation nodeInformation)
            :base(true)
        {
            // NodePosition is cast to the position interface here, so an object that does not
            // implement it throws InvalidCastException.
            m_nodePosition = new QueryTestTreeNodePosition((ITestTreeNodePosition)nodeInformation.NodePosition);

            m_dataPathList = new QueryTestTreeNodeDataPathList(nodeInformation.DatapathList);

            m_nodeType = nodeInformation.NodeType;
        }


        #region ComTestTreeNodePositionList

        public ETestTreeNodeType NodeType
        {
            get
            {
                return m_nodeType;
            }
        }

        public ComTestTreeNodeDataPathList DatapathList
        {
            get
            {
                return m_dataPathList;
            }
        }

        public ComTestTreeNodePosition NodePosition
        {
            get
            {
                return m_nodePosition;
            }
        }

        /// <summary>
        /// Returns the same stored position for every direction, since only one position is
        /// captured.
        /// </summary>
        public ComTestTreeNodePosition GetNodePosition(ETestTreeNodeDirection direction)
        {
            return m_nodePosition;
        }

        #endregion

    }

    /// <summary>
    /// Summary description for QueryTestTreeNodeConfigurationList.
    /// </summary>
    public class QueryTestTreeNodeConfigurationList : Query, ComTestTreeNodeConfigurationList, ITestTreeNodeConfigurationList
    {
        private readonly QueryTestTreeNodeConfiguration[] m_data;

        public QueryTestTreeNodeConfigurationList(ITestTreeNodeConfigurationList activeChildList)
            : base(true)
        {
            // Count is read once, so the array size is fixed at construction.
            int count = activeChildList.Count;

            m_data = new QueryTestTreeNodeConfiguration[count];
            for (int i = 0; i < count; i++)
            {
                // The source list is indexed from 1 while m_data is indexed from 0, so source item
                // i + 1 lands in slot i. For a count of 3, source items 1, 2 and 3 fill slots 0, 1
                // and 2.
                m_data[i] = new QueryTestTreeNodeConfiguration((ITestTreeNodeConfiguration)activeChildList[i + 1],false);
            }
        }

        #region ComTestTreeNodePositionList

        public int Count
        {
            get
            {
                return m_data.Length;
            }

        }

        object ITestTreeNodeConfigurationList.this[int index]
        {
            get
            {
                // Both indexers read m_data directly, so callers pass indexes from 0 to Count - 1,
                // unlike the 1-based source list.
                return m_data[index];
            }

        }


        public QueryTestTreeNodeConfiguration this[int index]
        {
            get
            {
                return m_data[index];
            }

        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_data.GetEnumerator();
        }

        #endregion

    }
}
