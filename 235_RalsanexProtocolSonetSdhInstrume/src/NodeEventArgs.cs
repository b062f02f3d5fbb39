/*
 * Carries the payload of one test tree node notification: the data path exactly as received,
 * untyped, and the node type. TestConfiguration builds one of these for each added, changed or
 * removed node and passes it to subscribers.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Class encapsulating the node event arguments.
    /// </summary>
    [Serializable]
    public class NodeEventArgs : EventArgs
    {
        private readonly object dataPathList;
        private readonly ETestTreeNodeType nodeType;

        #region Constructor

        /// <summary>
        /// Neither argument is checked, so a null data path reaches handlers unchanged.
        /// </summary>
        public NodeEventArgs(object dataPathList, ETestTreeNodeType nodeType)
        {
            this.dataPathList = dataPathList;
            this.nodeType = nodeType;
        }

        #endregion Constructor

        public object DataPathList
        {
            get { return dataPathList; }
        }

        public ETestTreeNodeType NodeType
        {
            get { return nodeType; }
        }
    }
}
