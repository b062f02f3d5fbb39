/*
 * Stores a tree of named values in an XmlDocument whose root element is DOCUMENT, and moves a
 * cursor element over it. Paths such as "DOCUMENT.TABLE[1].COLUMN" are split into NodeToken steps,
 * and a bracketed part is matched against, or written to, an ID attribute. FindNodeFromRoot and
 * AddBranch start at the root, while FindNodeFromCurrent, AddNode and the value, attribute and
 * delete methods work from the cursor. Construction and LoadFromString leave the cursor null, so a
 * root-based call has to come before the cursor-based ones. Whole documents move in and out as XML
 * text.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml; 
using System.Xml.Schema;
using System.Xml.XPath;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// The path-walking methods wrap their work in a catch-all and return false, so to callers an
	/// exception looks the same as a missing node.
	/// </summary>
	public class XmlDataModel : DataModel
	{
        #region private properties
        /// <summary>
        /// The cursor is null after construction and after every successful LoadFromString. The
        /// Find, AddBranch, AddNode, BackToParent and DeleteCurrentNode methods move it, and every
        /// value, attribute and child method reads it.
        /// </summary>
        private XmlElement    m_currentNode;
        /// <summary>
        /// Used both as the doctype name and as the root element name, so a fresh model serializes
        /// with a DOCTYPE of DOCUMENT and an empty DOCUMENT element.
        /// </summary>
        private string DATA_MODEL_ROOT=@"DOCUMENT";
        /// <summary>
        /// The field initializer creates this before any constructor body runs, so the copy
        /// constructor loads into an empty document rather than one that already has a DOCUMENT
        /// root.
        /// </summary>
        private XmlDocument   m_currentDoc=new XmlDocument();
        #endregion
        #region constructor
        /// <summary>
        /// Initialize a new Xml document
        /// <DoucmentType/>
        /// <DOCUMENT/>
        /// </summary>
        public XmlDataModel()
		{
            // Public and system IDs are null, so the doctype carries only the root name. It is
            // appended before the root element so that it comes first in the document.
            XmlDocumentType doctype=m_currentDoc.CreateDocumentType(DATA_MODEL_ROOT,null,null,null);
            m_currentDoc.AppendChild(doctype);
            m_currentDoc.AppendChild(m_currentDoc.CreateElement(DATA_MODEL_ROOT));
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="dataModel"></param>
        public XmlDataModel(XmlDataModel dataModel)
        {
            // The copy goes through XML text, so it shares no nodes with the source, and its
            // cursor starts at null whatever the source's cursor was.
            SetDataModel(dataModel);
        }
        #endregion
        #region public properties
        /// <summary>
        /// Get XML document
        /// </summary>
        public XmlDocument XmlDocument
        {
            get
            {
                return m_currentDoc;
            }
        }
        #endregion
        #region public methods
        /// <summary>
        /// Copy data from dataModel to new data model
        /// </summary>
        /// <param name="dataModel"></param>
        public void SetDataModel(XmlDataModel dataModel)
        {
            // Replaces this document's content with a reparsed copy of the source's text;
            // LoadFromString also clears the cursor.
            LoadFromString(dataModel.SaveToString());
        }
        #endregion
        #region private methods
        /// <summary>
        /// Split the hierarcy to token
        /// "TABLE[1].COLUMN[2]"->"TABLE" "COLUMN"
        ///                       "1"     "2"
        /// </summary>
        /// <param name="strNodeHierarchy"></param>
        /// <param name="listNodeTokens"></param>
        /// <returns></returns>
        private bool parseNodeHierachy(string strNodeHierarchy,out ArrayList listNodeTokens)
        {
            int index=0;
            int iCount=0;
            // The list is created even for null or empty input, so callers can test Count without
            // a null check. In that case the method returns false and callers do no work.
            listNodeTokens=new ArrayList();
            if(strNodeHierarchy!=null && strNodeHierarchy.Length!=0)
            {
                string strTok=".";
                char[] charToks=strTok.ToCharArray();
                string[] nodes=null;
                // Splitting on '.' alone keeps empty segments: "A..B" gives three tokens, and the
                // middle one has an empty name.
                nodes=strNodeHierarchy.Split(charToks);
                foreach(string strNode in nodes)
                {
                    NodeToken nodeToken=new NodeToken();
                    // Only whether a '[' exists matters; the position is not used further.
                    index=strNode.LastIndexOf("[");
                    if(index!=-1)
                    {
                        strTok="[]";
                        charToks=strTok.ToCharArray();
                        string[] tokens=null;
                        // Splitting on both brackets turns "TABLE[1]" into "TABLE", "1" and a
                        // trailing empty string. Only the first two pieces are kept, as name and
                        // ID, so in "TABLE[1]x" the "x" is dropped.
                        tokens=strNode.Split(charToks);
                        iCount=0;
                        foreach(string strToken in tokens)
                        {
                            if(iCount==0)
                                nodeToken.NodeName=strToken;    //TABLE
                            else if(iCount==1)
                                nodeToken.NodeId=strToken;      //1
                            iCount++;
                        }
                    }
                    else
                    {
                        // No bracket means no ID. The rest of the class compares against the empty
                        // string, not null, to decide whether to match or write an ID attribute.
                        nodeToken.NodeId=string.Empty;
                        nodeToken.NodeName=strNode;
                    }
                    listNodeTokens.Add(nodeToken);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Compose node hiearachy
        /// </summary>
        /// <param name="listNodeTokens"></param>
        /// <param name="strNodeHierarchy"></param>
        /// <returns></returns>
        private bool composeNodeHierachy(ArrayList listNodeTokens,out string strNodeHierarchy)
        {
            // An empty list leaves the output empty and returns false. Otherwise each token is
            // written as NAME or NAME[ID] plus a dot, and the last dot is removed: DOCUMENT with
            // no ID and TABLE with ID 1 give "DOCUMENT.TABLE[1]".
            strNodeHierarchy=string.Empty;
            if(listNodeTokens.Count!=0)
            {
                StringBuilder blTemp=new StringBuilder();
                foreach(NodeToken nodeToken in listNodeTokens)
                {
                    if(nodeToken.NodeId!=string.Empty)
                    {
                        blTemp.Append(nodeToken.NodeName);
                        blTemp.Append("[");
                        blTemp.Append(nodeToken.NodeId);
                        blTemp.Append("]");
                    }
                    else
                    {
                        blTemp.Append(nodeToken.NodeName);
                    }
                    blTemp.Append(".");
                }
                blTemp.Remove(blTemp.Length-1,1);
                strNodeHierarchy=blTemp.ToString();
                return true;
            }
            return false;
        }
        #endregion
        #region IDataModel implementation



        /// <summary>
        /// Walks an absolute path. The first token must equal the root element's name, and each
        /// later token is looked up among the children of the element found for the previous one.
        /// The cursor moves only when the whole path matches: "DOCUMENT" alone puts it on the root,
        /// and a path starting with another name returns false without moving it.
        /// </summary>
        public override bool FindNodeFromRoot(string strNodeHierarchy)
        {
            bool    bFind=false; 
            bool    bRoot=false;
            ArrayList listNodeTokens;
            
            parseNodeHierachy(strNodeHierarchy,out listNodeTokens);
            try 
            {
                if(listNodeTokens.Count !=0   )
                {
                    bFind=false;
                    XmlElement node=m_currentDoc.DocumentElement;//root
                    if(node.Name==((NodeToken)listNodeTokens[0]).NodeName)
                    {
                        bRoot=true;
                        bFind=true;
                        // The first pass only clears bRoot, because the root is already matched.
                        // Once a step fails, bFind stays false and every later step is skipped.
                        foreach(NodeToken nodeToken in listNodeTokens)
                        {
                            if(!bRoot && bFind)
                            {
                                //if not root and find the node before this node
                                bRoot=false;
                                bFind=false;
                                //search the node this time
                                XmlNodeList xmlNodeList=node.ChildNodes;
                                // There is no break, so every child is compared and the last
                                // matching sibling wins. The list being scanned stays the previous
                                // element's children even after node changes.
                                foreach(XmlNode xmlNode in xmlNodeList)
                                {
                                    // Every child is cast to an element, so a text child in the
                                    // scanned list throws. The catch below turns that into false,
                                    // and the cursor has not moved yet.
                                    XmlElement element=(XmlElement)xmlNode;
                                    if(nodeToken.NodeName==element.Name)
                                    {
                                        if(nodeToken.NodeId!=string.Empty)
                                        {
                                            //as for ID?
                                            if(element.HasAttributes)
                                            {
                                                // A token with an ID matches only an element whose
                                                // ID attribute equals it as text; an element without
                                                // attributes never matches such a token.
                                                if(element.GetAttribute("ID")==nodeToken.NodeId)
                                                {
                                                    bFind=true;
                                                    node=element;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //no ID?
                                            bFind=true;
                                            node=element;
                                        }
                                    }
                                }//Check children

                            }
                            else
                            {   
                                bRoot=false;
                            }
                        }
                        if(bFind)
                        {
                            m_currentNode=node;
                        }
                    }
                }
            } 
            catch 
            {
                return false;
            }
            return bFind;
        }

        /// <summary>
        /// Walks a relative path from the cursor, taking the first matching child at each step. The
        /// cursor moves at every matched step and is not restored, so after a partial match it
        /// stays on the deepest element found while the method returns false. A null cursor or an
        /// empty path returns false.
        /// </summary>
        public override bool FindNodeFromCurrent(string strNodeHierarchy) 
        {
            bool    bFind=false; 
            ArrayList listNodeTokens;
            
            parseNodeHierachy(strNodeHierarchy,out listNodeTokens);
            try 
            {
                //current node is not root
                if(listNodeTokens.Count !=0 && m_currentNode!=null )
                {
                    bFind=true;
                    foreach(NodeToken nodeToken in listNodeTokens)
                    {
                        if(bFind)
                        {
                            bFind=false;
                            XmlNodeList xmlNodeList=m_currentNode.ChildNodes;
                            foreach(XmlNode xmlNode in xmlNodeList)
                            {
                                // A text child among the scanned children throws here. The catch
                                // returns false and leaves the cursor wherever the earlier steps
                                // put it.
                                XmlElement element=(XmlElement)xmlNode;
                                if(nodeToken.NodeName==element.Name)
                                {
                                    if(nodeToken.NodeId!=string.Empty)
                                    {
                                        if(element.HasAttributes
                                            && element.GetAttribute("ID")==nodeToken.NodeId)
                                        {
                                            m_currentNode=element;
                                            bFind=true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        m_currentNode=element;
                                        bFind=true;
                                        break;
                                    }
                                }
                            }//Check all children
                        }
                    }
                }
            } 
            catch 
            {
                return false;
            }
            return bFind;
        }

        /// <summary>
        /// Makes sure an absolute path exists, creating missing elements, then puts the cursor on
        /// the last one and sets its text. Existing children are reused, first match winning, and a
        /// new element gets an ID attribute when its token has one. From an empty model,
        /// "DOCUMENT.TABLE[1].COLUMN" adds TABLE with ID 1 and COLUMN under it. "TABLE.COLUMN"
        /// creates a new TABLE under the root on every call, because the first step is never looked
        /// up among the root's children.
        /// </summary>
        public override bool AddBranch(string strNodeHierarchy,string strNodeValue)
        {
            bool    bFind=false; 
            bool    bRoot=true;
            ArrayList listNodeTokens;
            
            parseNodeHierachy(strNodeHierarchy,out listNodeTokens);
            try 
            {
                if(listNodeTokens.Count !=0   )
                {
                    XmlElement node;
                    node=m_currentDoc.DocumentElement;//root node
                    foreach(NodeToken nodeToken in listNodeTokens)
                    {
                        bFind=false;
                        // For the first token only the root's name is compared and no children are
                        // searched. A mismatch falls through to creating an element named by that
                        // token under the root.
                        if(bRoot)     //is root?
                        {
                            if(nodeToken.NodeName==node.Name)
                            {
                                bFind=true;
                            }
                        }
                        else
                        {
                            XmlNodeList xmlNodeList=node.ChildNodes;
                            foreach(XmlNode xmlNode in xmlNodeList)
                            {
                                XmlElement element=(XmlElement)xmlNode;
                                if(nodeToken.NodeName==element.Name)
                                {
                                    if(nodeToken.NodeId!=string.Empty)
                                    {
                                        //as for ID?
                                        if(element.HasAttributes
                                            && element.GetAttribute("ID")==nodeToken.NodeId)
                                        {
                                            bFind=true;
                                            if(bRoot)
                                            {
                                                break;
                                            }
                                            node=element;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        bFind=true;
                                        if(bRoot)
                                        {
                                            break;
                                        }
                                        node=element;
                                        break;
                                    }
                                }
                            }
                            
                        }
                        // A step that is not found gets a new element appended to the current one.
                        // Every later step then searches that new, empty element, so the rest of
                        // the path is created too.
                        if(!bFind)
                        {
                            XmlElement childNode=m_currentDoc.CreateElement(nodeToken.NodeName);
                            if(nodeToken.NodeId!=string.Empty)
                                childNode.SetAttribute("ID",nodeToken.NodeId);
                            node.AppendChild(childNode);
                            node=childNode;
                        }
                        // After the first step the search switches from the root comparison to the
                        // child search. bFind is forced true, so the method returns true whenever
                        // the loop completes.
                        bRoot=false;
                        bFind=true;
                    }
                    m_currentNode=node;
                    // Setting InnerText replaces any existing children of the target, so a path
                    // that ends at an element with child elements loses those children.
                    node.InnerText=strNodeValue;
                    return bFind;
                }
            } 
            catch 
            {
                // An exception, such as the cast failing on a text child, returns false, but
                // elements already appended by earlier steps stay in the document.
                return false;
            }
            return bFind;
        }

        /// <summary>
        /// Works like AddBranch but relative to the cursor. Each step takes the first matching
        /// child of the cursor or appends a new one, the cursor descends into it, and it ends on
        /// the last step's element with its text set. A null cursor or an empty path returns false
        /// and changes nothing.
        /// </summary>
        public override bool AddNode(string strNodeHierarchy,string strNodeValue)
        {
            bool    bFind=false; 
            ArrayList listNodeTokens;
            XmlNodeList xmlNodeList;
            XmlElement node=null;
            
            parseNodeHierachy(strNodeHierarchy,out listNodeTokens);
            try 
            {
                if(listNodeTokens.Count !=0 && m_currentNode!=null)
                {
                    foreach(NodeToken nodeToken in listNodeTokens)
                    {
                        bFind=false;
                        xmlNodeList=m_currentNode.ChildNodes;
                        foreach(XmlNode xmlNode in xmlNodeList)
                        {
                            // node doubles as the loop variable, so when nothing matches, the new
                            // element below replaces it before the cursor moves there.
                            node=(XmlElement)xmlNode;
                            if(nodeToken.NodeName==node.Name)
                            {
                                if(nodeToken.NodeId!=string.Empty)
                                {
                                    if(node.HasAttributes
                                        && node.GetAttribute("ID")==nodeToken.NodeId)
                                    {
                                        bFind=true;
                                        break;
                                    }
                                }
                                else
                                {
                                    bFind=true;
                                    break;
                                }
                            }
                        }
                        if(!bFind)
                        {
                            node=m_currentDoc.CreateElement(nodeToken.NodeName);
                            if(nodeToken.NodeId!=string.Empty)
                                node.SetAttribute("ID",nodeToken.NodeId);
                            m_currentNode.AppendChild(node);
                            bFind=true;
                        }
                        m_currentNode=node;
                    }
                    // As in AddBranch, this overwrites any children the target already had.
                    m_currentNode.InnerText=strNodeValue;
                    return bFind;
                }
            } 
            catch 
            {
                return false;
            }
            return bFind;
        }

        /// <summary>
        /// Creates an attribute on the cursor, or replaces one, since SetAttributeNode replaces an
        /// existing attribute of the same name. An empty name or value returns false and changes
        /// nothing.
        /// </summary>
        public override bool AddAttribute(string strAttributeName,string strAttributeValue)
        {
            try 
            {
                if(m_currentNode!=null && (strAttributeName!=string.Empty && strAttributeValue!=string.Empty))
                {
                    XmlAttribute        attribute=m_currentDoc.CreateAttribute(strAttributeName);
                    attribute.Value=strAttributeValue;
                    m_currentNode.SetAttributeNode(attribute);
                    return true;
                }
            } 
            catch 
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Moves the cursor one level up but never above the root element. At the root, or with a
        /// null cursor, it returns false and the cursor stays.
        /// </summary>
        public override bool BackToParent()
        {
            if(m_currentNode!=null && m_currentNode!=m_currentDoc.DocumentElement && m_currentNode.ParentNode is XmlElement)
            {
                m_currentNode=(XmlElement)m_currentNode.ParentNode;
                return true;
            }
            return false;
        }

        /// <summary>
        /// InnerText joins the text of all descendants, so on an element with children this returns
        /// their combined text. A null cursor gives the empty string, the same as an empty element.
        /// </summary>
        public override string GetNodeValue()
        {
            if(m_currentNode!=null)
            {
                return m_currentNode.InnerText;
            }
            return string.Empty;
        }

        public override bool SetNodeValue(string strNodeValue)
        {
            if(m_currentNode!=null)
            {
                // Only an element with no child nodes is written. Once an element holds text it
                // has a text child, so a second call, or a call after AddBranch or AddNode set a
                // value, returns false.
                if(!m_currentNode.HasChildNodes)
                {
                    m_currentNode.InnerText=strNodeValue;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing attribute and an attribute whose value is empty both give the empty string.
        /// </summary>
        public override string GetAttributeValue(string strAttributeName)
        {
            if(m_currentNode!=null && m_currentNode.HasAttribute(strAttributeName))
            {
                return m_currentNode.GetAttribute(strAttributeName);
            }
            return string.Empty;
        }

        /// <summary>
        /// Only changes an attribute that already exists; AddAttribute is the one that creates it.
        /// </summary>
        public override bool SetAttributeValue(string AttributeName,string AttributeValue)
        {
            if(m_currentNode!=null && m_currentNode.HasAttribute(AttributeName))
            {
                m_currentNode.SetAttribute(AttributeName,AttributeValue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds an absolute path for the cursor by following parent links up to the document
        /// node, collecting the name and ID of each element, then reversing the list. A cursor on
        /// COLUMN under TABLE with ID 1 gives "DOCUMENT.TABLE[1].COLUMN", which FindNodeFromRoot
        /// can take back. A null cursor gives the empty string.
        /// </summary>
        public override string GetCurrentPosition()
        {
            string    strPosition=string.Empty;
            ArrayList listNodeTokens=new ArrayList();
            if(m_currentNode!=null)
            {
                NodeToken nodeToken=new NodeToken();
                nodeToken.NodeId=string.Empty;
                if(m_currentNode.HasAttribute("ID"))
                {
                    nodeToken.NodeId=m_currentNode.GetAttribute("ID");
                }
                nodeToken.NodeName=m_currentNode.Name;
                
                listNodeTokens.Add(nodeToken);
                XmlElement node=m_currentNode;
                
                // The loop stops below the document node, so the root element is the last token
                // collected and becomes the first after the reverse.
                while(node.ParentNode!=null && node.ParentNode.NodeType!=XmlNodeType.Document)
                {
                    node=(XmlElement)node.ParentNode;
                    nodeToken=new NodeToken();
                    nodeToken.NodeId=string.Empty;
                    if(node.HasAttribute("ID"))
                    {
                        nodeToken.NodeId=node.GetAttribute("ID");
                    }
                    nodeToken.NodeName=node.Name;

                    listNodeTokens.Add(nodeToken);
                }
                listNodeTokens.Reverse();
                composeNodeHierachy(listNodeTokens,out strPosition);
            }
            return strPosition;
        }
        /// <summary>
        /// Delete all child nodes of node specified by the hierarchy 
        /// </summary>
        /// <param name="strNodeHierarchy"></param>
        /// <returns></returns>
        public override bool DeleteAllChildNodes(string strNodeHierarchy)
        {
            // The cursor is saved because FindNodeFromCurrent moves it, and both branches put it
            // back, so this call never changes the cursor. The path is relative and must name at
            // least one step, so the cursor's own children cannot be cleared this way.
            XmlElement node=m_currentNode;

            if(FindNodeFromCurrent(strNodeHierarchy))
            {
                XmlNodeList xmlNodeList=m_currentNode.ChildNodes;
                int iCount=xmlNodeList.Count;
                // ChildNodes is live, so removal runs from the last index down; removing from the
                // front would shift later nodes to lower indices. Attributes are not child nodes
                // and remain.
                for(int index=iCount-1;index>=0;index--)
                {
                    m_currentNode.RemoveChild(xmlNodeList[index]);
                }
                m_currentNode=node;
                return true;
            }
            else 
            {
                m_currentNode=node;
                return false;
            }
        }
        /// <summary>
        /// Delete all child node of current node
        /// </summary>
        /// <returns></returns>
        public override bool DeleteAllChildCurrentNodes()
        {
            if(m_currentNode!=null)
            {
                try 
                {
                    // Removing the first child until none remain clears text and element children
                    // alike; the cursor's attributes stay.
                    while(m_currentNode.HasChildNodes)
                    {
                        m_currentNode.RemoveChild(m_currentNode.FirstChild);            
                    }
                    return true;
                } 
                catch 
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Delete current node
        /// </summary>
        /// <returns></returns>
        public override bool DeleteCurrentNode()
        {
            if(m_currentNode!=null)
            {
                try 
                {
                    // The root, or an element whose parent is not an element, is never deleted,
                    // and the method returns false.
                    if(m_currentNode!=m_currentDoc.DocumentElement && m_currentNode.ParentNode is XmlElement)
                    {
                        DeleteAllChildCurrentNodes();

                        XmlElement tmpNode=(XmlElement)m_currentNode.ParentNode;
                        XmlElement delNode=m_currentNode;
                        // The cursor moves to the parent before the removal, so afterward it
                        // points at the element that held the deleted node.
                        m_currentNode=tmpNode;
                        m_currentNode.RemoveChild(delNode);
                        return true;
                    }
                } 
                catch 
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads the text at a path relative to the cursor without moving it, using a local walker.
        /// Each matched step writes its InnerText to the output, so if a step fails partway the
        /// method returns false while strNodeValue still holds the text of the last match. A null
        /// cursor or an empty path returns false with an empty value.
        /// </summary>
        public override bool GetChildNodeValue(string strNodeHierarchy,out string strNodeValue)
        {
            bool    bFind=false; 
            ArrayList listNodeTokens;
            XmlElement node=m_currentNode;
            strNodeValue=string.Empty;

            parseNodeHierachy(strNodeHierarchy,out listNodeTokens);
            try 
            {
                if(listNodeTokens.Count !=0 && m_currentNode!=null )
                {
                    foreach(NodeToken nodeToken in listNodeTokens)
                    {
                        bFind=false;
                        XmlNodeList xmlNodeList=node.ChildNodes;
                        foreach(XmlNode xmlNode in xmlNodeList)
                        {
                            // node is reassigned to each scanned child, so after a matched step
                            // the next level searches the matched element's children; first match
                            // wins.
                            node=(XmlElement)xmlNode;
                            if(node.Name==nodeToken.NodeName)
                            {
                                if(nodeToken.NodeId!=string.Empty)
                                {
                                    if(node.HasAttributes
                                        && node.GetAttribute("ID")==nodeToken.NodeId)
                                    {
                                        bFind=true;
                                        strNodeValue=node.InnerText;
                                        break;
                                    }
                                }
                                else
                                {
                                    bFind=true;
                                    strNodeValue=node.InnerText;
                                    break;
                                }
                            }
                        }
                        if(!bFind)
                        {
                            return bFind;
                        }
                    }
                }
            } 
            catch 
            {
                return false;
            }
            return bFind;

        }
        /// <summary>
        /// Get the number of child nodes of current node
        /// </summary>
        /// <returns></returns>
        public override int GetNumberOfChildNodes()
        {
            if(m_currentNode !=null)
            {
                // Counts every child node type, so an element holding only a value counts as 1,
                // for its text node.
                XmlNodeList xmlNodeList=m_currentNode.ChildNodes;
                if(xmlNodeList!=null)
                {
                    return xmlNodeList.Count;
                }
            }
            return 0;
        }
        /// <summary>
        /// Always appends a new VALUE element under the cursor, even if one with the same ID
        /// exists, and leaves the cursor where it is. AddValue(5, "abc") adds &lt;VALUE
        /// ID="5"&gt;abc&lt;/VALUE&gt;.
        /// </summary>
        public override bool AddValue(uint valueID, string memberValue)
        {
            if (m_currentNode != null)
            {
                XmlElement element = m_currentDoc.CreateElement("VALUE");
                element.SetAttribute("ID", valueID.ToString());
                element.InnerText = memberValue;
                m_currentNode.AppendChild(element);
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Load the DataModel from string
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public override bool LoadFromString(string dataModel)
        {
            bool bLoad=false;
            try
            {
                // With no resolver, external resources named in the text, such as a DTD, are not
                // fetched while parsing.
                m_currentDoc.XmlResolver=null;
                m_currentDoc.LoadXml(dataModel);
                // A successful load clears the cursor, so callers must find a node again. The
                // loaded root need not be named DOCUMENT, but FindNodeFromRoot paths must then
                // start with the loaded name.
                m_currentNode=null;
                bLoad=true;
            }
            catch
            {
                // On a parse error the cursor is not cleared.
                return bLoad;
            }
            return bLoad;
        }
        /// <summary>
        /// Save the DataModel to string
        /// </summary>
        /// <returns></returns>
        public override string SaveToString()
        {
            // OuterXml includes the doctype, so this text reloads through LoadFromString with the
            // same DOCTYPE and elements.
            return m_currentDoc.OuterXml;
        }

		/// <summary>
		/// Stores an XML fragment under a direct child of the root named strNodeName. It replaces
		/// that child's content if the child exists and appends a new child otherwise. Control
		/// characters are replaced first and then InnerXml parses the fragment as markup, so
		/// malformed markup throws to the caller. The cursor is neither used nor moved.
		/// </summary>
		public override void AddXmlChildsNodeFromRoot(string strNodeName, string strChildNodes)
		{
			bool foundNode = false;
			XmlElement root =  m_currentDoc.DocumentElement;
			foundNode = findNode(strNodeName, root);

			// The indexer returns the first child element with that name, so when there are
			// duplicates only the first is replaced.
			if (foundNode)
				((XmlNode)root)[strNodeName].InnerXml = removeXmlInvalidCharacters(strChildNodes);
			else
			{
			    // Created with an empty namespace URI, so the new element has no namespace.
			    XmlNode node = m_currentDoc.CreateNode(XmlNodeType.Element, strNodeName, "");
			    node.InnerXml = removeXmlInvalidCharacters(strChildNodes);
			    root.AppendChild(node);
			}
		}

        /// <summary>
        /// Remove invalid Xml chars
        /// General Category Values: Lu, Ll, Lt, Lm, Lo, Nd, Nl, No, Pc, Pd, Ps, Pe, Pi, Pf, Po,
        ///							 Sm, Sc, Sk, So, Zs, Zl, Zp, Cc, Cf, Cs, Co, Cn
        /// See more: http://msdn2.microsoft.com/en-us/library/aa183235(office.10).aspx#xmllang_topic9
        /// </summary>
        private string removeXmlInvalidCharacters(string str)
        {
            // Control characters below 32 other than tab, LF and CR, such as 0x01, become '?'; tab,
            // LF and CR are kept. Characters at 32 and above are not changed.
            StringBuilder sb = new StringBuilder(str);

            // The builder has the same length as str and each replacement is one character for
            // one, so the result is as long as the input.
            for (int i = 0; i < str.Length; ++i)
            {
                char currentChar = sb[i];
                if (currentChar < 32 
                    && currentChar != '\t' && currentChar != '\n' && currentChar != '\r')
                {
                    sb[i] = '?';
                }               
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the markup inside the first root child named strNodeName, the counterpart of
        /// AddXmlChildsNodeFromRoot, or the empty string when there is none. The cursor is not
        /// involved.
        /// </summary>
        public override string GetXmlChildsNodeFromRoot(string strNodeName)
        {
            string retVal = String.Empty;
            bool foundNode = false;
            XmlElement root = m_currentDoc.DocumentElement;
            foundNode = findNode(strNodeName, root);

            if (foundNode)
                retVal = ((XmlNode)root)[strNodeName].InnerXml;

            return retVal;
        }

        /// <summary>
        ///  Search for node with the name specified in curPosition
        /// </summary>
        /// <param name="strNodeName"></param>
        /// <param name="curPosition"></param>
        /// <returns></returns>
        private bool findNode(string strNodeName, XmlElement curPosition)
        {
            bool returnVal = false;
            // Only direct children of curPosition are compared by name, with no deeper search; a
            // null position returns false.
            if (curPosition != null)
            {
                foreach (XmlNode childNode in curPosition.ChildNodes)
                {
                    if (strNodeName == childNode.Name)
                    {
                        returnVal = true;
                        break; // found
                    }                    
                }
            }
            return returnVal;
        }
    }
}
