using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for XLinkLabel.
	/// </summary>
	public class XLinkLabel : LinkLabel
	{
		/// <summary>
		/// Link label styled with the instrument colours, with an optional single-pixel solid
		/// border.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public XLinkLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Kernos Ralsanex colors
			ForeColor = RalsanexColors.NormalText;
			BackColor = RalsanexColors.WindowBackground;		     

            ((Label)this).TabStop = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
        [DefaultValue(false)]
		public bool DrawCustomBorder
		{
			get { return m_drawCustomBorder; }
			set
			{
				if (m_drawCustomBorder != value)
				{
					m_drawCustomBorder = value;
					Invalidate();
				}
			}
		}

        [DefaultValue(typeof(Color), "ControlDark")]
		public Color CustomBorderColor
		{
			get { return m_customBorderColor; }
			set
			{
				if (m_customBorderColor != value)
				{
					m_customBorderColor = value;
					Invalidate();
				}
			}
		}
		
		#region Event Implementation
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// The border is drawn after the base paint so that it lies on top of the link text.
			if (m_drawCustomBorder)
			{
				ControlPaint.DrawBorder(e.Graphics, DisplayRectangle, m_customBorderColor, System.Windows.Forms.ButtonBorderStyle.Solid);
			}
		}

		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		
		#region State keeping
		private bool m_drawCustomBorder;
		private Color m_customBorderColor = SystemColors.ControlDark; 
		#endregion
	}
}
