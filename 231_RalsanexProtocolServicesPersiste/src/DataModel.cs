namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// Abstract Base class for DataModelReader and DataModelWriter
	/// introducing all virtual methods
	/// </summary>
	public abstract class DataModel
	{
		// Hierarchy navigation
		public abstract bool	FindNodeFromRoot( string nodeHierarchy );
		/// <summary>
		/// Paths are '.' separated and start with the root element's name, with an element's ID in
		/// brackets, e.g. DOCUMENT.TABLE[1].COLUMN.
		/// </summary>
		public abstract bool	AddBranch( string nodeHierarchy, string nodeValue );
		public abstract string	SaveToString();
		public abstract bool	LoadFromString(string dataModel);
		public abstract bool	FindNodeFromCurrent( string nodeHierarchy);
		public abstract bool	AddNode( string nodeHierarchy, string nodeValue );
		public abstract bool	AddAttribute( string attributeName, string attributeValue );
		public abstract bool	BackToParent();
		// Node data
		public abstract string	GetNodeValue();
		public abstract bool	SetNodeValue( string nodeValue );
		public abstract string	GetAttributeValue( string attributeName );
		public abstract bool	SetAttributeValue( string attributeName, string attributeValue );
		// Current position
		public abstract string	GetCurrentPosition();
		// Deleting Nodes
		public abstract bool	DeleteAllChildNodes( string nodeHierarchy);
		public abstract bool	DeleteAllChildCurrentNodes();
		public abstract bool	DeleteCurrentNode();
		public abstract bool	GetChildNodeValue( string nodeHierarchy, out string nodeValue );
		public abstract int		GetNumberOfChildNodes();
		public abstract bool	AddValue(uint valueID, string memberValue);

		/// <summary>
		/// These move whole XML fragments as strings, for callers that must not touch XmlNode
		/// objects directly.
		/// </summary>
		public abstract void	AddXmlChildsNodeFromRoot( string strNodeName, string strChildNodes );
		public abstract string	GetXmlChildsNodeFromRoot( string strNodeName );
		/// <summary>
		/// Constructor for normal classes, but nevertheless giving implementation
		/// </summary>
		protected DataModel()
		{}
	}
}
