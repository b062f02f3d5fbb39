using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace Ralsanex.Selnerix.Windows.Controls
{
	/// <summary>
	/// A button with drop-down list
	/// </summary>
	public class XComboButton : XButton , IEditableControl
	{
		#region Constructors & Event Handlers
		/// <summary>
		/// Create a new instance of this control
		/// </summary>
		public XComboButton() : this(1)
		{
		}

		/// <summary>
		/// Create a new instance of this control
		/// </summary>
		public XComboButton(int dropDownElementsColumnCount)
		{
			// The drop-down window is built before InitializeHost, which wraps it in a tool strip
			// host; the column count passed here can later be changed through
			// DropDownElementsColumnCount.
			m_xComboButtonDropDownWindow = new XComboButtonDropDownWindow(dropDownElementsColumnCount);
			m_xComboButtonDropDownWindow.DropDownElementClick += new ComboButtonDropDownElementClickEventHandler(DropDownElementClickEventHandler);

			m_dropDownElements = new XComboButtonDropDownElements();

			InitializeHost(m_xComboButtonDropDownWindow);
		}

		#endregion

		#region Private/Protected Methods

		/// <summary>
		/// Custom drop down
		/// </summary>
		private void InitializeHost(Control control)
		{
			// The drop-down must exist before the host is added to its items; DisposeHost clears
			// those items and drops the old host so a fresh one is always created below.
			InitializeDropDown();
			DisposeHost();

			if (m_toolStripControlHost == null)
			{
				m_toolStripControlHost = new ToolStripControlHost(control);
				m_toolStripControlHost.AutoSize = false;
				// The host takes the button's padding and margin as they stand at construction;
				// later changes to the button are not copied over.
				m_toolStripControlHost.Padding = Padding;
				m_toolStripControlHost.Margin = Margin;
			}
			
			m_xComboButtonToolStripDropDown.Items.Clear();
			// Zero padding and margin on the drop-down keep the hosted window flush with its
			// edges.
			m_xComboButtonToolStripDropDown.Padding = 
				m_xComboButtonToolStripDropDown.Margin = Padding.Empty;
			m_xComboButtonToolStripDropDown.Items.Add(m_toolStripControlHost);
		}

		private void DisposeHost()
		{
			if (m_toolStripControlHost != null)
			{
				if (m_xComboButtonToolStripDropDown != null)
				{
					m_xComboButtonToolStripDropDown.Items.Clear();
				}
				m_toolStripControlHost = null;
			}
		}

		/// <summary>
		/// Setup the drop down and add eventHandlers
		/// </summary>
		private void InitializeDropDown()
		{
			if (m_xComboButtonToolStripDropDown == null)
			{
				m_xComboButtonToolStripDropDown = new XComboButtonToolStripDropDown();
				m_xComboButtonToolStripDropDown.Closed += new ToolStripDropDownClosedEventHandler(m_comboButtonDropDown_Closed);
			}
		}

		/// <summary>
		/// The PopUp shows
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (m_readOnly)
			{
				return;
			}

			// The window is at least as wide as the button, so the list never looks narrower than
			// the control that opened it.
			m_xComboButtonDropDownWindow.MinimumWidth = Width;

			// With no elements the drop-down is not shown and the observer is not told of an edit,
			// but the base click still runs.
			if (DropDownElements.Count > 0)
			{
				// Mono's host keeps the size it was made with and leaves the window where its resizing put it: the drop-down
				// first lays the window in (which scales it to the drop-down's font), then the host takes the size the elements
				// give the window, and the window its place in the host.
				m_xComboButtonToolStripDropDown.PerformLayout();
				m_xComboButtonDropDownWindow.XComboButtonDropDownElements = DropDownElements;
				m_toolStripControlHost.Size = m_xComboButtonDropDownWindow.Size;
				m_xComboButtonDropDownWindow.Location = m_toolStripControlHost.Bounds.Location;

				if (m_editionObserver != null)
				{
					// The observer hears of edit mode before the drop-down opens; the matching end
					// comes from OnEndEditMode when it closes or an element is clicked.
					m_editionObserver.NotifyEnterEditMode(this);
				}

				// Shown at the button's bottom-left corner, opening downward and to the right.
				m_xComboButtonToolStripDropDown.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
			}

			base.OnClick(e);
		}

		/// <summary>
		/// The PopUp gets closed
		/// </summary>
		private void m_comboButtonDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Closing either way ends edit mode; a click on an element also ends it through this
			// handler.
			m_xComboButtonToolStripDropDown.Close();
			OnEndEditMode();
		}

		/// <summary>
		/// User has clicked an item in the drop down list
		/// </summary>
		private void DropDownElementClickEventHandler(IXComboButtonDropDownElement xComboButtonDropDownElement)
		{
			if (m_xComboButtonToolStripDropDown.Visible)
			{
				m_xComboButtonToolStripDropDown.Close();
			}
			else
			{
				OnEndEditMode();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_xComboButtonToolStripDropDown != null)
			{
				m_xComboButtonToolStripDropDown.Closed -= new ToolStripDropDownClosedEventHandler(m_comboButtonDropDown_Closed);
				m_xComboButtonDropDownWindow.DropDownElementClick -= new ComboButtonDropDownElementClickEventHandler(DropDownElementClickEventHandler);
				m_xComboButtonToolStripDropDown.Dispose();
				m_xComboButtonToolStripDropDown = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region PROPERTY

		/// <summary>
		/// Is the combo box read only
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return m_readOnly;
			}
			set
			{
				if (m_readOnly != value)
				{
					m_readOnly = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The elements are displayed within the drop down list
		/// </summary>
		public XComboButtonDropDownElements DropDownElements
		{
			get { return m_dropDownElements; }
		}

		/// <summary>
		/// Number of columns in the drop down window
		/// </summary>
		public int DropDownElementsColumnCount
		{
			get
			{
				return m_xComboButtonDropDownWindow.DropDownElementsColumnCount;
			}
			set 
			{ 
				m_xComboButtonDropDownWindow.DropDownElementsColumnCount = value;
			}
		}

		#endregion

		#region Attributes

		private ToolStripControlHost m_toolStripControlHost;

		/// <summary>
		/// The drop down list
		/// </summary>
		private XComboButtonToolStripDropDown m_xComboButtonToolStripDropDown;

		/// <summary>
		/// Custom window for displaying the ddl
		/// </summary>
		private XComboButtonDropDownWindow m_xComboButtonDropDownWindow;

		/// <summary>
		/// The elements in the list
		/// </summary>
		private XComboButtonDropDownElements m_dropDownElements;

		/// <summary>
		/// Are we currently editing
		/// </summary>
		private bool m_editing;
		private IEditionObserver m_editionObserver;
		private bool m_readOnly;

		#endregion

		#region Events

		/// <summary>
		/// An element within the drop down list has been clicked
		/// </summary>
		public event ComboButtonDropDownElementClickEventHandler DropDownElementClick
		{
			add
			{
				m_xComboButtonDropDownWindow.DropDownElementClick += value;
			}
			remove
			{
				m_xComboButtonDropDownWindow.DropDownElementClick -= value;
			}
		}

		#endregion

		#region IEditableControl Members

		/// <summary>
		/// Enter edit mode on a key down
		/// </summary>
		public bool EnterEditModeOnKeyDown()
		{
			// Key-down always reports that it enters edit mode, even when already editing.
			if (!m_editing)
			{
				m_editing = true;
			}

			return true;
		}

		/// <summary>
		/// Enter edit mode on a key up
		/// </summary>
		public bool EnterEditModeOnKeyUp()
		{
			return false;
		}

		/// <summary>
		/// Sets the observer that is notified when begin and end edit mode events occur
		/// </summary>
		public void SetEditionObserver(IEditionObserver editionObserver)
		{
			m_editionObserver = editionObserver;
		}

		/// <summary>
		/// Cancel edition
		/// </summary>
		public void CancelEdition()
		{
			m_editing = false;
		}

		public event EventHandler EndEditMode;

		private void OnEndEditMode()
		{
			if (EndEditMode != null)
			{
				// Subscribers are raised before m_editing is cleared.
				EndEditMode(this, EventArgs.Empty);
			}
			m_editing = false;
		}
		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Read-only swallows mouse-down so the button gets no pressed behaviour from the base
			// class.
			if (!m_readOnly)
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_readOnly)
			{
				// Read-only look: the back colour when enabled, a fixed light grey when disabled,
				// under a faint translucent highlight.
				Color backColor = Enabled ? BackColor : Color.FromArgb(0xEA, 0xEA, 0xEA);
				Brush brush = new SolidBrush(backColor);
				Rectangle rect = ClientRectangle;
				e.Graphics.FillRectangle(brush, rect);
				brush.Dispose();

				brush = new SolidBrush(Color.FromArgb(50, SystemColors.ControlLightLight));
				e.Graphics.FillRectangle(brush, rect);

				Pen pen = new Pen(SystemColors.ControlDark, 1f);
				// Shrinking by one pixel keeps the right and bottom border lines inside the client
				// area.
				rect.Height -= 1;
				rect.Width -= 1;
				e.Graphics.DrawRectangle(pen, rect);

				pen.Dispose();
				brush.Dispose();

				if (Image != null)
				{
					DrawImage(e.Graphics);
				}

				DrawText(e.Graphics);
			}
			else
			{
				base.OnPaint(e);
			}
		}
	}
}
