/*
 * Holds one step of a dotted node path such as "TABLE[1]": the element name and its optional ID
 * text. XmlDataModel fills these when splitting a path and reads them when rebuilding one,
 * treating an empty NodeId as no ID.
 */
namespace Ralsanex.Protocol.Services.Persistency
{
    /// <summary>
    /// One level of a node hierarchy: node name and optional ID
    /// </summary>
    internal class NodeToken
    {
        #region private properties
        private string m_strNodeName;
        private string m_strNodeId;
        #endregion
        #region public properties
        public string NodeName
        {
            get
            {
                return m_strNodeName;
            }
            set
            {
                m_strNodeName=value;
            }
        }
        public string NodeId
        {
            get
            {
                return m_strNodeId;
            }
            set
            {
                m_strNodeId=value;
            }
        }
        #endregion
        #region constructor
        public NodeToken()
        {
        }
        #endregion
    }
}
