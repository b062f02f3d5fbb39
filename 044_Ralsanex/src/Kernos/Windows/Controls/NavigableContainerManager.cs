using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls 
{
	[ToolboxItem(true)]
	public class NavigableContainerManager : NavigableControl, INavigableContainer
	{
		#region Local variables
			Control m_highlightedControl = null;
			IFocusObserver m_focusObserver = null;
		#endregion
		#region properties
			#region UserPaint
			bool m_userPaint = false;
			[
			DefaultValue(false)
			]
			public bool UserPaint
			{
				set{ m_userPaint = value;}
				get{ return m_userPaint;}
			}
			#endregion
		
			#region HighlightedControl
			[
			Browsable(false)
			]
			public Control HighlightedControl
			{
				get{ return m_highlightedControl; }
			}
			#endregion
		
			#region SelectedControlColor
			private Color m_selectedControlColor = Color.FromArgb(53, 109, 166);
			public Color SelectedControlColor
			{
				get{ return m_selectedControlColor; }
				set{ m_selectedControlColor = value; }
			}
			#endregion
		#endregion

		#region ctor
		/// <summary>
		/// Default ctor.
		/// </summary>
		public NavigableContainerManager()
		{
			InitializeComponent();
			SetManagers(null, null, null, this);
			m_animationTimer = new Timer();
			m_animationTimer.Tick += new EventHandler(m_animationTimer_Tick);
		}

		public NavigableContainerManager(Control control)
		{
			InitializeComponent();
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}
			this.Control = control;
			SetManagers(null, null, null, this);
			m_animationTimer = new Timer();
			m_animationTimer.Tick += new EventHandler(m_animationTimer_Tick);
		}
		public NavigableContainerManager(IContainer container) 
		{
			container.Add(this);
			InitializeComponent();
			SetManagers(null, null, null, this);
			m_animationTimer = new Timer();
			m_animationTimer.Tick += new EventHandler(m_animationTimer_Tick);
		}
		#endregion

		#region public methods
		public void PaintHighlightControl(PaintEventArgs e)
		{
			if (this.HighlightedControl == null)
			{
				return;
			}

			// The border colour keeps the RGB of SelectedControlColor but takes its alpha from the
			// current animation frame, so the border fades as frames count down.
			Color paintColor = Color.FromArgb(GetAlphaLevelForAnimation(), this.SelectedControlColor);
			Rectangle r = GetHighlightBounds();
			using (Pen p = new Pen(paintColor, 2))
			{
				Rectangle rc = r;
				// The lines sit one pixel outside the child's bounds on every side, and the timer
				// invalidates the bounds inflated by 2 to cover this 2-pixel pen.
				e.Graphics.DrawLine(p, r.X-1, r.Y-1, r.X-1, r.Y+r.Height+1);
				e.Graphics.DrawLine(p, r.X+r.Width+1, r.Y-1, r.X+r.Width+1, r.Y+r.Height+1);
				e.Graphics.DrawLine(p, r.X-1, r.Y-1, r.X+r.Width+1, r.Y-1);
				e.Graphics.DrawLine(p, r.X-1, r.Y+r.Height+1, r.X+r.Width+1, r.Y+r.Height+1);
				e.Graphics.DrawRectangle(p, rc);
			}
		}
		public bool IsNavigationActivated()
		{
			return false;
		}
		public bool ProcessDialogKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Tab:
					// Attempt to page forward in group.
					NavigableZone nzParent = GetParentActivableZone(this.Control);
					if (nzParent != null && nzParent.ZoneNavigationEnabled)
					{
						return nzParent.InternalProcessDialogKeys(keyData);
					}
					break;
			}
			return false;
		}
		#endregion

		#region private methods

		/// <summary>
		/// Returns the first parent of type "NavigationZone". 
		/// Because this class is used on a windows forms control embedded in a 
		/// NavigationZone control, I need to know if there is a parent zoneNavigation keyboard manager.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		private NavigableZone GetParentActivableZone(Control control)
		{
			if (control == null)
			{
				return null;
			}

			// The search starts at the hosted control itself and walks up Parent until a zone with
			// navigation enabled and an activation manager is found.
			NavigableZone navParent = control as NavigableZone;
			if (navParent != null && navParent.ZoneNavigationEnabled && navParent.ZoneActivationManager != null)
			{
					return navParent; 
			}

			if (control.Parent != null)
			{
				return GetParentActivableZone(control.Parent);
			}
			return null;
		}

		private void m_animationTimer_Tick(object sender, EventArgs e)
		{
			if (this.HighlightedControl != null)
			{
				if (this.Control != null)
				{
					Rectangle rc = GetHighlightBounds();
					rc.Inflate(2, 2);
					this.Control.Invalidate(rc);
				}
			}

			// Each tick redraws the border and moves one frame down; at frame 0 the timer stops,
			// leaving the faintest alpha until the next highlight.
			m_animationFrame--;
			if (m_animationFrame == 0)
			{
				m_animationTimer.Enabled = false;
				m_animationTimer.Stop();
			}
		}
		/// <summary>
		/// Gets the bounds of the highlighted control in the hosted control's coordinates.
		/// </summary>
		private Rectangle GetHighlightBounds()
		{
			Control child = this.HighlightedControl;
			if (child.Parent == null || child.Parent == this.Control)
			{
				return child.Bounds;
			}
			return this.Control.RectangleToClient(child.Parent.RectangleToScreen(child.Bounds));
		}
		private void ResetAnimation()
		{
			if (m_animationTimer == null)
			{
				return;
			}
			m_animationTimer.Stop();
			// Four frames at 200 ms each give a fade of about 800 ms after each highlight.
			m_animationTimer.Interval = 200;
			m_animationFrame = 4;
			m_animationTimer.Start();
			m_animationTimer.Enabled = true;
		}

		/// <summary>
		/// Gets the hightlight alpha level depending on animation frame.
		/// </summary>
		/// <returns></returns>
		private Int32 GetAlphaLevelForAnimation()
		{
			switch (m_animationFrame)
			{
				case 5:
					return 180; //full color
				case 4:
					return 180; //full color
				case 3:
					return 130;
				case 2:
					return 115;
				case 1:
					return 90;
				case 0:
					return 60;
			}
			// Frames outside 0 to 5 fall back to a middle alpha of 110.
			return 110;
		}
		#endregion
		#region protected methods

		/// <summary>
		/// Called by ResetControl, the control hosting the NavigationManager 
		/// subscribes to the OnPaint event and any events desired.
		/// </summary>
		protected override void OnRegisterControlEvents()
		{
			base.Control.ControlAdded += new ControlEventHandler(OnControlAdded);
			base.Control.ControlRemoved += new ControlEventHandler(OnControlRemoved);
			base.Control.Paint += new PaintEventHandler(OnPaint);
		}

		/// <summary>
		/// Called by ResetControl, the control hosting the NavigationManager 
		/// unsubscribes from any events.
		/// </summary>
		protected override void OnUnregisterControlEvents()
		{
			base.Control.ControlAdded -= new ControlEventHandler(OnControlAdded);
			base.Control.ControlRemoved -= new ControlEventHandler(OnControlRemoved);
			base.Control.Paint -= new PaintEventHandler(OnPaint);
		}
		private void OnPaint(object sender, PaintEventArgs e)
		{
			this.PaintHighlightControl(e);
		}
		private void OnControlAdded(object sender, ControlEventArgs e)
		{
			// Only children added after registration get the GotFocus handler; children already
			// present are not hooked here.
			e.Control.GotFocus += new EventHandler(OnControlGotFocus);
		}
		private void OnControlRemoved(object sender, ControlEventArgs e)
		{
			e.Control.GotFocus -= new EventHandler(OnControlGotFocus);
		}
		private void OnControlGotFocus(object sender, EventArgs e)
		{
			if (m_focusObserver != null)
			{
				m_focusObserver.NotifyFocusChange((Control)sender);
			}
		}
		#endregion
		#region public methods
		public void HighlightControl(Control child)
		{
			if (this.Control == null)
			{
				return;
			}
			// Controls not contained in the hosted control are ignored, and the current highlight
			// stays as it was.
			if (this.Control.Contains(child))
			{
				ResetAnimation();
				m_highlightedControl = child;
				this.Control.Invalidate(); 
				return;
			}
		}
		public void ClearHightlight()
		{
			if (this.Control == null || this.HighlightedControl == null)
			{
				return;
			}
			m_highlightedControl = null;
			this.Control.Invalidate();
		}
		/// <summary>Internal method that sets the focus observer.
		/// This is required for NavigationGroup to determine the focused
		/// child when the NavigationGroup regains focus. Without this, 
		/// the only way to tell the controlled child that has focus is by 
		/// iterating this's controls collection and checking for ect.Contains(Focused)
		/// </summary>
		/// <param name="focusObserver"></param>
		public void SetFocusObserver(IFocusObserver focusObserver)
		{
			this.m_focusObserver = focusObserver;
		}
		#endregion

		#region Disposal, Implementation of INavigableContainer and private members.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (m_animationTimer != null)
				{
					m_animationTimer.Stop();
					m_animationTimer.Tick -= new EventHandler(m_animationTimer_Tick);
					m_animationTimer.Dispose();
					m_animationTimer = null;
				}
				if(components != null)
				{
					components.Dispose();
					// The hosted control is released only when components exists, which
					// InitializeComponent always creates.
					this.Control = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		private Timer m_animationTimer;
		private Int32 m_animationFrame = 0;
		private System.ComponentModel.IContainer components;
	}
}
