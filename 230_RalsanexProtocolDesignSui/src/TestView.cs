/*
 * A user control that draws a one-pixel solid border in BorderColor before the base paint, holds a
 * TestDocument, and records the TestElement sent with a current-node change notification.
 */
namespace Ralsanex.Protocol.Design.Sui
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Ralsanex.Protocol.Services.Presentation.UI;
	using Ralsanex.Kernos.Globalization;

	public class TestView : System.Windows.Forms.UserControl
	{
		private Color			m_borderColor = SystemColors.ControlDarkDark;
		private TestElement	m_CurrentNode = null;
		protected TestDocument		m_TestDocument = null; 


		#region public members/properties

		/// <summary>
		/// Get/Set the test view border color
		/// </summary>
		public Color BorderColor
		{
			get { return m_borderColor; }
			set 
			{
				m_borderColor = value;
				// Invalidate forces a repaint so the new color shows at once.
				this.Invalidate();
			}
		}

		/// <summary>
		/// Set the document that belong to this view
		/// </summary>
		public virtual TestDocument TestDocument
		{
			get { return this.m_TestDocument; }
			set { this.m_TestDocument = value; }
		}
		
		#endregion // public members/properties

		#region constructor/destructor

		public TestView()
		{

		}
		#endregion // constructor/destructor

		#region protected methods

		protected virtual void DrawBorder(Graphics g)
		{
			
			Pen pen = new Pen(this.m_borderColor, 1f);
			// Draws around the whole client rectangle using BorderColor.
			ControlPaint.DrawBorder(g, this.ClientRectangle, this.BorderColor, ButtonBorderStyle.Solid);
			pen.Dispose();	
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// The border is drawn before base.OnPaint, so Paint handlers run afterwards and can
			// draw over it.
			this.DrawBorder(e.Graphics);
			base.OnPaint (e);
		}
		#endregion // protected methods

		#region public methods	
		public virtual void CurrentNodeChangedEvent(object sender, System.EventArgs e)
		{
			// The sender must be a TestElement; any other sender makes the cast throw
			// InvalidCastException.
			this.m_CurrentNode = (TestElement)sender;
		}
	
		public virtual void InitializeComponent()
		{
		}
		#endregion
	}
}
