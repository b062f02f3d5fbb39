using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Shows a fixed set of member controls and pages the member data through them, using the
	/// scroller on the right edge.
	/// </summary>
	public class DynamicPanel : UserControl
	{
		protected ScrollerControl m_scroller;

		protected ArrayList m_listControls = new ArrayList();
		protected ArrayList m_listMembers = new ArrayList();

		private int m_scrollerWidth = 28;
		private int m_membersPerPage = 5;

		/// <summary>
		/// Initializes a new instance of the <see cref="DynamicPanel"/> class.
		/// </summary>
		public DynamicPanel()
		{
			InitializeComponent();

			// Scrolling only rebinds data to the existing controls; no controls are created or
			// removed.
			m_scroller.Scroll += new ScrollEventHandler(m_scroller_Scroll);
			resize();
			adjustScroller();
		}

		/// <summary>
		/// Gets or sets the width of the scroller.
		/// </summary>
		/// <value>The width of the scroller.</value>
		[DefaultValue(28)]
		public int ScrollerWidth
		{
			get { return m_scrollerWidth; }
			set 
			{ 
				// Widths equal to or wider than the control are ignored silently, so the content
				// area never drops to zero.
				if (value < Width)
				{
					m_scrollerWidth = value; 
					resize();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the scroller is visible.
		/// </summary>
		/// <value><c>true</c> if scroller visible; otherwise, <c>false</c>.</value>
		public bool ScrollerVisible
		{
			get { return m_scroller.Visible; }
			set { m_scroller.Visible = value; }
		}

		/// <summary>
		/// Gets or sets the members per page.
		/// </summary>
		/// <value>The members per page.</value>
		public int MembersPerPage
		{
			get { return m_membersPerPage; }
			set 
			{ 
				// This does not recompute the scroller range or visibility; that only happens on
				// the next AddMember.
				m_membersPerPage = value;
				m_scroller.LargeChange = m_membersPerPage;
			}
		}

		/// <summary>
		/// Raises the <see cref="M:System.Windows.Forms.Control.CreateHandle"></see> method.
		/// </summary>
		protected override void CreateHandle()
		{
			// The handle is not created once the control is disposed, and a dispose racing with
			// creation is swallowed.
			try
			{
				if (!IsDisposed)
				{
					base.CreateHandle();
				}
			}
			catch (ObjectDisposedException)
			{
				//Workaround for ObjectDisposedException on accessing the Handle during CreateHandle.
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_scroller = new Ralsanex.Protocol.Services.Presentation.UI.ScrollerControl();
			this.SuspendLayout();
			// 
			// m_scroller
			// 
			this.m_scroller.CurrentPosition = 0;
			this.m_scroller.LargeChange = 5;
			this.m_scroller.Location = new System.Drawing.Point(116, 0);
			this.m_scroller.MaxPosition = 100;
			this.m_scroller.MinPosition = 0;
			this.m_scroller.Name = "m_scroller";
			this.m_scroller.Size = new System.Drawing.Size(40, 160);
			this.m_scroller.SmallChange = 1;
			this.m_scroller.TabIndex = 2;
			this.Controls.Add(this.m_scroller);
			this.Name = "VcatDynamicPanel";
			this.Size = new System.Drawing.Size(156, 152);
			this.Resize += new System.EventHandler(this.DynamicPanel_SizeChanged);
			this.SizeChanged += new System.EventHandler(this.DynamicPanel_SizeChanged);
			this.ResumeLayout(false);

		}

		#endregion

		private void DynamicPanel_SizeChanged(object sender, EventArgs e)
		{
			resize();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Member data is disposed as well as the controls, so the panel owns both lists.
			if (disposing)
			{
				// Dispose member panels
				for (int i = m_listMembers.Count-1; i >= 0; i--)
				{
					((IDynamicPanelMemberData)m_listMembers[i]).Dispose();
				}

				// Dispose and remove panels
				for (int i = m_listControls.Count-1; i >= 0; i--)
				{
					((Control)m_listControls[i]).Dispose();
				}
				m_scroller.Dispose();

				m_listControls.Clear();
				m_listMembers.Clear();

				// The fields are set to null, so any later call into the panel after Dispose
				// throws.
				m_scroller = null;
				m_listControls = null;
				m_listMembers = null;
			}
			base.Dispose(disposing);
		}
		
		private void resize()
		{
			// Pins the scroller to the right edge at full height; this runs on both Resize and
			// SizeChanged.
			m_scroller.Location = new Point(Width - m_scrollerWidth, 0);
			m_scroller.Size = new System.Drawing.Size(m_scrollerWidth, Height);
		}

		/// <summary>
		/// Adds the member.
		/// </summary>
		public virtual void AddMember(IDynamicPanelMemberData memberData)
		{
			m_listMembers.Add(memberData);
			adjustScroller();
		}

		/// <summary>
		/// The range 0 to members minus per page keeps the last page full; for example, 12 members
		/// at 5 per page allow positions 0 to 7.
		/// </summary>
		private void adjustScroller()
		{
			m_scroller.MinPosition = 0;
			// This fallback uses the child control count when every member fits on one page.
			m_scroller.MaxPosition = Controls.Count;
			m_scroller.LargeChange = m_membersPerPage;
			m_scroller.SmallChange = 1;
			if (m_listMembers.Count - m_membersPerPage > 0)
				m_scroller.MaxPosition = m_listMembers.Count - m_membersPerPage;

			// The scroller is hidden when every member fits on one page.
			m_scroller.Visible = m_listMembers.Count > m_membersPerPage;
		}

		private void m_scroller_Scroll(object sender, ScrollEventArgs e)
		{
			OnScroll(e);
		}

		protected virtual void OnScroll(ScrollEventArgs e)
		{
			// Control i shows the member at index NewValue + i, so the member list must hold at
			// least position + control count entries.
			for (int i = 0; i < m_listControls.Count; i++) 
			{
				((DynamicPanelMember)m_listControls[i]).MemberData = (IDynamicPanelMemberData)m_listMembers[e.NewValue + i];
			}
		}
	}
}
