using System;
using System.Xml;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Base class for the query objects exposing an object state and member states.
    /// </summary>
    public abstract class QueryBaseObject : Query, IBaseObject {
        protected const string Slash = "/";
        protected const string STATE = "/State";
        protected const string STATE_NAME = "State";
        protected const string CHILD = "/child::*";
        protected const string VALUE = "/Value";

        #region Constructors
        internal QueryBaseObject() {
        }
        /// <summary>
        /// This method is the constructor for the class QueryBaseObject.
        /// </summary>
        /// <param name="inputData">XMLDocument to query to extract result.</param>
        /// <param name="xPath">xPath corresponding to the content of the command</param>
        internal QueryBaseObject(System.Xml.XmlDocument inputData, String xPath) : base(inputData, xPath) {
        }
        #endregion

        #region IBaseObject methods
        /// <summary>
        /// Gets the state of the object.
        /// </summary>
        public virtual EObjectState GetObjectState() {
            int intVal = this.GetSingleXmlEnumValue(this.XPath + STATE, typeof(EObjectState));
            return (EObjectState)intVal;
        }

        /// <summary>
        /// Gets the state of the requested member.
        /// </summary>
        /// <param name="memberId">Name of the member.</param>
        public EObjectState GetMemberState(string memberId) {
            // Example: XPath "/A" with memberId "B" reads "/A/B/State".
            int intVal = this.GetSingleXmlEnumValue(this.XPath + Slash + memberId + STATE, typeof(EObjectState));
            return (EObjectState)intVal;
        }

        /// <summary>
        /// Not supported; always throws a QueryException.
        /// </summary>
        public object GetMemberMinValue(string memberId) {
            QueryException queryException = new QueryException("QueryBaseObject", "The specify fonction are not suppesed to be called  : GetMemberMinValue");
            throw queryException;
        }

        public object GetMemberMaxValue(string memberId) {
            QueryException queryException = new QueryException("QueryBaseObject", "The specify fonction are not suppesed to be called  : GetMemberMaxValue");
            throw queryException;
        }

        /// <summary>
        /// Gets the names of the members, the state node excepted.
        /// </summary>
        public ComMemberList GetAvailableMembers() {
            // Every child element is selected, the State node included.
            XmlNodeList nodeList = InputData.SelectNodes(XPath + CHILD);
            QueryMemberList memberList;
            int memberCount = 0;
            foreach (XmlNode child in nodeList) {
                if (child.Name != STATE_NAME) {
                    memberCount++;
                }
            }
            if (memberCount > 0) {
                // The list is sized to the children that are not named State.
                memberList = new QueryMemberList(memberCount);
                int memberIndex = 0;
                for (int i = 0; i < nodeList.Count; i++) {
                    XmlNode node = nodeList[i];
                    if (node.Name != STATE_NAME) {
                        memberList[memberIndex] = node.Name;
                        memberIndex++;
                    }
                }
            }
            else {
                memberList = new QueryMemberList(0);
            }
            return memberList;
        }

        /// <summary>
        /// Tells whether the object is present in the XML data.
        /// </summary>
        public bool isInXmlData() {
            // An object counts as present when its State node can be read as an integer; an error
            // other than a QueryException still propagates.
            bool isPresent = true;
            try {
                GetObjectState();
            }
            catch (QueryException) {
                isPresent = false;
            }
            return isPresent;
        }
        #endregion
    }
}
