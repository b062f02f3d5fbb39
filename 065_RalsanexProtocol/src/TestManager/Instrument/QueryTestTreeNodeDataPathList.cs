using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Collections;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    /// <summary>
    /// Snapshot of a test-tree datapath list. Each element is copied into a
    /// QueryTestTreeNodeDataPath when the object is built.
    /// </summary>
    public class QueryTestTreeNodeDataPathList : Query, ComTestTreeNodeDataPathList, ITestTreeNodeDataPathList, IEnumerable
    {
        #region Variable

        private readonly QueryTestTreeNodeDataPath[] m_data;

        #endregion

        #region Constructors

        ///<summary>
        /// Constructor that takes an ITestTreeNodeDataPathList to create a 
        /// Query object with copies of the passed object.
        /// </summary>
        /// <param name="datapathList">Object to copy the datas from</param>
        public QueryTestTreeNodeDataPathList(ITestTreeNodeDataPathList datapathList)
            : base(true)
        {
            int count = datapathList.Count;
            this.m_data = new QueryTestTreeNodeDataPath[count];

            for (int i = 0; i < count; i++)
            {
                // The source list is read with indexes 1 to Count, while m_data is filled from 0.
                // An entry at source position n ends up at m_data[n-1].
                this.m_data[i] = new QueryTestTreeNodeDataPath((ITestTreeNodeDataPath)datapathList[i + 1]);
            }
        }
        #endregion

        #region ITestTreeNodeDataPathList Members

        public int Count
        {
            get { return this.m_data.Length; }
        }

        /// <summary>
        /// Both indexers read from the copied array. The interface indexer keeps the source's
        /// 1-based numbering (1 to Count); the public indexer is zero-based.
        /// </summary>
        object ITestTreeNodeDataPathList.this[int index]
        {
            get { return this.m_data[index - 1]; }
        }

        public QueryTestTreeNodeDataPath this[int index]
        {
            get { return this.m_data[index]; }
        }

        #endregion
        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.m_data.GetEnumerator();
        }

        #endregion
    }
}
