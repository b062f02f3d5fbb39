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
	/// TestHeaderGridControl shows the header cells of a test grid
	/// </summary>
	/// 
	public class TestHeaderGridControl : TestGridControl
	{		
		#region fields

		/// <summary>
		/// Size in pixels given to a visible header; a hidden header is shrunk to 0 on that axis.
		/// </summary>
		public const int ColumnHeaderHeight = 20; 
		public const int RowHeaderWidth = 20;

        #region properties definition

        /// <summary>
        /// Only a setter is overridden, so reads use the base getter; these subscriptions bind to
        /// this class's own private lock handlers, not the base ones.
        /// </summary>
        public override TestDocument TestDocument
        {
            set
            {
                this.m_TestDocument = value;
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
        /// Set the header to be invisible or hide it. and then make the grid control
        /// to be 0 width or height so that hide the header cells.
        /// </summary>
        public bool HeaderVisible
        {
            get { return base.Visible; }
            set
            {
                // Horizontal headers keep their width and change only height; vertical ones keep
                // height and change width.
                if (m_cellsDirection == CellsDirection.Horizontal)
                {
                    if (value == true)
                        this.Size = new Size(this.Width, ColumnHeaderHeight);
                    else
                        this.Size = new Size(this.Width, 0);
                }
                else
                {
                    if (value == true)
                        this.Size = new Size(RowHeaderWidth, this.Height);
                    else
                        this.Size = new Size(0, this.Height);
                }

                // Set after resizing so the size is already collapsed or restored when visibility
                // changes.
                base.Visible = value;
            }
        }

		#endregion

		#endregion 
		#region constructor

		/// <summary>
		/// Construct a TestHeaderGridControl with default (horizontal) direction
		/// </summary>
		public TestHeaderGridControl() : this(CellsDirection.Horizontal)
		{
		}

		/// <summary>
		/// Construct a TestHeaderGridControl with the specified direction
		/// </summary>
		public TestHeaderGridControl(CellsDirection cellsDirection) : base()
		{
			//set the cellsdirection
			m_cellsDirection = cellsDirection;

			// Required designer variable.
			InitializeComponent();
		}

		#endregion 

        #region GridControl overrides

		/// <summary>
		/// Gets / sets the cell strings to display
		/// </summary>
		public System.Collections.ArrayList CellStringsList
		{
			// Replaces every cell; the grid becomes one row of value.Count columns when
			// horizontal, or one column of value.Count rows when vertical, e.g. 4 strings give 4x1
			// or 1x4.
			set 
			{
				// Clear the list
				this.CellsList.Clear();
				
				// Populate
				Size size = new Size(1,1);
				if(m_cellsDirection == CellsDirection.Horizontal)
				{// String is arranged horizontal
					size.Width = value.Count;
					for (int i=0; i < value.Count; i++)
					{
						// Every cell gets 1 as its second argument and i as its location; a
						// non-string entry throws on the cast.
						this.CellsList.Add(new GridCell(i,1, (String)value[i], null, GridCell.TextDirection.LeftToRight));
					}
				}
				else
				{//string is arranged vertical
					size.Height = value.Count;
					for (int i=0; i < value.Count; i++)
					{
						this.CellsList.Add(new GridCell(i,1, (String)value[i], null, GridCell.TextDirection.TopToBottom));
					}			
				}
                
                // The size is assigned after the cells are added.
                this.CellsGridSize = size;

			}

			// Returns a new list of cell texts in cell order; changing it does not change the
			// grid.
			get 
			{
				ArrayList aryList = new ArrayList(this.CellsList.Count);
				foreach(GridCell gc in this.CellsList)
				{
					aryList.Add(gc.Text);
				}
				return aryList;
			}
		}

		#endregion 

		#region event response

        #region document events handling
		private void m_TestDocument_LockDocument(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = false;
		}

		private void m_TestDocument_UnLockDocument(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = true;
        }
		/// <summary>
		/// Picking a position enables the header, picking a type disables it.
		/// </summary>
		private void m_TestDocument_SelectElementPosition(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = true;
        }

		private void m_TestDocument_SelectElementType(object sender,TestElementChangedEventArgs e)
		{
            this.Enabled = false;
        }
		protected override void m_TestDocument_NodeInserted(object sender,TestXmlNodeChangedEventArgs e)
		{
		}

       protected virtual void m_TestDocument_NodeAfterRemoved(object sender, TestXmlNodeChangedEventArgs e)
        {
        }

        protected override void m_TestDocument_NodeRemoved(object sender, TestXmlNodeChangedEventArgs e)
        {
       }
        protected virtual void m_TestDocument_CurrentLayerPositionChanged(object sender, TestElementChangedEventArgs e)
        {
        }

        private void TestHeaderGridControl_Click(object sender, EventArgs e)
        {
            
        }

		 
		private void m_TestDocument_TestElementChanged(object sender,TestElementChangedEventArgs e)
		{
		}

		

		private void m_TestDocument_CurrentLayerTestElementChanged(object sender,TestElementChangedEventArgs e)
		{
			Invalidate();// redraw the gridcontroler.
		}

		protected override void m_TestDocument_TestSyncChanged(object sender,TestElementChangedEventArgs e)
		{
			switch(e.Action)
			{
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_IDLE:
					break;
			
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN:
					break;

				case TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE:
					break;

				// As in the base class, the remaining handlers are attached only once syncing is
				// done; a repeat leaves a single subscription of each.
				case TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE:

					m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.TestNodeInserted += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
					m_TestDocument.TestNodeAfterRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeAfterRemoved);
					m_TestDocument.TestNodeAfterRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeAfterRemoved);
					m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
					
					m_TestDocument.SelectElementPosition -=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
					m_TestDocument.SelectElementPosition +=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
					m_TestDocument.SelectElementType -=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.SelectElementType +=new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
					m_TestDocument.CurrentLayerPositionChanged -=new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.CurrentLayerPositionChanged +=new TestDocumentChangedEventHandler(m_TestDocument_CurrentLayerPositionChanged);
					m_TestDocument.CurrentElementToEditPositionChanged -=new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
					m_TestDocument.CurrentElementToEditPositionChanged +=new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);

                    // Header selections are always drawn in this colour from SYNC_DONE on.
                    m_selectedColor = Color.CornflowerBlue;
					break;
			
				default:
					break;
			}
		}

		/// <summary>
		/// handler for the current element to edit position changed
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Arguments of the event</param>
		protected override void m_TestDocument_CurrentElementToEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
		}

		#endregion
       
        /// <summary>
        /// handler for the testxmlnode level refresh
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        public virtual void CurrentNodeChangedEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// handle testdocument beginmovexml
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        protected override void m_TestDocument_BeginTestNodeMoved(object sender, TestElementChangedEventArgs e)
        {
            // The header stays disabled for the whole move and only EndTestNodeMoved enables it;
            // it does not touch the document lock.
            this.Enabled = false;
       }

        /// <summary>
        /// handle testdocument endmovexml
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        protected override void m_TestDocument_EndTestNodeMoved(object sender, TestElementChangedEventArgs e)
        {
            this.Enabled = true;
	    }
		#endregion

        protected override void DrawCellString(Graphics g, GridCell cell, Color textColor)
        {
            // Text is drawn as an image scaled to the cell rectangle, rounded outward to whole
            // pixels.
            RectangleF cellrect = GetRectangleFromLocation(cell.Location);
            g.DrawImage(cell.DrawString(this.Font, cellrect.Size, textColor), Rectangle.Ceiling(cellrect));
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public override void InitializeComponent()
        {
             base.InitializeComponent();           
        }

    }
}
