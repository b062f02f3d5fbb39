using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Summary description for XBeanConnector.
	/// </summary>
	[DefaultProperty("StraightLine")]
	public class XBeanConnector : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Declarations
		//declare a Connections collection object member
		private ConnectionsCol m_oConnCol;
		/// <summary>
		/// When true every connection is drawn as one straight segment and CuttingPosition is not
		/// used.
		/// </summary>
		private bool m_StraightLine = false; //holds the StraightLine property value

		private XLineType m_lineType = XLineType.LinePlain;
		private int m_lineWidth = 1;
		private System.Drawing.Color m_lineColor = System.Drawing.SystemColors.ControlDarkDark;
		#endregion

		#region Constructors
		public XBeanConnector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// An empty collection is created here, so painting with no connections draws only the
			// back colour.
			m_oConnCol = new ConnectionsCol();

			// Paint the interior of each control
			// so pixels are never left unpainted.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// The Windows Forms BaseClass
			// has already set the ControlStyles.UserPaint flag as a constructed.
			// However, here we just want to demonstrate how to initialize this flag.
			SetStyle(ControlStyles.UserPaint, true);

			// Paint through a back buffer to avoid flicker.
			SetStyle(ControlStyles.DoubleBuffer, true);
			// Repaint the whole control when it is resized.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}
		#endregion
		#region Properties


		#region LineColor
		//Purpose:		Getter / Setter for LineColor
		//Notes:		Refreshes the control after changing the property
		public System.Drawing.Color LineColor
		{
			get
			{
				return m_lineColor;
			}
			set
			{
				if (value != m_lineColor)
				{
					//apply color settings
					m_lineColor = value;
					//repaint control
					this.Invalidate();
				}
			}
		}
		#endregion

		#region StraightLine
		//Purpose:		Getter / Setter for StraightLine
		//Notes:		Refreshes the control after changing the property
		[
		Browsable(true),
		DefaultValue(false)
		]
		public bool StraightLine
		{
			get 
			{
				return m_StraightLine;
			}
			set 
			{
				if (value != m_StraightLine)
				{
					// Set control to new value
					m_StraightLine = value;
					// Repaint control
					this.Invalidate();
				}
			}
		} 
		#endregion

		#region LineType
		//Purpose:		Getter / Setter for LineType
		//Notes:		Refreshes the control after changing the property
		[
		Browsable(true)
		]
		public XLineType LineType
		{
			get 
			{
				return m_lineType;
			}
			set
			{
				if (value != m_lineType)
				{
					// Set control to new value
					m_lineType = value;
					// Repaint control
					this.Invalidate();
				}
			}
		} 
		#endregion

		#region LineThickness
		//Purpose:		Getter / Setter for LineThickness
		//Notes:		Refreshes the control after changing the property
		[
		Browsable(true)

		]
		public int LineThickness
		{
            get
            {
        		return m_lineWidth;
    		}
			set
			{
				if (value != m_lineWidth)
				{
					// Set control to new value
					m_lineWidth = value;
					// Repaint Control
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Connections
		//Purpose:		Getter / Setter for Connections
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ConnectionsCol Connections
		{
			get
			{
				return m_oConnCol;
			}
			set
			{
				// Replacing the collection does not repaint the panel; the new lines show on the
				// next paint.
				m_oConnCol = value;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int x1;
			int x2;
			int y1;
			int y2;

			// The whole surface is cleared first because AllPaintingInWmPaint skips the separate
			// background erase.
			e.Graphics.Clear(this.BackColor);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Each connection is drawn from the right edge of FromCtrl to the left edge of ToCtrl,
			// in the panel's own coordinates, so both controls are expected to share that
			// coordinate space.
			foreach (Connection c in m_oConnCol)
			{
				x1 = c.FromCtrl.Location.X + c.FromCtrl.Size.Width;
				y1 = c.FromCtrl.Location.Y + c.FromCtrl.Size.Height / 2;            
				// The end point sits one pixel left of the target control, and both ends take the
				// vertical middle of their control, so lines assume the source lies to the left of
				// the target.
				x2 = c.ToCtrl.Location.X - 1;
				y2 = c.ToCtrl.Location.Y + c.ToCtrl.Size.Height / 2;

				if (m_StraightLine) 
				{
					DrawStraightLine(e, x1, y1, x2, y2); 
				}
				else 
				{
					DrawAngledLines(e, x1, y1, x2, y2, c.CuttingPosition);
				}			
			}
		}

		/// <summary>
		/// Draws one straight segment; the 3D form lays a three-pixel base line with a one-pixel
		/// highlight above it and a one-pixel shadow below it.
		/// </summary>
		private void DrawStraightLine(PaintEventArgs pe, int x1, int y1, int x2, int y2)
		{
			Pen pn;

			if (m_lineType == XLineType.LinePlain) 
			{
				//plain's easy
				pn = new Pen(m_lineColor, m_lineWidth);
				pe.Graphics.DrawLine(pn, x1, y1, x2, y2);      
				pn.Dispose();
				return;
			}
			else
			{
				//create 3D line

				//create pen for the base line
					
				pn = new Pen(m_lineColor, 3);
				// Flat caps keep the thick base line from running past the end points, where the
				// one-pixel highlight and shadow would not cover it.
				pn.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
				pe.Graphics.DrawLine(pn, x1, y1, x2, y2);
				pn.Dispose();
	 
				//create pen for the highlight
				pn = new Pen(Color.FromArgb(200, System.Drawing.Color.White), 1);
				//paint pen on 3/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 - 1, x2, y2 - 1);
				pn.Dispose();

				//create pen for the shadow
				pn = new Pen(Color.FromArgb(50, System.Drawing.Color.Black), 1);
				//Paint pen on 5/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 + 1, x2, y2 + 1);

				pn.Dispose();
			}
		}

		/// <summary>
		/// Draws an elbowed line that runs across, down or up, then across again; prop sets where
		/// the vertical part falls between x1 and x2.
		/// </summary>
		private void DrawAngledLines(PaintEventArgs pe, int x1, int y1, int x2, int y2, double prop)
		{	//x1y1 is start, x2y2 is end
			//while prop defines a proportion as where to cut the line
			Pen pn;

			//get X coord of vertical part of line 
			int xVertLine = x1 + (int)((x2 - x1) * prop);

			if (m_lineType == XLineType.LinePlain)
			{
                pn = new Pen(this.LineColor, this.LineThickness);
				pn.SetLineCap(System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.DashCap.Flat);
				// A mitre join keeps the corners square where the segments meet.
				pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
				// When both ends are level the elbow would collapse, so a single horizontal
				// segment is drawn.
				if (y1 != y2)
				{
					Point[] oPoints = {new Point(x1, y1),
											new Point(xVertLine, y1),
											new Point(xVertLine, y2),
											new Point(x2, y2)};

					pe.Graphics.DrawLines(pn, oPoints);
				}
				else
				{
				    Point[] oPoints = {new Point(x1, y1),
											new Point(x2, y1)};

					pe.Graphics.DrawLines(pn, oPoints);
				}

				pn.Dispose();

				return;
			}

			// sort out which way line is going
			int addone;
			if (y2 > y1)
			{
				addone = 1;
			}
			else
			{
				addone = -1;
			}

			//create pen for the base line
			pn = new Pen(this.LineColor, 3);
			pn.SetLineCap(System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.DashCap.Flat);
			pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;   
			if (y1 != y2)
			{
				Point[] oPoints = {new Point(x1, y1),
										new Point(xVertLine, y1),
										new Point(xVertLine, y2),
										new Point(x2, y2)};

				pe.Graphics.DrawLines(pn, oPoints);           

				//create pen for the highlight   
				pn.Dispose();
				pn = new Pen(Color.FromArgb(200, System.Drawing.Color.White), 1);
				//paint pen on 3/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 - 1, xVertLine + addone, y1 - 1);
				// The highlight runs one pixel left of the vertical part and the shadow one pixel
				// right, matching the light-from-top-left look of the horizontal parts.
				pe.Graphics.DrawLine(pn, xVertLine - 1, y1 + addone, xVertLine - 1, y2 + addone);
				pe.Graphics.DrawLine(pn, xVertLine + addone, y2 - 1, x2, y2 - 1);
				pn.Dispose();

				//create pen for the shadow
				pn = new Pen(Color.FromArgb(50, System.Drawing.Color.Black), 1);
				//Paint pen on 5/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 + 1, xVertLine - addone, y1 + 1);
				pe.Graphics.DrawLine(pn, xVertLine + 1, y1, xVertLine + 1,y2 - addone);
				pe.Graphics.DrawLine(pn, xVertLine - addone, y2 + 1, x2, y2 + 1);
			}
			else
			{
				Point[] oPoints = {new Point(x1, y1),
										new Point(x2, y1)};

				pe.Graphics.DrawLines(pn, oPoints);

				//create pen for the highlight   
				pn.Dispose();
				pn = new Pen(Color.FromArgb(200, System.Drawing.Color.White), 1);
				//paint pen on 3/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 - 1, x2, y1 - 1);
				pn.Dispose();

				//create pen for the shadow
				pn = new Pen(Color.FromArgb(50, System.Drawing.Color.Black), 1);
				//Paint pen on 5/4 levels of base line
				pe.Graphics.DrawLine(pn, x1, y1 + 1, x2, y1 + 1);
			}

			pn.Dispose();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AllowDrop = true;
            this.Name = "XBeanConnector";
            this.Size = new System.Drawing.Size(260, 56);

		}
		#endregion
	}

}
