namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// PageAvailableContainerTest class implements the helper class for developers for unit testing
	/// basic functionality without dependency upon Tree construction
	/// </summary>
	public class PagesAvailableContainerTest : PagesAvailableContainer
	{
		/// <summary>
		/// Constructor for the object PagesAvailableContainerTest
		/// </summary>
		/// <param name="hdlTopFolder">Handle to TopFolder</param>
		public PagesAvailableContainerTest(TopFolder hdlTopFolder)
			:base(hdlTopFolder)
		{
		
		}

		/// <summary>
		/// Access to hashtable and put in pages which are available.
		/// This method when called from a node, file or test driver the pagingbuilder is notified by calling 
		/// PageInventoryBase.Instance().RefreshPageInventory() which in turn optimizes and notifies
		/// the paging building of pages to be added. Also this method optimizes the list of pages
		/// </summary>
		/// <param name="NodeType">Node type, becomes the contenet of the dummy node.</param>
		/// <param name="NodePathList">List of paths from top folder to the node.</param>
		public virtual void AddPagesForNode(int NodeType, MultipleMap NodePathList)
		{
			// Does nothing here; a derived test class supplies behaviour when needed.
			return;
		}

		/// <summary>
		/// Access to hashtable and remove pages which are unavailable.
		/// This method when called from a specific node or file or test driver the pagingbuilder is notified by calling 
		/// PageInventoryBase.Instance().RefreshPageInventory() which in turn optimizes and notifies
		/// the paging building of pages to be removed. Also this method optimizes the list of pages.
		/// This method should not be called by TestStep property edits as these pages can not be removed.
		/// </summary>
		/// <param name="NodeType">Node type, becomes the contenet of the dummy node.</param>
		/// <param name="NodePathList">List of paths from top folder to the node.</param>
		public virtual void RemovePagesForNode(int NodeType, MultipleMap NodePathList)
		{
			// Does nothing here; queued removals only happen through the base-class methods.
			return;
		}

		/// <summary>
		/// Store the Page ActivatePath from user's choice of operator
		/// </summary>
		/// <param name="NodeType">Handle to dummy node with the content as PageType.</param>
		/// <param name="NodePath">Path from top folder to the node.</param>
		/// <param name="activatePage">Status of page identification activation in folders in NodePath.</param>
		public virtual void SetPathAvailableForNode(int NodeType, string NodePath, bool activatePage)
		{
			// Does nothing here; use SetPathAvailableInfo on the base class to change the
			// activation flag.
			return;
		}
	}
}
