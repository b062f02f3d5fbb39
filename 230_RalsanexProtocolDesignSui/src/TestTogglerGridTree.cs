#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Protocol.Services.Presentation;

#endregion

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Provides the view toggler control managing the selection and the toggling of 
	/// between the tree and the grip view. 
	/// Derives from TestView that provides the TestDocumentAccess.
	/// </summary>
	public class TestTogglerGridTree: TestView
	{
		#region Fields

		private System.ComponentModel.IContainer m_Component				= null;

		/// <summary>
		/// Visualize the toggle tree to grid mode control.
		/// </summary>
		protected XButton        m_TogglerButton;
		/// <summary>
		/// Visualize the tree mode control.
		/// </summary>
		protected TestTreeView   m_TreeView			= null;
		/// <summary>
		/// Visualize the grid mode control.
		/// </summary>
		protected TestGridControl   m_GridControl	= null;
		/// <summary>
		/// The animation timer handler.
		/// </summary>
		private System.Windows.Forms.Timer m_TimerAnimation						= null;
		/// <summary>
		/// The visualization mode state.
		/// </summary>
		protected Modes m_mode						= Modes.Grid;
		/// <summary>
		/// The visualization ratio used to compute the boundary limit prior the auto-docking.
		/// </summary>
		private readonly int m_movingRatio			= 2;
		/// <summary>
		/// The visualization offset distance from the boundary limit prior the auto-docking.
		/// </summary>
		private readonly int m_dockingSpace			= 20;
		/// <summary>
		/// The toggling 'Mode Finished' event handler.
		/// </summary>
		private TestTogglerSlidedEventHandler m_onTestTogglerSlidedEvent	= null;
		/// <summary>
		/// The grid control to display all the parameters, rows and columns headers.
		/// </summary>
		protected TestVCATGridControl m_vcatGridControl						= null;
		/// <summary>
		/// The grid control to display the RowsHeaderLine element.
		/// </summary>
		protected TestHeaderGridControl m_rowHeaderGridControl				= null;
		/// <summary>
		/// The grid control to display the ColumnsHeaderLine element.
		/// </summary>
		protected TestHeaderGridControl m_columnHeaderGridControl				= null;

		/// <summary>
		/// The toggling 'Slide Finished' event handler.
		/// </summary>
		public event TestTogglerSlidedEventHandler TestTogglerSlidedEvent
		{											
			add		{m_onTestTogglerSlidedEvent	+=value;}
			remove	{m_onTestTogglerSlidedEvent	-=value;}
		}
	
		#endregion

		/// <summary>
		/// The class constructor.
		/// <para>Invokes the InitializeComponent method.</para>
		/// </summary>
		public TestTogglerGridTree()
		{
			InitializeComponent();

			m_Component									= new System.ComponentModel.Container();

			m_TimerAnimation							= new System.Windows.Forms.Timer(m_Component);

			// Overides the event handler of the grid control in order to try granting the focus prior 
			// anything linked to the clicking
			this.m_GridControl.MouseUp                  += new MouseEventHandler(m_GridControl.m_GridControl_Click);
			
			// Initializes the visualization toggling variables.
			
			m_TimerAnimation.Interval					= 50;
			m_TimerAnimation.Tick						+= new System.EventHandler(timerAnimation_Tick);
			
			// Initializes the visualization toggling controls visibility.

			m_TogglerButton.Text						= "Tree View";
			m_TreeView.Visible							= false;
			m_GridControl.Visible						= true;

			// Initializes the visualization toggling controls location.
			
			if(m_mode == Modes.Grid)
			{
				m_GridControl.Location					= new Point(0, m_GridControl.Location.Y);
				m_TogglerButton.Location				= new Point(m_TogglerButton.Location.X + ((Width - m_TogglerButton.Right)/ m_movingRatio), m_TogglerButton.Location.Y);
				m_TreeView.Location						= new Point(m_TogglerButton.Location.X + m_TogglerButton.Width, m_TreeView.Location.Y);
				// In this mode we do not need to slide. We simply want to initilize the display so we consider the slide 
				// finished using the mode instead of the toggle value.
				setMode(Modes.Grid);
			}
		}

		#region Properties
		/// <summary>
		/// Gets or sets the Mode.
		/// </summary>
		/// <value>To toggle the view to either of the 2 modes, set this property (to Modes.Grid or Modes.Tree).</value>
		public Modes Mode
		{
			get {return m_mode;}
			set	
			{
				// Mode only reads back the target once the flip has happened, so assigning the
				// current value does nothing and assigning the other value starts the same slide
				// as a button click.
				if(m_mode != value)
				{
					// Toggle flips m_mode at once and then animates, so Mode already reports the
					// new value while the slide is still running.
					Toggle();
				}
			}
		}
		/// <summary>
		/// Gets or sets the XML output TestDocument.
		/// <para>Set this property to the TestDocument.</para>
		/// </summary>
		/// <value>The XML test instance TestDocument.</value>
		public override TestDocument TestDocument
		{
			set 
			{
				if(value != null)
				{
					if(m_TestDocument != null)
					{
						m_TestDocument.TestSyncChanged	-= new TestDocumentChangedEventHandler(this.m_TestDocument_TestSyncChanged);
						m_TestDocument.LockDocument		-= new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
						m_TestDocument.UnLockDocument	-= new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);
						m_TestDocument.BeginTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
						m_TestDocument.EndTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
					}

					m_TestDocument					= value;

					// Initialize the local TestDocument.

					m_TreeView.TestDocument			= m_TestDocument;
					m_GridControl.TestDocument		= m_TestDocument;

					m_vcatGridControl.TestDocument		= m_TestDocument;
					m_rowHeaderGridControl.TestDocument	= m_TestDocument;
					m_columnHeaderGridControl.TestDocument	= m_TestDocument;

					// These handlers are added each time a non-null document is set, and those on
					// the previous document are removed first, so every event runs once here.
					m_TestDocument.TestSyncChanged	+= new TestDocumentChangedEventHandler(this.m_TestDocument_TestSyncChanged);
					
					m_TestDocument.LockDocument		+= new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
					m_TestDocument.UnLockDocument	+= new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);

					m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
					m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
				}
			}
		}
		#endregion

		#region events methods
		/// <summary>
		/// Disabling the whole control also blocks the toggler button, so no slide can be started
		/// while the document is locked.
		/// </summary>
		private void m_TestDocument_LockDocument(object sender, TestElementChangedEventArgs e)
		{
			Enabled = false;
		}

		private void m_TestDocument_UnLockDocument(object sender, TestElementChangedEventArgs e)
		{
			Enabled = true;
		}

		private void m_TestDocument_TestElementChanged(object sender, TestElementChangedEventArgs e)
		{
		}
	
		/// <summary>
		/// Toggles the view from tree to grid and grid to tree when the mode is the opposite.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event handlers.</param>
		private void m_TogglerButton_Click(
			object sender, 
			EventArgs e)
		{
			// The mode is flipped before the slide starts, so the tick handler moves the controls
			// toward the new mode, not away from the old one.
			if(m_mode		== Modes.Tree)
			{
				m_mode		= Modes.Grid;							
			}
			else if(m_mode	== Modes.Grid)
			{
				m_mode		= Modes.Tree;							
			}
			// The tree must be visible and in front before the first tick, or the slide would move
			// controls the user cannot see.
			prepareAnimation();
			m_TimerAnimation.Start();
		}
		#endregion

		#region animation methods
		/// <summary>
		/// Prepares the controls visibility and the z-order prior to slide.
		/// </summary>
		protected virtual void prepareAnimation()
		{
			m_TreeView.BringToFront();
			m_TogglerButton.BringToFront();
			m_TogglerButton.Dock			= DockStyle.None;
			m_GridControl.Visible			= true;
			m_TreeView.Visible				= true;
		}
		/// <summary>
		/// Slides the tree or grid control and the toggling button prior toggling the view between tree and grid.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event handlers.</param>
		private void timerAnimation_Tick(
			object sender, 
			EventArgs e)
		{
			// Each tick covers half of the remaining distance (m_movingRatio 2), so the slide
			// slows down as it nears the edge. For example, with a width of 624 and the button's
			// right edge at 100, the button moves 262 pixels on the first tick and 131 on the
			// next.
			if(m_mode == Modes.Grid)
			{
				m_vcatGridControl.Location		= new Point(0, m_vcatGridControl.Location.Y);
				m_TogglerButton.Location		= new Point(m_TogglerButton.Location.X + ((Width - m_TogglerButton.Right)/ m_movingRatio), m_TogglerButton.Location.Y);
				m_TreeView.Location				= new Point(m_TogglerButton.Location.X + m_TogglerButton.Width, m_TreeView.Location.Y);

				// Halving alone never reaches the edge exactly, so once the gap is 20 pixels or
				// less (m_dockingSpace) the slide stops and setMode snaps the controls into their
				// final place.
				if((Width - m_TogglerButton.Right) <= m_dockingSpace)
				{
					setMode(m_mode);
				}
			}
			else if(m_mode == Modes.Tree)
			{
				// Moving toward the left edge, the gap is the button's Left, so each tick removes
				// half of it. For example, a Left of 576 becomes 288, then 144.
				m_TogglerButton.Location		= new Point(m_TogglerButton.Location.X - (m_TogglerButton.Left / m_movingRatio), m_TogglerButton.Location.Y);
				m_TreeView.Location				= new Point(m_TogglerButton.Location.X + m_TogglerButton.Width, m_TreeView.Location.Y);

				if(m_TogglerButton.Left <= m_dockingSpace)
				{
					setMode(m_mode);
				}
			}

			// The parent is repainted on every tick so trails of the moving controls do not stay
			// visible during the slide.
			Invalidate();
		}

		/// <summary>
		/// Sets the final controls location and stops the slide.
		/// </summary>
		/// <param name="mode">Either of the 2 first mode to indicate the target mode.</param>
		private void setMode(Modes mode)
		{
			if(mode == Modes.Grid)
			{
				// The button is docked again at the end because the slide moves it by Location,
				// which only has effect while it is undocked.
				m_TogglerButton.Location		= new Point(Width - m_TogglerButton.Width, 0);
				m_TogglerButton.Dock			= DockStyle.Right;
				m_TogglerButton.Text			= "Tree View";
				m_TreeView.Dock					= DockStyle.None;
				m_TreeView.Visible				= false;
				RefreshGridViewLayout();
			}
			else if(mode == Modes.Tree)				
			{
				m_TogglerButton.Location		= new Point(0, 0);
				m_TogglerButton.Dock			= DockStyle.Left;
				m_TogglerButton.Text			= "Grid View";
				m_TreeView.BringToFront();
				// Fill docking lets the tree take whatever space the left-docked button leaves
				// free.
				m_TreeView.Dock					= DockStyle.Fill;
				m_TreeView.Location				= new Point(m_TogglerButton.Width, m_TreeView.Location.Y);
			}

			// This check keeps the slided event from firing when setMode only lays out the
			// controls, as the constructor does when the timer was never started.
			if(m_TimerAnimation.Enabled)
			{
				m_TimerAnimation.Stop();
				// The event is raised only when something has subscribed to TestTogglerSlidedEvent.
				if(m_onTestTogglerSlidedEvent != null)
				{
					m_onTestTogglerSlidedEvent(this, new TestTogglerSlidedEventArgs(m_mode));
				}
			}
		}

		protected virtual void RefreshGridViewLayout()
		{
			// when coming from tree mode
			if(m_mode == Modes.Grid)
			{
				
				// The order matters: each size and location below reads the ones set before it.
				// The vcat grid spans the width beside the button, the column header spans that
				// width minus the row header, and the row header fills the height left between the
				// column header and the vcat grid.
				m_vcatGridControl.Size		= new Size(Width - m_TogglerButton.Width, m_vcatGridControl.Height);
				m_columnHeaderGridControl.Size	= new Size(m_vcatGridControl.Width - m_rowHeaderGridControl.Width, m_columnHeaderGridControl.Height);
				m_rowHeaderGridControl.Size	= new Size(m_rowHeaderGridControl.Width, Height - m_columnHeaderGridControl.Height - m_vcatGridControl.Height);

				m_columnHeaderGridControl.Location	= new Point(m_rowHeaderGridControl.Width, 0);
				m_rowHeaderGridControl.Location	= new Point(0, m_columnHeaderGridControl.Height);
				m_vcatGridControl.Location		= new Point(0, m_rowHeaderGridControl.Bottom);

				// The main grid fills the cell between the two headers and matches their width and
				// height.
				m_GridControl.Size			= new Size(m_columnHeaderGridControl.Width, m_rowHeaderGridControl.Height);
				m_GridControl.Location		= new Point(m_rowHeaderGridControl.Width, m_columnHeaderGridControl.Bottom);
				
				// The grid is redrawn only after its final size is set, so the update uses the new
				// bounds.
				m_GridControl.updateTheGrid();

			}
		}

		/// <summary>
		/// Toggles the Mode.
		/// </summary>
		public void Toggle()
		{
			// Toggle shares the click path, so setting Mode and clicking the button always behave
			// the same.
			m_TogglerButton_Click(this, null);
		}
		#endregion

		#region fonctions generees de l'assistant

		public override void  InitializeComponent()
		{
			this.m_TogglerButton = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_TreeView = new TestTreeView();
			this.m_GridControl = new TestGridControl();
			this.m_vcatGridControl = new TestVCATGridControl();
			this.m_rowHeaderGridControl = new TestHeaderGridControl();
			this.m_columnHeaderGridControl = new TestHeaderGridControl();
			this.SuspendLayout();
			// 
			// m_TogglerButton
			// 
			this.m_TogglerButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_TogglerButton.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_TogglerButton.Location = new System.Drawing.Point(576, 0);
			this.m_TogglerButton.Name = "m_TogglerButton";
			this.m_TogglerButton.Size = new System.Drawing.Size(48, 390);
			this.m_TogglerButton.TabIndex = 0;
			this.m_TogglerButton.Text = "m_TogglerButton";
			this.m_TogglerButton.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_TogglerButton.Click += new System.EventHandler(this.m_TogglerButton_Click);
			// 
			// m_TreeView
			// 
			this.m_TreeView.BackColor = System.Drawing.SystemColors.Window;
			this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TreeView.HideSelection = false;
			this.m_TreeView.ImageIndex = -1;
			this.m_TreeView.Location = new System.Drawing.Point(0, 0);
			this.m_TreeView.Name = "m_TreeView";
			this.m_TreeView.SelectedImageIndex = -1;
			this.m_TreeView.Size = new System.Drawing.Size(624, 390);
			this.m_TreeView.TabIndex = 2;
			// 
			// m_GridControl
			// 
			this.m_GridControl.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_GridControl.CellsGridSize = new System.Drawing.Size(12, 16);
			this.m_GridControl.CellsSelectedColor = System.Drawing.Color.LightSkyBlue;
			this.m_GridControl.DisplayCells = true;
			this.m_GridControl.DisplayCellsStrings = true;
			this.m_GridControl.GridColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_GridControl.InformationString = "";
			this.m_GridControl.Location = new System.Drawing.Point(0, 0);
			this.m_GridControl.MultipleSelection = true;
			this.m_GridControl.Name = "m_GridControl";
			this.m_GridControl.Size = new System.Drawing.Size(513, 346);
			this.m_GridControl.TabIndex = 3;
			this.m_GridControl.ToggleSelection = false;
			// 
			// m_vcatGridControl
			// 
			this.m_vcatGridControl.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_vcatGridControl.CellsGridSize = new System.Drawing.Size(12, 16);
			this.m_vcatGridControl.CellsSelectedColor = System.Drawing.Color.LightSkyBlue;
			this.m_vcatGridControl.DisplayCells = true;
			this.m_vcatGridControl.DisplayCellsStrings = true;
			this.m_vcatGridControl.Dock = System.Windows.Forms.DockStyle.None;
			this.m_vcatGridControl.GridColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_vcatGridControl.InformationString = "";
			this.m_vcatGridControl.Location = new System.Drawing.Point(20, 342);
			this.m_vcatGridControl.MultipleSelection = true;
			this.m_vcatGridControl.Name = "m_vcatGridControl";
			this.m_vcatGridControl.Size = new System.Drawing.Size(556, 48);
			this.m_vcatGridControl.TabIndex = 4;
			this.m_vcatGridControl.ToggleSelection = false;
			this.m_vcatGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_vcatGridControl_MouseUp);
			// 
			// m_rowHeaderGridControl
			// 
			this.m_rowHeaderGridControl.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_rowHeaderGridControl.CellsGridSize = new System.Drawing.Size(1, 5);
			this.m_rowHeaderGridControl.CellsSelectedColor = System.Drawing.Color.LightSkyBlue;
			this.m_rowHeaderGridControl.DisplayCells = true;
			this.m_rowHeaderGridControl.DisplayCellsStrings = true;
			this.m_rowHeaderGridControl.Dock = System.Windows.Forms.DockStyle.None;
			this.m_rowHeaderGridControl.GridColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_rowHeaderGridControl.InformationString = "";
			this.m_rowHeaderGridControl.Location = new System.Drawing.Point(0, 20);
			this.m_rowHeaderGridControl.MultipleSelection = true;
			this.m_rowHeaderGridControl.Name = "m_rowHeaderGridControl";
			this.m_rowHeaderGridControl.Size = new System.Drawing.Size(20, 294);
			this.m_rowHeaderGridControl.TabIndex = 5;
			this.m_rowHeaderGridControl.ToggleSelection = false;
			// 
			// m_columnHeaderGridControl
			// 
			this.m_columnHeaderGridControl.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_columnHeaderGridControl.CellsGridSize = new System.Drawing.Size(5, 1);
			this.m_columnHeaderGridControl.CellsSelectedColor = System.Drawing.Color.LightSkyBlue;
			this.m_columnHeaderGridControl.DisplayCells = true;
			this.m_columnHeaderGridControl.DisplayCellsStrings = true;
			this.m_columnHeaderGridControl.Dock = System.Windows.Forms.DockStyle.None;
			this.m_columnHeaderGridControl.GridColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_columnHeaderGridControl.InformationString = "";
			this.m_columnHeaderGridControl.Location = new System.Drawing.Point(20, 0);
			this.m_columnHeaderGridControl.MultipleSelection = true;
			this.m_columnHeaderGridControl.Name = "m_columnHeaderGridControl";
			this.m_columnHeaderGridControl.Size = new System.Drawing.Size(513, 20);
			this.m_columnHeaderGridControl.TabIndex = 6;
			this.m_columnHeaderGridControl.ToggleSelection = false;
			// 
			// TestTogglerGridTree
			// 
			this.Controls.Add(this.m_vcatGridControl);
			this.Controls.Add(this.m_rowHeaderGridControl);
			this.Controls.Add(this.m_columnHeaderGridControl);
			this.Controls.Add(this.m_GridControl);
			this.Controls.Add(this.m_TogglerButton);
			this.Controls.Add(this.m_TreeView);
			this.Name = "TestTogglerGridTree";
			this.Size = new System.Drawing.Size(624, 390);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_vcatGridControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		private void m_TestDocument_TestSyncChanged(object sender, TestElementChangedEventArgs e)
		{
			if(e.Action == TestElementChangedAction.TEST_DOCUMENT_READY)
			{
				m_TogglerButton.Enabled		= true;
				m_TreeView.Invalidate();

				// Once the document is ready, the view slides to the tree, but only when it is
				// currently in grid mode.
				if(m_mode == Modes.Grid)
				{
					m_mode			= Modes.Tree;
					prepareAnimation();						
					m_TimerAnimation.Start();
				}
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN)
			{
				m_TogglerButton.Enabled	= true;
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN)
			{
				m_TogglerButton.Enabled	= true;
				m_TogglerButton.Visible	= true;

				// Reopening a document returns the view to the grid, and the slide runs only when
				// it is currently in tree mode.
				if(m_mode == Modes.Tree)
				{
					m_mode			= Modes.Grid;
					prepareAnimation();						
					m_TimerAnimation.Start();
				}
			}
			else if(e.Action == TestElementChangedAction.TEST_DOCUMENT_CLEAR)
			{
			}
		}

		protected virtual void m_TestDocument_BeginTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			// The toggler stays disabled while a node is moving, so the layout cannot be changed
			// in the middle of the move.
			m_TogglerButton.Enabled	= false;
		}

		protected virtual void m_TestDocument_EndTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			m_TogglerButton.Enabled	= true;
		}
	} // end of class
} // end of namespace
