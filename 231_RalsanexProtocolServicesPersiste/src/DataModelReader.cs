using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// Enables Reading functions of DataModel
	/// saves pointer to corresponding DataModel
	/// read accesses are sent directly to DataModel
	/// </summary>
	public class DataModelReader : DataModel
	{
		/// <summary>
		/// Every call is forwarded to this shared model, so the reader and a writer built on the
		/// same model also share one current position.
		/// </summary>
		protected DataModel m_DataModel;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataModel">instance of DataModel, that should be enabled for reading</param>
		public DataModelReader(DataModel dataModel)
		{
			// No copy is made; moves done through this reader change the position seen by any
			// writer on the same model.
			this.m_DataModel = dataModel;
		}

		/// <summary>
		/// Moves the current position to the node specified by NodeHierarchy,
		/// starting from root position.
		/// Format of NodeHierarchy is CenterList|NormalRange|IoBias|etc
		/// </summary>
		/// <param name="NodeHierarchy">relative node path description</param>
		/// <returns></returns>
		public override bool	FindNodeFromRoot( string NodeHierarchy )
		{
			return m_DataModel.FindNodeFromRoot( NodeHierarchy );
		}

		/// <summary>
		/// Moves the current position to the node specified by NodeHierarchy,
		/// starting from root position.
		/// Format of NodeHierarchy is CenterList|NormalRange|IoBias|etc.
		/// If the path doesn't exist, the missing nodes are created.
		/// </summary>
		/// <param name="NodeHierarchy">relative node path description</param>
		/// <returns></returns>
		public override bool	AddBranch( string NodeHierarchy, string NodeValue )
		{
			return m_DataModel.AddBranch( NodeHierarchy, NodeValue );
		}

		/// <summary>
		/// Saves current position and content to its inherited DataModel
		/// calling inherited implementation
		/// </summary>
		/// <returns>DataModel as string</returns>
		public override string	SaveToString()
		{
			// XmlDataModel resets the current node to root on save, so callers must navigate again
			// afterwards.
			return m_DataModel.SaveToString();
		}

		/// <summary>
		/// Reads complete DataModel from std. it can be saved
		/// and called by derived instance of this class
		/// also setting the pointer to root element/>
		/// </summary>
		/// <param name="DataModel">provided by SaveToStringDataModel</param>
		/// <returns></returns>
		public override bool	LoadFromString(string DataModel)
		{
			// A load replaces the whole document and resets the current node, so positions held
			// before it no longer apply.
			return m_DataModel.LoadFromString(DataModel);
		}

		/// <summary>
		/// Moves the current position to the node specified by NodeHierarchy,
		/// going down in the hierarchy to childs named.
		/// Format of NodeHierarchy is CenterList|NormalRange|IoBias|etc 
		/// </summary>
		/// <param name="NodeHierarchy">relative node path description</param>
		/// <returns></returns>
		public override bool	FindNodeFromCurrent( string NodeHierarchy)
		{
			return m_DataModel.FindNodeFromCurrent( NodeHierarchy);
		}

		/// <summary>
		/// Moves the current position to the child node specified by NodeHierarchy
		/// going down in the hierarchy from current position.
		/// Format of NodeHierarchy is CenterList|NormalRange|IoBias|etc 
		/// If the path doesn't exist, all missing nodes are created.
		/// </summary>
		/// <param name="NodeName">relative node path description</param>
		/// <returns></returns>
		public override bool	AddNode( string NodeName, string NodeValue )
		{
			// Unlike FindNodeFromCurrent, this creates missing nodes on the way and leaves the
			// current node on the last one.
			return m_DataModel.AddNode( NodeName, NodeValue );
		}

		/// <summary>
		/// Sets the attribute AttributeName to specified value AttributeValue
		/// Attribute will be create if it doesn't exist
		/// </summary>
		/// <param name="AttributeName">name/ID of attribute to access</param>
		/// <param name="AttributeValue">value to set</param>
		/// <returns></returns>
		public override bool	AddAttribute( string AttributeName, string AttributeValue )
		{
			return m_DataModel.AddAttribute( AttributeName, AttributeValue );
		}

		/// <summary>
		/// Returns the current position to its parent node, used for optimization
		/// to avoid evaluating whole path by childs-access
		/// </summary>
		/// <returns></returns>
		public override bool	BackToParent()
		{
			// At the root this leaves the position unchanged, and XmlDataModel still returns true,
			// so the result cannot detect the top.
			return m_DataModel.BackToParent();
		}

		/// <summary>
		/// Gets the node value from current position.
		/// This may e.g. be done directly after having called NavigateToChild
		/// </summary>
		/// <returns></returns>
		public override string	GetNodeValue()
		{
			return m_DataModel.GetNodeValue();
		}

		/// <summary>
		/// Sets the node value from current position.
		/// This may e.g. be done directly after having called NavigateToChild
		/// </summary>
		/// <returns>true if success else false</returns>
		public override bool	SetNodeValue( string NodeValue )
		{
			return m_DataModel.SetNodeValue( NodeValue );
		}

		/// <summary>
		/// Gets value of the attribute attributeName from current position
		/// (node) inside the dataModel document
		/// </summary>
		/// <param name="attributeName">name or ID of the attribute</param>
		/// <returns>value of attribute, otherwise String.Empty</returns>
		public override string	GetAttributeValue( string attributeName )
		{
			// A missing attribute gives String.Empty, which cannot be told apart from an attribute
			// that is present but empty.
			return m_DataModel.GetAttributeValue( attributeName );
		}

		/// <summary>
		/// Sets value of the attribute AttributeName from current position
		/// (node) inside the dataModel document
		/// </summary>
		/// <param name="AttributeName">name or ID of the attribute</param>
		/// <param name="AttributeValue">new value of the attribute</param>
		/// <returns>true if success else false</returns>
		public override bool	SetAttributeValue( string AttributeName, string AttributeValue )
		{
			return m_DataModel.SetAttributeValue( AttributeName, AttributeValue );
		}

		/// <summary>
		/// Gets the complete path to the current position.
		/// </summary>
		/// <returns>complete node path</returns>
		public override string	GetCurrentPosition()
		{
			return m_DataModel.GetCurrentPosition();
		}

		/// <summary>
		/// Deletes all child Nodes by NodeHeaderATM, not providing full node
		/// path, but start searching below one of the child nodes
		/// </summary>
		/// <param name="NodeHierarchy">complete or partial node path to node, its childs should be deleted</param>
		/// <returns>true if success else false</returns>
		public override bool DeleteAllChildNodes( string NodeHierarchy)
		{
			return m_DataModel.DeleteAllChildNodes( NodeHierarchy);
		}

		/// <summary>
		/// Deletes childs of current Node
		/// </summary>
		/// <returns>true if success else false</returns>
		public override bool DeleteAllChildCurrentNodes()
		{
			return m_DataModel.DeleteAllChildCurrentNodes();
		}
		/// <summary>
		/// Deletes current node
		/// </summary>
		/// <returns>true if success else false</returns>
		public override bool DeleteCurrentNode()
		{
			// After deletion the current node is detached from the tree, so navigate again from
			// the root before using it.
			return m_DataModel.DeleteCurrentNode();
		}
		
		/// <summary>
		/// Gets the value of first child with name NodeHierarchy.
		/// This kind of method is needed to avoid explicit xmlNode-accesses in lower layers.
		/// without moving.
		/// </summary>
		/// <param name="NodeHierarchy">Name of child element</param>
		/// <param name="NodeValue">Value found</param>
		/// <returns>true, if Node was found, else false</returns>
		public override bool GetChildNodeValue(string NodeHierarchy, out string NodeValue )
		{
			// Only direct children are searched and the first name match wins; the current
			// position does not move.
			return m_DataModel.GetChildNodeValue( NodeHierarchy, out NodeValue );
		}

		/// <summary>
		/// get the number of child nodes of the current node
		/// </summary>
		/// <returns></returns>
		public override int	GetNumberOfChildNodes()
		{
			return m_DataModel.GetNumberOfChildNodes();
		}
		/// <summary>
		/// passes the value on to the underlying DataModel
		/// </summary>
		/// <param name="valueID">ID of member to be set to data model</param>
		/// <returns></returns>
		public override bool AddValue(uint valueID, string memberValue)
		{
			return m_DataModel.AddValue( valueID, memberValue );
		}

		/// <summary>
		/// used for writing childs data directly to data model
		/// </summary>
		/// <param name="strChildNodes">child nodes to write to root node</param>
		/// <returns></returns>
		public override void AddXmlChildsNodeFromRoot( string strNodeName, string strChildNodes )
		{
			m_DataModel.AddXmlChildsNodeFromRoot( strNodeName, strChildNodes );
		}

		/// <summary>
		/// used for reading childs data directly from data model
		/// </summary>
		/// <returns> strChildNodes is the entire child nodes as string</returns>
		public override string GetXmlChildsNodeFromRoot( string strNodeName )
		{
			return m_DataModel.GetXmlChildsNodeFromRoot( strNodeName );
		}

	}
}
