/*
 * Holds an array of test tree node positions built either from an XML document or from an
 * instrument position list. Indexing, Count and enumeration all work on that 0-based array.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.TestManager.Instrument
{
    /// <summary>
    /// Summary description for QueryTestTreeNodePositionList.
    /// </summary>
    public class QueryTestTreeNodePositionList : Query, ComTestTreeNodePositionList, ITestTreeNodePositionList
    {
        private readonly QueryTestTreeNodePosition[] m_data;

        public QueryTestTreeNodePositionList(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            // The AvailablePosition children are counted first, then each one is looked up by its
            // Index attribute, so those attributes must run from 1 to n. For three children, the
            // paths end in [@Index="1"], [@Index="2"] and [@Index="3"].
            XmlNodeList nodePositionList = InputData.SelectNodes(XPath + "/AvailablePosition");
            int listCount =  nodePositionList.Count;

            m_data = new QueryTestTreeNodePosition[listCount];
            for(int i = 0; i < listCount; i++)
            {
                string itemNode = String.Format(XPath + @"/AvailablePosition[@Index=""{0}""]",(i+1));
                m_data[i] = new QueryTestTreeNodePosition(inputData, itemNode);       
            }

            // Drops this object's reference to the document once every position has been built
            // from it.
            m_inputData = null;                                    
        }

        public QueryTestTreeNodePositionList(ITestTreeNodePositionList nodePositionList)
            : base(true)
        {
            int count = nodePositionList.Count;

            m_data = new QueryTestTreeNodePosition[count];
            for (int i = 0; i < count;i++ )
            {
                // The source list is 1-based, so source item i + 1 fills slot i.
                m_data[i] = new QueryTestTreeNodePosition((ITestTreeNodePosition)nodePositionList[i + 1]); 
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

        object ITestTreeNodePositionList.this[int index]
        {
           get
           {
                return m_data[index];
           }

        }

        public QueryTestTreeNodePosition this[int index]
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
