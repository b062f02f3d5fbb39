#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Displays the test model tree.
	/// </summary>
	public class TestTreeView : System.Windows.Forms.TreeView
	{
		#region Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The test document. 
		/// </summary>
		protected TestDocument m_TestDocument;

		/// <summary>
		/// The root node of the tree view.
		/// </summary>
		private TreeNode m_RootTreeNode = null;

		/// <summary>
		/// The edited or the last edited node.
		/// </summary>
		protected TreeNode m_CurrentEditTreeNode = null;

		/// <summary>
		/// The node corresponding to the currently selected VCAT test component.
		/// </summary>
		protected TreeNode m_VCatTreeNode = null;

		private bool m_HasBeenClick = false;

		/// <summary>
		/// the selected color of a node
		/// </summary>
		protected readonly Color m_backGroundSelectedNodeColor		= SystemColors.Highlight;
		protected readonly Color m_foreGroundSelectedNodeColor		= Color.White;

		/// <summary>
		/// the unselected color of a node
		/// </summary>
		protected readonly Color m_backGroundUnSelectedNodeColor	= Color.White;
		protected readonly Color m_foreGroundUnSelectedNodeColor	= Color.Black;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// <para>Call InitializeComponent</para>
		/// </summary>
		public TestTreeView()
		{
			InitializeComponent();

			// Designer specific management

			Click += new EventHandler(TestTreeView_Click);
			KeyDown += new KeyEventHandler(TestTreeView_KeyDown);
			BeforeSelect += new TreeViewCancelEventHandler(TestTreeView_BeforeSelect);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the TestDocument.
		/// </summary>
		/// <value>
		/// The TestDocument.
		/// </value>
		public virtual TestDocument TestDocument
		{
			get{return m_TestDocument;}
			set
			{
				// Setting null clears the nodes and releases the old document, so setting a
				// document again later subscribes to it anew.
				if(value != m_TestDocument)
				{
					if(m_TestDocument != null)
					{
						m_TestDocument.TestSyncChanged -= new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);
						m_TestDocument.BeginTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
						m_TestDocument.EndTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
						m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
						m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
						m_TestDocument.SelectElementPosition -= new TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementPosition);
						m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(this.m_TestDocument_CurrentElementToEditPositionChanged);
					}
					m_TestDocument = value;
					if(value == null)
					{
						Nodes.Clear();
						return;
					}
					m_TestDocument.TestSyncChanged += new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);

					m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
					m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
				}
			}
		}

		#endregion

		#region events methods

		private void m_TestDocument_SelectElementPosition(object sender, TestElementChangedEventArgs e)
		{
			setCurrentElement(e);
		}

		private void m_TestDocument_CurrentElementToEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
			setCurrentElement(e);
		}

		private void TestTreeView_Click(object sender, EventArgs e)
		{
			// This flag marks a selection made by the user clicking, so BeforeSelect only pushes
			// changes into the document for clicks and not for keyboard or code-driven selection.
			m_HasBeenClick = true;
		}

		private void m_TestDocument_NodeInserted(object sender, TestXmlNodeChangedEventArgs e)
		{
			if(e.Node is TestElement)
			{
				TestElement	testElement				= (TestElement)e.Node;
				if(m_TestDocument != null && e.Node is ITestElement)
				{
					// A new element is added under the tree node of its new parent. When that
					// parent is not shown, the insert is skipped.
					TreeNode treeNodeTemp			= findNode(e.NewParent);
					if(m_RootTreeNode == null)
						m_RootTreeNode				= treeNodeTemp;
						
					if(treeNodeTemp != null)
					{
						AddTreeNode(e.Node, treeNodeTemp, false);
					}
					ExpandAll();
				}
			}
		}

		protected virtual void m_TestDocument_NodeRemoved(object sender, TestXmlNodeChangedEventArgs e)
		{
			if(e.Node is TestElement)
			{
				TreeNode treeNodeTemp			= findNode(e.Node);
				if(treeNodeTemp != null)
				{
					// Nodes.Remove only acts on top-level nodes, so a nested tree node found here
					// may stay in the tree.
					Nodes.Remove(treeNodeTemp);

					if(m_CurrentEditTreeNode == treeNodeTemp)
					{
						setAllNodeAsUnSelectColor();
					}
				}
			}
		}

		protected virtual void m_TestDocument_TestElementChanged(object sender, TestElementChangedEventArgs e)
		{
		}
	
		protected void m_TestDocument_TestSyncChanged(object sender, TestElementChangedEventArgs e)
		{
			if(e.Action == TestElementChangedAction.TEST_DOCUMENT_READY)
			{
				Enabled						= true;
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE)
			{
				// The tree is rebuilt before insert and select events are hooked up, so those
				// events always find a filled tree.
				loadXmlDocument();

				// Removing the handlers before adding them again keeps one subscription each when
				// the sync is done more than once.
				m_TestDocument.TestNodeInserted			-= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
				m_TestDocument.TestNodeRemoved			-= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);

				m_TestDocument.SelectElementPosition		-= new TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementPosition);
				m_TestDocument.CurrentElementToEditPositionChanged	-= new TestDocumentChangedEventHandler(this.m_TestDocument_CurrentElementToEditPositionChanged);

				m_TestDocument.TestNodeInserted					+= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
				m_TestDocument.TestNodeRemoved					+= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);

				m_TestDocument.SelectElementPosition			+= new TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementPosition);
				m_TestDocument.CurrentElementToEditPositionChanged	+= new TestDocumentChangedEventHandler(this.m_TestDocument_CurrentElementToEditPositionChanged);
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN)
			{
				Enabled	= true;
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE)
			{
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_CLEAR)
			{
				if(m_RootTreeNode != null)
					m_RootTreeNode.Nodes.Clear();
			}
		}

		private void TestTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
	
		private void TestTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(e.Node != null)
			{
				try
				{
					Cursor						= Cursors.WaitCursor;

					if(m_HasBeenClick)
					{
						m_HasBeenClick				= false;

						m_TestDocument.LockTheDocument();
						try
						{
							// Each node's Tag must hold a TestElement. Any other Tag throws here and
							// is logged by the catch below.
							TestElement tempTestElement		= (TestElement)e.Node.Tag;
							m_TestDocument.CurrentLayerTestElement		= (TestElement)tempTestElement.ParentNode;
							m_TestDocument.CurrentEditTestElement		= tempTestElement;
						}
						finally
						{
							// The document is unlocked even when an exception is thrown above.
							m_TestDocument.UnLockTheDocument();
						}
					}
				}
				catch(Exception err)
				{
					m_TestDocument.LogError(err);
				}
				finally
				{
					Cursor				= Cursors.Arrow;
				};
			}
			// Every selection is cancelled, so the native highlight never moves. The selected node
			// is shown by the colours set in setCurrentElement instead.
			e.Cancel = true;
		}

		private void m_TestDocument_LockDocument(object sender, TestElementChangedEventArgs e)
		{
			Enabled	= false;
		}

		private void m_TestDocument_UnLockDocument(object sender, TestElementChangedEventArgs e)
		{
			Enabled	= true;
		}
	
		#endregion

		/// <summary>
		/// Clears the treenodes and adds the xmlDocument.
		/// </summary>
		private void loadXmlDocument()
		{
			if(m_TestDocument != null)
			{
				Nodes.Clear();
				// The root node is labelled with the test case name but tagged with the whole
				// document element, so findNode matches it against the document element.
				TreeNode tempTreeNode		= new TreeNode(m_TestDocument.TestCaseElement.Name);
				m_RootTreeNode				= tempTreeNode;
				tempTreeNode.Tag			= m_TestDocument.DocumentElement;
				this.Nodes.Add(tempTreeNode);
				// Add all app nodes
				AddTreeNode(m_TestDocument.DocumentElement, tempTreeNode, true);
				this.ExpandAll();
			}
		}

		/// <summary>
		/// Finds the treeNode corresponding to the XmlNode.
		/// <para> if not found returns null.</para>
		/// </summary>
		/// <param name="xNode">xNode search key.</param>
		protected TreeNode findNode(XmlNode xNode)
		{
			TreeNode retTreeNode;
			foreach(TreeNode tempTreeNode in Nodes)
			{
				// Every node must have a non-null Tag, or Equals throws. The search goes depth
				// first and returns the first match.
				if(tempTreeNode.Tag.Equals(xNode))
				{
					retTreeNode		= tempTreeNode;
					return retTreeNode;
				}

				retTreeNode			= FindChildNode(tempTreeNode, xNode);
				if(retTreeNode != null)
					return retTreeNode;
			}
			return null;
		}

		/// <summary>
		/// Finds the child treenode corresponding to the XmlNode.
		/// <para> if not found returns null.</para>
		/// </summary>
		/// <param name="nodeStart">The tree node whose children are searched.</param>
		/// <param name="xNode">xNode search key.</param>
		private TreeNode FindChildNode(TreeNode nodeStart, XmlNode xNode)
		{
			TreeNode retTreeNode; 
			foreach(TreeNode nodeTemporary in nodeStart.Nodes)
			{
				if(nodeTemporary.Tag.Equals(xNode))
				{
					retTreeNode			= nodeTemporary;
					return retTreeNode;
				}

				retTreeNode				= FindChildNode(nodeTemporary, xNode);
				if(retTreeNode != null)
					return retTreeNode;
			}
			return null;
		}
		
		/// <summary>
		/// Adds children XmlElement.
		/// </summary>
		/// <param name="inXmlNode">Element XmlNode.</param>
		/// <param name="inTreeNode">TreeNode parent.</param>
		/// <param name="addXmlNodeChildren">Indicates whether the children should be added.</param>
		public void AddTreeNode(XmlNode inXmlNode, TreeNode inTreeNode, bool addXmlNodeChildren)
		{
			if(addXmlNodeChildren)
			{
				if(inXmlNode.HasChildNodes)
				{
					XmlNodeList nodeList			= inXmlNode.ChildNodes;

					// The index walks ChildNodes live, so the tree follows the XML order.
					for(int i	= 0; i <= nodeList.Count-1; i++)
					{
						XmlNode tmpNode				= inXmlNode.ChildNodes[i];
						TreeNode newTreeNode		= AddTreeNode(tmpNode, inTreeNode);

						// The recursion adds the children under the newly returned node. When the
						// base AddTreeNode returns null, the recursion goes on below a null
						// parent.
						AddTreeNode(tmpNode, newTreeNode, true);// Recursive Call
					}
				}
			}
			else
			{
				AddTreeNode(inXmlNode, inTreeNode);
			}
		}

		protected virtual TreeNode AddTreeNode(XmlNode xNode, TreeNode parentTreeNode)
		{
			// The base class creates no tree node, so a derived class has to override this to fill
			// the tree.
			return null;
		}

		/// <summary>
		/// Clean the resource.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Set the color of a specifing node to the selected color. 
		/// <para>set all other node to unselected.</para>
		/// </summary>
		/// <param name="node">the node who has to be selected</param>
		protected virtual void setSelectedNodeColor(TreeNode node)
		{
            // All nodes are reset first so that only one node at a time shows the selected
            // colours.
            setAllNodeAsUnSelectColor();
            if (node != null)
            {
                node.BackColor = m_backGroundSelectedNodeColor;
                node.ForeColor = m_foreGroundSelectedNodeColor;
            }
        }

		/// <summary>
		/// Set the color of a specifing node to the unselected color. 
		/// </summary>
		/// <param name="node">the node who has to be unselected</param>
		protected virtual void setUnSelectedNodeColor(TreeNode node)
		{
            if (node != null)
            {
                node.BackColor = m_backGroundUnSelectedNodeColor;
                node.ForeColor = m_foreGroundUnSelectedNodeColor;
            }
        }

		/// <summary>
		/// set all node of the tree to the unselected color.
		/// </summary>
		protected void setAllNodeAsUnSelectColor()
		{
			setAllNodeAsUnSelectColor(m_RootTreeNode);
		}

		/// <summary>
		/// set a node and all its child to the unselected color.
		/// </summary>
		/// <param name="treeNode">the parent node.</param>
		protected void setAllNodeAsUnSelectColor(TreeNode treeNode)
		{
            if (treeNode != null)
            {
                setUnSelectedNodeColor(treeNode);
                foreach (TreeNode child in treeNode.Nodes)
                {
                    setAllNodeAsUnSelectColor(child);
                }
            }
        }

		/// <summary>
		/// Set the current node to the Selected Color and the other nodes to the unselected color.
		/// </summary>
		/// <param name="e">eventArgs.</param>
		protected virtual void setCurrentElement(TestElementChangedEventArgs e)
		{
			if(m_RootTreeNode != null)
			{
				// When the element has no tree node, node is null, so every node is left
				// unselected.
				TreeNode node		= findNode(e.Node);
				m_CurrentEditTreeNode = node;
				setSelectedNodeColor(node);
			}
		}

		protected virtual void m_TestDocument_BeginTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			Enabled	= false;
		}

		protected virtual void m_TestDocument_EndTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			Enabled	= true;
		}

		#region fonctions générées de l'assistant

		private void InitializeComponent()
		{
			this.HideSelection = false;
		}

		#endregion
	} // end of class
} // end of namespace
