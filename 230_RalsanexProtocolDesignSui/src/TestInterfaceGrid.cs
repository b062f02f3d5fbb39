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
	/// TestInterfaceGrid is less cell abstract class 
	/// </summary>
	public class TestInterfaceGrid : GridControl
	{
		// Required designer variable.
		private System.ComponentModel.Container components = null;
        
		//document handling
		protected TestDocument m_TestDocument = null;
		/// <summary>
		/// Holds the element type last picked; a click on the same cell again does nothing.
		/// </summary>
		private GridCell m_LastSelectedCell = null;

		#region construtor
		/// <summary>
		/// Construct a TestInterfaceGrid
		/// </summary>
		public TestInterfaceGrid() : base()
		{
			// Required designer variable.
			InitializeComponent();
			
			// Uses MouseUp, so a selection happens on button release.
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(m_GridControl_Click);

		}

		#endregion


		#region public event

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
		public TestDocument TestDocument
		{
			set
			{
				// A null document is ignored and the previous one kept; a repeated non-null set
				// adds the handlers again.
				if(value != null)
				{
					m_TestDocument = value;
					m_TestDocument.TestSyncChanged += new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);
					m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
					m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
				}
			}
		}

		#endregion
                
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region private method
		protected override void DrawCells(Graphics g)
		{
            try
            {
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
				
			            // The grid may be smaller than the cell list
			            if (p != null)
			            {
				            //hilight the latest selected cell
				            if((m_LastSelectedCell != null) && (m_LastSelectedCell.Location == gc.Location))
					            m_selectedColor = Color.YellowGreen;
				            else
					            m_selectedColor = Color.SeaGreen;
					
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
		///  handle testdocument event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		private void m_TestDocument_TestSyncChanged(object sender,TestElementChangedEventArgs e)
		{
			switch(e.Action)
			{
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_IDLE:
					this.Enabled = true;
					break;
			
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN:
					this.Enabled = true;
					break;
			
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN:
					this.Enabled = true;
					break;

				case TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE:
					break;

				case TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE:
					m_TestDocument.CurrentLayerPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.SelectElementType -=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.SelectElementPosition -=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
					m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.VCATGroupChanged -= new TestDocumentChangedEventHandler(m_TestDocument_VCATGroupChanged);
					m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
					m_TestDocument.CurrentLayerPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.SelectElementType +=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.SelectElementPosition +=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
					m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.TestNodeInserted += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.VCATGroupChanged += new TestDocumentChangedEventHandler(m_TestDocument_VCATGroupChanged);
					m_TestDocument.CurrentElementToEditPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);

					//reset the gridcontrol
					this.Visible = false;
					this.CellsList.Clear();
					break;
				
				case TestElementChangedAction.TEST_DOCUMENT_CLEAR:
					//reset the gridcontrol
					this.Visible = false;
					this.CellsList.Clear();
					break;

				default:
					break;
			}
		}


		private void m_TestDocument_NodeRemoved(object sender,TestXmlNodeChangedEventArgs e)
		{
			// Only removals of TestElement nodes reset the selection and rebuild the grid.
			if(e.Node is TestElement)
			{
				m_LastSelectedCell = null;
				updateGrid();
			}

		}

		private void m_TestDocument_NodeInserted(object sender,TestXmlNodeChangedEventArgs e)
		{
			m_LastSelectedCell = null;
			updateGrid();
		}

		private void m_TestDocument_CurrentLayerPositionChanged(object sender,TestElementChangedEventArgs e)
		{
			m_LastSelectedCell = null;
			updateGrid();
		}
		#endregion

		#region public event response.	
		/// <summary>
		/// Records information about the mouse clicking on this cell and posts events
		/// as necessary. Overridden to handle clicks containing 
		/// 1.user Selects event from mouse click on grid control
		///	2.single click				will add
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments containing the mouse back location</param>
		public void m_GridControl_Click(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			try
            {
                this.Cursor = Cursors.WaitCursor;

                //Get the mouse's position & Get a cell from that position
			    PointF ptClicked = new PointF((float)e.X,(float)e.Y);
			    GridCell clickedCell = this.GetCellFromScreen(ptClicked);

			    //create flow
			    if(clickedCell != null && clickedCell.Text != "" && clickedCell != m_LastSelectedCell)
			    {
				    m_TestDocument.LockTheDocument();
				    
				    //set the clickedCell's index to be "inserted before"
				    //sort order start from 1
				    if(((ArrayList)m_TestDocument.CurrentLayerTestElement.ListOfAvailableTestElement[clickedCell.Text]).Count > 0)
				    {
					    if(clickedCell != null && m_LastSelectedCell != clickedCell)
					    {
						    m_LastSelectedCell = clickedCell;
						    m_TestDocument.CurrentLayerTestElement.AppendingChildName = clickedCell.Text;
					    }
                    }
				    // Unlocks whether or not the type has entries.
				    m_TestDocument.UnLockTheDocument();
                }
			}
            catch(Exception exception)
            {
                m_TestDocument.LogError(exception);
                m_TestDocument.UnLockTheDocument();
			    //refresh the grid
			    updateGrid();	
                this.Cursor = Cursors.Arrow;
            }
            catch
            {
                m_TestDocument.UnLockTheDocument();
                this.Cursor = Cursors.Arrow;
            }
			finally
			{
                this.Cursor = Cursors.Arrow;
			}
		}       

		/// <summary>
		/// Handle select element type
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the arg for the event</param>
		private void m_TestDocument_SelectElementType(object sender,TestElementChangedEventArgs e)
		{
			updateGrid();			
		}

		/// <summary>
		/// Handle select element index
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the arg for the event</param>
		private void m_TestDocument_SelectElementPosition(object sender,TestElementChangedEventArgs e)
		{
			updateGrid();			
		}

		private void updateGrid()
		{
			//reset the grid
            try
            {
			    // Rebuilt from scratch from the current layer's available types each time.
			    this.CellsList.Clear();

			    //redraw the content
			    ICollection aKeys = m_TestDocument.CurrentLayerTestElement.ListOfAvailableTestElement.Keys;
			    ArrayList aReversedKeys = new ArrayList(aKeys);

                #region Setup element grid
			    //add the grid controller to its table list
			    aReversedKeys.Reverse();
			    int gridLength = 0;

			    //every aFieldGrid should have 5 cells row 
			    gridLength = aKeys.Count ;

			    // This name is left out of the grid and out of its cell count.
			    String aDefaultVCGElementName = "VCG-1";
			    bool hadVCGElement = aReversedKeys.Contains(aDefaultVCGElementName);
			    if(hadVCGElement)
			    {
				    gridLength--;
			    }

			    if( gridLength > 0)
			    {
				    // Rows grow by one per five items and columns are rounded up: 7 items give 2
				    // rows and 4 columns, 12 give 3 rows and 4 columns.
				    int rowCnt = gridLength / 5 + 1;
				    int columnCnt = gridLength / rowCnt ;
				    if((columnCnt*rowCnt) < gridLength)
				    {
					    columnCnt++;
				    }
				    this.CellsGridSize = new System.Drawing.Size(columnCnt,rowCnt);

				    // Add the items to the list
				    int location = 0;
				    foreach(String aAvaliableElementName in aReversedKeys)
				    {
					    if(aAvaliableElementName != aDefaultVCGElementName)
					    {
                            GridCell gc = new GridCell(location, 1, aAvaliableElementName);
						    this.CellsList.Add(gc);
						    // Every listed type is added as selected, so all of them paint as
						    // filled cells.
						    this.CellsList.SelectedCells.Add(gc);

						    location ++;
					    }
				    }

				    this.Visible = (CellsList.SelectedCells.Count == 0 ? false : true);
				    // The line above is overridden; a non-empty list always makes the grid
				    // visible.
				    this.Visible = true;
			    }
			    else
			    {
				    this.Visible = false;
                }
                #endregion
                
                Invalidate();

			    //simulate the initial selected element
			    if(m_LastSelectedCell == null && this.CellsList.Count > 0)
			    {
				    m_LastSelectedCell = this.CellsList[0];
				    // With nothing picked, the first cell shown becomes the default element type
				    // to append.
				    m_TestDocument.CurrentLayerTestElement.AppendingChildName = m_LastSelectedCell.Text;
			    }
            }
            catch(Exception exception)
            {
                m_TestDocument.LogError(exception);
                m_TestDocument.UnLockTheDocument();
                this.Cursor = Cursors.Arrow;
            }
            catch
            {
                m_TestDocument.UnLockTheDocument();
                this.Cursor = Cursors.Arrow;
            }
            
		}

        private void m_TestDocument_VCATGroupChanged(object sender, TestElementChangedEventArgs e)
        {
            updateGrid();
        }

		/// <summary>
		/// handle testdocument beginmovexml
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_BeginTestNodeMoved(object sender,TestElementChangedEventArgs e)
		{
			this.Enabled = false;
		}

		/// <summary>
		/// handle testdocument endmovexml
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected virtual void m_TestDocument_EndTestNodeMoved(object sender,TestElementChangedEventArgs e)
		{
			this.Enabled = true;
		}

		private void m_TestDocument_CurrentElementToEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
			updateGrid();
		}

		#endregion
	}
}
