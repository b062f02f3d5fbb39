using System;
using System.Collections;
using System.Reflection.Emit;

using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Presentation.UI;


using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// TestGridControl is able to manage multiple grids 
	/// that is grids with uniform size throughout same parent
	/// </summary>
	/// 

    public class TestGridControl : GridControl
	{
		#region fields

		/// <summary>
		/// Set to null here and never assigned in the shown code, so DrawCells only highlights by
		/// the LowerBound test.
		/// </summary>
		protected GridCell m_LastSelectedCell = null;
        protected GridCell m_TestCaseCell = null;

        protected string m_TestName = null;
		/// <summary>
		/// Both bounds default to -1, which means no bound; LowerBound above -1 offsets insert
		/// positions and forces the highlight colour.
		/// </summary>
		protected int m_UpperBound = -1;
		protected int m_LowerBound = -1;
		protected bool m_MultipleGrid = false;

		/// <summary>
		/// Keyed by the int passed to AddGridControl; a duplicate key makes Hashtable.Add throw.
		/// </summary>
		private Hashtable m_GridControlList = new Hashtable();

		protected bool m_isMovingTestElementBegin = false;

		protected TestDocument m_TestDocument = null;//must make sure the test document is not null before referencing it.
        protected readonly System.Drawing.Color m_LastSelectedColor = System.Drawing.Color.CornflowerBlue;
        protected readonly System.Drawing.Color m_NotTheLastSelectedColor = System.Drawing.Color.SteelBlue;


		#endregion

		#region constructor           
		
		/// <summary>
		/// Construct a TestGridControl
		/// </summary>
		public TestGridControl() : base()
		{
			// Required designer variable.
			InitializeComponent();
		}

		#endregion

		#region public properties

        public virtual bool MultipleGrid
        {
            get { return m_MultipleGrid; }
            set { m_MultipleGrid = value; }
        }
		public virtual int UpperBound
		{
			get{return m_UpperBound;}
			set{m_UpperBound = value;}
		}

		public virtual int LowerBound
		{
			get{return m_LowerBound;}
			set{m_LowerBound = value;}
                                   
		}

        #endregion

		#region public events
		private void m_TestDocument_LockDocument(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = false;
		}

		private void m_TestDocument_UnLockDocument(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = true;
        }
		#endregion

		#region properties definition

		//properties
		/// <summary>
		/// Get or Set the test document shown by this grid control
		/// </summary>
		public virtual TestDocument TestDocument
		{
			get
			{
				return m_TestDocument;
			}
			// Handlers are moved from the previous document to the new one; assigning the same
			// document again changes nothing, and a null value leaves the grid unattached.
			set
			{
				if(m_TestDocument == value)
					return;
				if(m_TestDocument != null)
				{
					m_TestDocument.TestSyncChanged -= new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);
					m_TestDocument.LockDocument -= new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
					m_TestDocument.UnLockDocument -= new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);
					m_TestDocument.BeginTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
					m_TestDocument.EndTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
					m_TestDocument.VCATGroupChanged -= new TestDocumentChangedEventHandler(m_TestDocument_VCATGroupChanged);
					m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.CurrentLayerPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.SelectElementType -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.TestNodeChanged -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeChanged);
					m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
					m_TestDocument.TestNodeBeforeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeBeforeRemoved);
				}
				m_TestDocument = value;
				if(m_TestDocument == null)
					return;
					
				// Only sync, lock and move events are wired here; the rest wait for
				// TEST_DOCUMENT_SYNC_DONE in m_TestDocument_TestSyncChanged.
				m_TestDocument.TestSyncChanged += new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);
				m_TestDocument.LockDocument += new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
				m_TestDocument.UnLockDocument += new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);
					
				m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
				m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Add a grid control into its parent grid control
		/// </summary>
		/// <param name="index"></param>
		/// <param name="theAddedGridControl"></param>
		public virtual void AddGridControl(int index,TestGridControl theAddedGridControl)
		{
			m_GridControlList.Add(index,theAddedGridControl);
		}

		/// <summary>
		/// Remove specified grid control from its parent grid control
		/// </summary>
		/// <param name="index"></param>
		public virtual void RemoveGridControl(int index)
		{
			m_GridControlList.Remove(index);
		}

		/// <summary>
		/// Return specified grid control from its parent grid control
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual TestGridControl GetChildGridControl(int index)
		{
			TestGridControl aTestGridControl = null;

			// Hashtable lookup by key: a key that was never added returns null.
			if(m_GridControlList.ContainsKey(index))
			{
				aTestGridControl = (TestGridControl)m_GridControlList[index];
			}
			return aTestGridControl;
		}



		#endregion

		#region event response
		/// <summary>
        /// Records information about the mouse clicking on this cell and posts events
        /// as necessary. Overridden to handle clicks containing 
		/// 1.user Selects event from mouse click on grid control
		///	2.single click				will add
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments containing the mouse back location</param>
		public virtual void m_GridControl_Click(object sender,System.Windows.Forms.MouseEventArgs e)
		{
		    try
		    {
                this.Cursor = Cursors.WaitCursor;

                // Locks before any checks; every path below must end in UnLockTheDocument, either
                // here, in the catch blocks, or through EndTestNodeMoved or the commit.
                m_TestDocument.LockTheDocument();

			    bool isSelected = false;

			    //Get the mouse's position & Get a cell from that position

			    PointF ptClicked = new PointF((float)e.X,(float)e.Y);

			    GridCell clickedCell = this.GetCellFromScreen(ptClicked);
			    // IndexOf gives -1 when the click misses every cell, and GetSelectedCell then
			    // receives -1.
			    int index  = this.CellsList.IndexOf(clickedCell);

			    GridCell aSelectedCell = this.CellsList.GetSelectedCell(index);

			    //move the node
			    if(m_isMovingTestElementBegin)
			    {
				    //move the original testxmlelement to that position
				    m_TestDocument.EndMoveTestElement();
			    }
			    else
			    {
				    //select flow
				    //update the belonged testentity
                    foreach(GridCell cell in this.CellsList.SelectedCells)
				    {
					    // Cells are matched by Location, not by reference, so a copy at the same
					    // place also counts as selected.
					    if(aSelectedCell != null && aSelectedCell.Location == cell.Location)
					    {
						    isSelected = true;
                            m_TestDocument.CurrentEditTestElement = (TestElement)cell.Tag;
						    break;
					    }
				    }
				    //create flow
				    if(clickedCell != null && clickedCell.Text != "" && m_TestDocument.CurrentLayerTestElement.AppendingChildName != null)
				    {
					    // A click on an already selected cell only makes it the edited element; a
					    // new element is inserted only when the cell was not selected or nothing
					    // is selected.
					    if(!isSelected || this.CellsList.SelectedCells.Count == 0)
					    {
						    //set the clickedCell's index to be "inserted before"
						    //sort order start from 1
						    if(LowerBound > -1)
						    {
							    // Indices are 1-based and shifted by LowerBound for grids showing
							    // a slice; with LowerBound 10 a click on cell 2 inserts at 13.
							    m_TestDocument.CurrentLayerTestElement.AppendingChildIndex = index + 1 + LowerBound;
						    }
						    else
						    {
							    m_TestDocument.CurrentLayerTestElement.AppendingChildIndex = index + 1;
						    }
						
						    //activate the creation of the ball
						    m_TestDocument.CommitAppendingNode();
					    }
					    else
						    m_TestDocument.UnLockTheDocument();
				    }
				    else
					    m_TestDocument.UnLockTheDocument();
			    }
			}
            catch(Exception exception)
            {
                m_TestDocument.LogError(exception);
                m_TestDocument.UnLockTheDocument();
            }
            catch 
            {
                // Non-Exception throws are wrapped so LogError still gets an Exception.
                Exception ex = new Exception("from test grid control");
                m_TestDocument.LogError(ex);
                m_TestDocument.UnLockTheDocument();
                this.Cursor = Cursors.Arrow;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
		
        }

		/// <summary>
		/// Handle layer position changed event
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the arg for the event</param>
		private void m_TestDocument_CurrentLayerPositionChanged(object sender,TestElementChangedEventArgs e)
		{
            updateTheGrid();

        }

        /// <summary>
        /// Only invalidates; the cells are not rebuilt, so the next paint reflects the current
        /// CellsList.
        /// </summary>
        public virtual void updateTheGrid()
        {
            Invalidate();
        }

		/// <summary>
		/// Handle select element type
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the arg for the event</param>
		private void m_TestDocument_SelectElementType(object sender,TestElementChangedEventArgs e)
		{
            updateTheGrid();
        }


		#endregion

		#region protected methods
		/// <summary>
		/// handler for the node inserted
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_NodeInserted(object sender,TestXmlNodeChangedEventArgs e)
		{
		}

		/// <summary>
		/// handler for the node removed event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_NodeRemoved(object sender,TestXmlNodeChangedEventArgs e)
		{
		}

		/// <summary>
		/// handler for the document sync,this should only be occurred in the beginning of the
		/// test document's life cycle,when it will call the start node callback
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_TestSyncChanged(object sender,TestElementChangedEventArgs e)
		{
			// Handlers for the remaining events are attached only on SYNC_DONE, so the grid
			// ignores them before the document finishes syncing; a second SYNC_DONE leaves a
			// single subscription of each.
			switch(e.Action)
			{
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_IDLE:
					break;
			
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN:
					break;
	
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN:
					break;

				case TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE:
					break;

				case TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE:
					m_TestDocument.VCATGroupChanged -= new TestDocumentChangedEventHandler(m_TestDocument_VCATGroupChanged);
					m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.CurrentLayerPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.SelectElementType -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.TestNodeChanged -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeChanged);
					m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
					m_TestDocument.TestNodeBeforeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeBeforeRemoved);
		            m_TestDocument.VCATGroupChanged += new TestDocumentChangedEventHandler(m_TestDocument_VCATGroupChanged);
		            m_TestDocument.TestNodeInserted += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
                    m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.CurrentLayerPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.SelectElementType += new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.TestNodeChanged += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeChanged);
					m_TestDocument.CurrentElementToEditPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
					m_TestDocument.TestNodeBeforeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeBeforeRemoved);

                    break;
			
				default:
					break;
			}
		}

        protected virtual void m_TestDocument_NodeBeforeRemoved(object sender, TestXmlNodeChangedEventArgs e)
        {
        }


		#endregion

		//draw
        protected override void DrawCells(Graphics g)
        {
            try
            {
        // Unselected cells are drawn first and selected cells last so the selection fill paints
        // over them.
        if(m_displayCells)
		{
			//draw the normal unselected cells first
			for(int i = 0 ; i < this.CellsList.Count; i++)
			{
				// Get the cell
				GridCell gc = this.CellsList[i];
				// Get the path
				GraphicsPath p = this.GetCellPath(gc);
				
				// The grid may be smaller than the cell list
				if (p != null)
				{
					// Draw the cell
					DrawCellBorder(g, p);
					// Draw the text (but only if not selected)
					if(!this.CellsList.SelectedCells.Contains(gc) && m_displayCellsStrings) 
						DrawCellString(g,gc);
				}
			}

			for(int i = 0 ; i < this.CellsList.SelectedCells.Count; i++)
			{
				// Get the cell
				GridCell gc = (GridCell)this.CellsList.SelectedCells[i];

				// Get the path
				GraphicsPath p = this.GetCellPath(gc);

				bool multiFlag = false;
				// Any bounded grid shows all selected cells in the last-selected colour.
				if(LowerBound > -1)
					multiFlag = true;

				// The grid may be smaller than the cell list
				if (p != null)
				{
					//hilight the latest selected cell
					if(multiFlag ||(m_LastSelectedCell != null) && (gc.Location == m_LastSelectedCell.Location))
						m_selectedColor = m_LastSelectedColor;
					else
						m_selectedColor = m_NotTheLastSelectedColor;
					
					// Fill the background
					FillCell(g,p);
					
					// Draw the text (if any)
					if(m_displayCellsStrings) 
						DrawCellString(g,gc,SystemColors.HighlightText);
					
					// Draw the cell
					DrawCellBorder(g, p);
				}
			}
		}
            }
            catch
            {
                
            }
        }

		/// <summary>
        /// handler for the node changed
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void m_TestDocument_NodeChanged(object sender,TestXmlNodeChangedEventArgs e)
		{
		}

		private void m_TestDocument_VCATGroupChanged(object sender,TestElementChangedEventArgs e)
		{
		}

		/// <summary>
		/// handle m_TestDocument_CurrentElementToEditPositionChanged
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_CurrentElementToEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
		}

		/// <summary>
		/// handle testdocument beginmovexml
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_BeginTestNodeMoved(object sender,TestElementChangedEventArgs e)
		{
			// Set on the move start so the next click ends the move instead of selecting or
			// inserting.
			m_isMovingTestElementBegin = true;
		}

		/// <summary>
		/// handle testdocument endmovexml
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_EndTestNodeMoved(object sender,TestElementChangedEventArgs e)
		{
            // Re-enables the grid and releases the lock taken at click time, ending the move
            // cycle.
            this.Enabled = true;
			m_isMovingTestElementBegin = false;
			m_TestDocument.UnLockTheDocument();
        }

	} 
}
