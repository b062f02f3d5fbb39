using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// Summary description for DataModelWriter.
	/// </summary>
	public class DataModelWriter : DataModel
	{
		/// <summary>
		/// Shared with the reader; the writer only adds the type and test flags around the same
		/// forwarding calls.
		/// </summary>
		protected DataModel m_DataModel;	// Pointer to DataModel to fill up
		protected PersistencyCommonDef.PersistencyTypeFlags m_un8PersistencyTypeFlags;
		protected PersistencyCommonDef.TestRelationFlags m_un8TestRelationFlags;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="instDataModel">instance to corresponding DataModel</param>
		public DataModelWriter(DataModel instDataModel)
		{
			this.m_DataModel = instDataModel;
			// Starting at None means nothing is marked for persisting until SetPersistencyType is
			// called.
			this.m_un8PersistencyTypeFlags = PersistencyCommonDef.PersistencyTypeFlags.None;
			this.m_un8TestRelationFlags	= PersistencyCommonDef.TestRelationFlags.None;
		}

		/// <summary>
		/// Defines the data to be persisted
		/// InstrumentSettings, TestSettings, TestResults
		/// </summary>
		public PersistencyCommonDef.PersistencyTypeFlags PersistencyTypeFlags
		{
			get { return this.m_un8PersistencyTypeFlags; }
			set { this.m_un8PersistencyTypeFlags = value; }
		}
		/// <summary>
		/// To get reference of member DataModel
		/// </summary>
		public DataModel DataModel
		{
			// Exposes the wrapped model, so callers can bypass the writer and change the tree
			// directly.
			get { return m_DataModel; }
		}

		/// <summary>
		/// Defines through which of the above tests the settings should be filled in.
		/// </summary>
		public PersistencyCommonDef.TestRelationFlags TestRelationFlags
		{
			get { return this.m_un8TestRelationFlags; }
			set { this.m_un8TestRelationFlags = value; }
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
			// Forwarding only; navigation moves the shared position that any reader on the same
			// model also uses.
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
			// On XmlDataModel this also resets the current node to root.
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
			// Replaces the whole document; positions taken before it no longer point into the
			// tree.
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
			// Creates any missing nodes on the path, unlike FindNodeFromCurrent, and ends on the
			// last node.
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
			// After this call the current node is detached; navigate again from the root before
			// the next write.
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
			// Searches direct children only, by exact name, and the first match wins.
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
			// Type and test flags are not applied here; the wrapped model alone decides what is
			// stored.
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
