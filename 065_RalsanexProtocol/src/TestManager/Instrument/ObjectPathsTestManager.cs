#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.TestManager.Instrument
{
	/// <summary>
	/// Holds the XML element names and XPath fragments used to read test tree node configuration.
	/// Indexed entries are format strings that take the index through string.Format, while the
	/// matching "String" constants give the bare element name for use without an index.
	/// </summary>
	public class ObjectPathsTestManager
	{
		#region Constants

		#region TestTreeNodeConfiguration

		///<summary>
		/// Object path to TestTreeNodeConfiguration group.
		///</summary>
		public const string TestTreeNodeConfiguration = "TestTreeNodeConfiguration";

		///<summary>
		/// Object path to NodeInformation group.
		///</summary>
		public const string NodeInformation = "NodeInformation";

		///<summary>
		/// Object path to NodeType node.
		///</summary>
		public const string NodeType = "NodeType";

		///<summary>
		/// Object path to Position group.
		///</summary>
		public const string Position = "Position";

		///<summary>
		/// Object path to FirstLevel node.
		///</summary>
        public const string FirstLevelPositionNumber = "FirstLevel";

		///<summary>
		/// Object path to SecondLevel node.
		///</summary>
        public const string SecondLevelPositionNumber = "SecondLevel";

		///<summary>
		/// Object path to ThirdLevel node.
		///</summary>
        public const string ThirdLevelPositionNumber = "ThirdLevel";

		///<summary>
		/// Object path to FourthLevel node.
		///</summary>
        public const string FourthLevelPositionNumber = "FourthLevel";

		///<summary>
		/// Object path to FifthLevel node.
		///</summary>
        public const string FifthLevelPositionNumber = "FifthLevel";

		///<summary>
		/// Object path to DataPathList group.
		///</summary>
		public const string DataPathList = "DataPathList";

		///<summary>
		/// Object path to DataPath node.
		///</summary>
		public const string DataPath = "DataPath[@Index=\"{0}\"]";

		///<summary>
		/// Object path to DataPathType node.
		///</summary>
		public const string DataPathType = "DataPathType";

		///<summary>
		/// Object path to DataPath node.
		///</summary>
		public const string DataPathString = "DataPath";
        	
		///<summary>
		/// Object path to Direction node.
		///</summary>
		public const string Direction = "Direction";

		///<summary>
		/// Object path to Parent node.
		///</summary>
		public const string Parent = "Parent";

		///<summary>
		/// Object path to AvailableChildren group.
		///</summary>
		public const string AvailableChildren = "AvailableChildren";

		///<summary>
		/// Object path to AvailableChild node.
		///</summary>
		public const string AvailableChild = "AvailableChild[@Index=\"{0}\"]";

		///<summary>
		/// Object path to AvailableChild node.
		///</summary>
		public const string AvailableChildString = "AvailableChild";
        	
		///<summary>
		/// Object path to ActiveChildren group.
		///</summary>
		public const string ActiveChildren = "ActiveChildren";

		///<summary>
		/// Object path to ActiveChild node.
		///</summary>
		public const string ActiveChild = "ActiveChild[@Index=\"{0}\"]";

		///<summary>
		/// Object path to ActiveChild node.
		///</summary>
		public const string ActiveChildString = "ActiveChild";

		///<summary>
		/// Object path to AvailablePosition node.
		///</summary>
		public const string AvailablePosition = "AvailablePosition[@Index=\"{0}\"]";

		///<summary>
		/// Object path to AvailablePosition node.
		///</summary>
		public const string AvailablePositionString = "AvailablePosition";
        	
		#endregion
		
		#endregion
	}
}
