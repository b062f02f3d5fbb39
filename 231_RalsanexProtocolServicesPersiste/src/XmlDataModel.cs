using System;
using System.Xml;


namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// XmlDataModel is derived from DataModel and implements
	/// the abstarct XML-Reader/Writer interface of DataModel
	/// </summary>
	public partial class XmlDataModel : DataModel
	{
		private			string		m_strDataModelFilename = string.Empty;
		// iterator to current node position
		private			uint		m_setDataModelIterator, m_getDataModelIterator;
		private			XmlNode		m_xmlDataModelRoot;
		private			XmlNode		m_xmlDataModelCurrent;
		private			XmlDocument	m_xmlDataModelDoc;

		/// <summary>
		/// Opens a completely new XmlDataModel with filling root element
		/// </summary>
		public XmlDataModel()
		{
			m_xmlDataModelCurrent = null;
			m_xmlDataModelRoot = null;
			m_xmlDataModelDoc = new XmlDocument();

			InitDataModel();

			m_setDataModelIterator = m_getDataModelIterator = 0;
		}
		/// <summary>
		/// Creates XmlDataModel using an underlying XmlDocument.
		/// Root element is set to first child of document node
		/// </summary>
		/// <param name="dataModel">XmlDocument to be used as underlying data model</param>
		public XmlDataModel(XmlDocument dataModel)
		{
			m_xmlDataModelCurrent = null;
			m_xmlDataModelRoot = null;
			m_xmlDataModelDoc = new XmlDocument();
			if (dataModel.DocumentElement != null)
				m_xmlDataModelDoc.LoadXml( dataModel.InnerXml);

			InitDataModel();

            m_setDataModelIterator = m_getDataModelIterator = 0;
		}
		/// <summary>
		/// Read access to Root node
		/// </summary>
		public XmlNode DataModelRoot
		{
			get{ return m_xmlDataModelRoot;}
		}
		/// <summary>
		/// read access to current Node pointer
		/// </summary>
		public XmlNode DataModelCurrent
		{
			get{ return m_xmlDataModelCurrent; }
		}
		/// <summary>
		/// Generates string from underlying data model document
		/// and sets current XmlNode to root XmlNode
		/// </summary>
		/// <returns>string in XML format &lt;DOCUMENT&gt;...&lt;/DOCUMENT&gt;</returns>
		public override string	SaveToString()
		{
			m_xmlDataModelCurrent = m_xmlDataModelRoot;
			return m_xmlDataModelDoc.InnerXml;
		}
		/// <summary>
		/// Generates underlying data model from supplied XML formed string
		/// that should have been provided by SaveToStringDataModel.
		/// Root node is set to corresponding XmlNode.
		/// </summary>
		/// <param name="DataModel">XML-formed string to store in underlying document</param>
		/// <returns>true if operation succeeded else false</returns>
        public override bool LoadFromString(string DataModel)
		{
            try
            {
                this.m_xmlDataModelDoc.LoadXml(DataModel);
                m_xmlDataModelCurrent = m_xmlDataModelRoot = m_xmlDataModelDoc.DocumentElement;
                m_setDataModelIterator = m_getDataModelIterator = 0;
                return true;
            }
            catch (XmlException)
            {
                throw;
            }

		}
		/// <summary>
		/// Set current node to specified node.
		/// shortcut can consist of any partial string after root position
		/// separated by '|'.
		/// example: CenterList|NormalRange|IoBias
		/// root element is not considered to be part of specified path!
		/// Partial string will be evaluated from root position.
		/// </summary>
		/// <param name="NodeHierarchy">Full node path relativ to ROOT node</param>
		/// <returns>true, if requestes node was found and standing now at current position</returns>
		public override bool FindNodeFromRoot( string NodeHierarchy )
		{
			// start at root node
			m_xmlDataModelCurrent = m_xmlDataModelRoot;
			// now set current node to requested node
			return ( FindNodeFromCurrent( NodeHierarchy ) );
		}
		/// <summary>
		/// Set current node to specified node via NodeHierarchy
		/// if any node doesn't exist, it is created via AddNode
		/// starting at initial root position
		/// this function provides the ability to build a data model
		/// without being dependent on the order of filling it up.
		/// </summary>
		/// <param name="NodeHierarchy">complete or partial node path</param>
		/// <param name="nodeValue">value to set for last node</param>
		/// <returns>true, if requestes node was found or created and standing now at current position</returns>
		public override bool AddBranch(	string NodeHierarchy, string nodeValue )
		{
			// start at root node
			this.m_xmlDataModelCurrent = m_xmlDataModelRoot;
			// now set current node to requested node
			return ( this.AddNode( NodeHierarchy, nodeValue ) );
		}

		/// <summary>
		/// Set current node to specified node via NodeHierarchy
		/// starting at current node
		/// </summary>
		/// <param name="NodeHierarchy">complete or partial node path</param>
		/// <returns>true, if node path could be found and is standing at specified last node</returns>
        public override bool FindNodeFromCurrent(string NodeHierarchy)
        {
            if (this.m_xmlDataModelCurrent.HasChildNodes)
            {
                // if current node has child nodes, search for correct node.
                return (this.m_findNode(this.m_xmlDataModelCurrent, NodeHierarchy, false));
            }
            else
            { 
                //this is needed while reading or finding an empty node
                // if current node has no child nodes, try to find one.
                return (this.m_findNodeWithoutFCN(ref this.m_xmlDataModelCurrent, NodeHierarchy, true));
            }
        }

		/// <summary>
		/// <see cref="FindNodeFromCurrent"/> Creates missing nodes
		/// As the first call hasn't got a parent node, it's a special handling
		/// in private function m_findNode, only taking place, if specified path
		/// doesn't exists and has to be created.
		/// </summary>
		/// <param name="NodeHierarchy">complete or partial node path</param>
		/// <param name="nodeValue">value of the last Node specified in ""NodeHierarchy</param>
		/// <returns>true, if node path could be found and is standing at specified last node</returns>
		public override bool AddNode( string NodeHierarchy, string nodeValue )
		{
			// find node like FindNodeFromCurrent
			bool bFound = this.m_findNode(this.m_xmlDataModelCurrent, NodeHierarchy, true);
			// now set nodeValue and DataModelIterator to correct values
			if ( bFound )
			{
				this.m_xmlDataModelCurrent.InnerText = nodeValue;
#if Package
#else
                this.m_xmlDataModelCurrent.Attributes["DataModelIterator"].Value = this.m_setDataModelIterator.ToString();
#endif
			}
			return bFound;
		}
		/// <summary>
		/// Sets the given Attribute of current Node (write access).
		/// If Attribute doesn't exist, it is created.
		/// </summary>
		/// <param name="AttributeName">name / ID of attribute to store value at</param>
		/// <param name="AttributeValue">value to store at attribute</param>
		/// <returns>true if operation succeeded, else false</returns>
		public override bool AddAttribute( string AttributeName, string AttributeValue )
		{
			bool bFound = true;
			if( this.m_xmlDataModelCurrent.Attributes[AttributeName] == null )
			{
				XmlAttribute newAttr = this.m_xmlDataModelDoc.CreateAttribute( AttributeName );
				if( newAttr != null )
				{
					this.m_xmlDataModelCurrent.Attributes.Append( newAttr );
				}
				else
					bFound = false;
			}
			if( bFound )
				this.m_xmlDataModelCurrent.Attributes[AttributeName].Value = AttributeValue;

			return bFound;
		}
		/// <summary>
		/// Gets the node value from current position.
		/// This may e.g. be done directly after having called NavigateToChild
		/// </summary>
		/// <returns>String storage as specified in model. Empty, if not found</returns>
		public override string	GetNodeValue()
		{
			// sets value to string.Empty, if node wasn't found
			String xml = string.Empty;
			// extract Node object content from current position
			if( this.m_xmlDataModelCurrent != null && this.m_xmlDataModelCurrent.FirstChild != null )
			{
				xml = this.m_xmlDataModelCurrent.InnerText;
			}
			return xml;
		}
		/// <summary>
		/// Sets the node value from current position.
		/// This may e.g. be done directly after having called NavigateToChild
		/// </summary>
		/// <param name="NodeValue">value to store before current node</param>
		/// <returns>true if success else false</returns>
		public override bool	SetNodeValue( string NodeValue )
		{
			bool bFound = true;
			if( this.m_xmlDataModelCurrent != null)
			{
				this.m_xmlDataModelCurrent.InnerText = NodeValue;
#if Package
#else
                // set iterator attribute to correct value
                this.m_xmlDataModelCurrent.Attributes["DataModelIterator"].Value = m_setDataModelIterator.ToString();
#endif
			}
			else
			{
				bFound = false;
			}
			return bFound;
		}
        /// <summary>
        /// gets number of child nodes of current node
        /// </summary>
        /// <returns></returns>
        public override int GetNumberOfChildNodes()
        {
            int chNodeNum = 0;
            if (this.m_xmlDataModelCurrent != null)
            {
                chNodeNum = this.m_xmlDataModelCurrent.ChildNodes.Count;
            }

            return (chNodeNum);
        }

        #region Nodes & Attributes

        /// <summary>
        /// Gets value of the attribute attributeName from current position
        /// (node) inside the dataModel document
        /// </summary>
        /// <param name="attributeName">name or ID of the attribute</param>
        /// <returns>value of attribute, otherwise String.Empty</returns>
        public override string GetAttributeValue(string attributeName)
		{
			string value = String.Empty;

			if( this.m_xmlDataModelCurrent != null)
			{
				XmlAttributeCollection xmlAttrCollect = this.m_xmlDataModelCurrent.Attributes;
				if( xmlAttrCollect != null)
				{
					if (xmlAttrCollect.GetNamedItem(attributeName) != null)
						value = xmlAttrCollect.GetNamedItem(attributeName).Value;
				}
			}
			return value;
		}

		/// <summary>
		/// <see cref = "GetAttributeValue"/>
		/// Sets the given attribute attributeName inside the dataModel document
		/// to value attributeValue.
		/// </summary>
		/// <param name="attributeName"></param>
		/// <param name="attributeValue"></param>
		/// <returns></returns>
		public override bool SetAttributeValue(string attributeName,  string attributeValue)
		{
			bool bResult = false;
			if( this.m_xmlDataModelCurrent != null)
			{
				XmlAttributeCollection xmlAttrCollect = this.m_xmlDataModelCurrent.Attributes;
				if( xmlAttrCollect != null)
				{
					if (xmlAttrCollect.GetNamedItem( attributeName) != null)
					{
						xmlAttrCollect.GetNamedItem( attributeName).Value = attributeValue;
						bResult = true;
					}
				}
			}
			return bResult;
		}
        #endregion
        #region Navigational stuff
        /// <summary>
        /// Returns complete path to current node.
        /// </summary>
        /// <returns>complete node path of current node</returns>
        public override string GetCurrentPosition()
        {
            String nodeHierarchy = String.Empty;

            XmlNode currPosition = this.m_xmlDataModelCurrent;
            while (currPosition.ParentNode != null)
            {
                nodeHierarchy = currPosition.Name + "|" + nodeHierarchy;
                currPosition = currPosition.ParentNode;
            }
            return nodeHierarchy;
        }


        /// <summary>
        /// returns to the parent node.
        /// used for large data models to reduce amount of node-name-search
        /// </summary>
        /// <returns>true ... we'll exit at the root node</returns>
        public override bool BackToParent()
        {
            if (this.m_xmlDataModelCurrent != null )
                if (this.m_xmlDataModelCurrent.ParentNode != null && this.m_xmlDataModelCurrent != m_xmlDataModelRoot)
                    this.m_xmlDataModelCurrent = m_xmlDataModelCurrent.ParentNode;
            return true;

        }
        /// <summary>
        /// used for deleting a child node by its name
        /// </summary>
        /// <param name="NodeHierarchy">full node path</param>
        /// <returns>true, if found and deleted</returns>
        public override bool DeleteAllChildNodes(string NodeHierarchy)
        {
            if (! FindNodeFromRoot(NodeHierarchy))
            {
                return (false);
            }
            // then remove all childs
            return (DeleteAllChildCurrentNodes());
        }
        /// <summary>
        /// cleanup all childs of current node
        /// </summary>
        /// <returns>true, if found and deleted</returns>
        public override bool DeleteAllChildCurrentNodes()
        {
            if (null != this.m_xmlDataModelCurrent)
            {

                if (this.m_xmlDataModelCurrent.HasChildNodes)
                {
                    this.m_xmlDataModelCurrent.InnerXml = string.Empty;
                    return (true);
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes current node
        /// </summary>
        /// <returns>true if success else false</returns>
        public override bool DeleteCurrentNode()
        {
            if (this.m_xmlDataModelCurrent != null)
            {

                XmlNode parentNode = this.m_xmlDataModelCurrent.ParentNode;
                parentNode.RemoveChild(this.m_xmlDataModelCurrent);
                this.m_xmlDataModelCurrent = parentNode;
                return (true);
            }
            return false;
        }

        /// <summary>
        /// Gets the value of first child with name NodeHierarchy.
        /// This kind of method is needed to avoid explicit xmlNode-accesses in lower layers.
        /// without moving.
        /// </summary>
        /// <param name="NodeHierarchy">Name of child element</param>
        /// <param name="NodeValue">Value found</param>
        /// <returns>true, if Node was found, else false</returns>
        public override bool GetChildNodeValue(string NodeHierarchy, out string NodeValue)
        {
            if (this.m_xmlDataModelCurrent != null)
            {
                XmlNode childNodeSeek = this.m_xmlDataModelCurrent.FirstChild;
                while (childNodeSeek != null)
                {
                    if (childNodeSeek.Name == NodeHierarchy)
                    {
                        NodeValue = childNodeSeek.InnerText;
                        return (true);
                    }
                    childNodeSeek = childNodeSeek.NextSibling;
                }
            }

            NodeValue = string.Empty;
            return (false);
        }
        #endregion

        /// <summary>
        /// Initializes an XmlDataModel by resetting iterator,
        /// inserting head line if needed and setting current node to
        /// root node
        /// </summary>
        private void InitDataModel()
		{
			ResetDataModel();

			// if bin_cfg file is empty one has to add the head manually
			if (m_xmlDataModelDoc.DocumentElement == null)
			{
				String head = "DOCUMENT";
				XmlElement root = m_xmlDataModelDoc.CreateElement( head );
				UInt32 uint32_value = 1;
				try
				{
					root.SetAttribute("DataModelVersion", uint32_value.ToString() );
					root.SetAttribute("DataModelIterator", m_setDataModelIterator.ToString() );
				} 
				catch (Exception e) 
				{
					Console.WriteLine("e.Message: " + e.Message );
				}
				m_xmlDataModelDoc.AppendChild( root );
			}

			m_xmlDataModelCurrent = m_xmlDataModelRoot = m_xmlDataModelDoc.DocumentElement;
		}

		/// <summary>
		/// resets all iterator variables
		/// </summary>
		private void ResetDataModel()
		{
			m_setDataModelIterator = m_getDataModelIterator = 0;
		}
	}
}
