/*
 * Draws a battery gauge: a plug or battery icon on the left, ten outlined cells, and optionally
 * the value as a percentage on the right. Plugged, Value and ShowPercentage store state and
 * invalidate the control. OnPaint then redraws everything from those fields through
 * PaintIndicator, double-buffered and repainted on resize. The icons come from an ImageList that
 * InitializeComponent loads from the control's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// The class represents a battery indicator with status, value and mode indicators.
	/// </summary>
	[DefaultProperty("Value")]
	public class XBattery : System.Windows.Forms.Control
	{
		#region Private Variables
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private bool m_bPlugged = false;
		/// <summary>
		/// Kept within 0..100 by the Value setter.
		/// </summary>
		private int m_value = 100;
		private bool m_showPercent = true;
		#endregion

		public XBattery()
		{
			InitializeComponent();

			// The indicator is not a tab stop, and the TabStop property below is hidden from the
			// property grid.
			this.TabStop = false;

			this.SetStyle( ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );

		}

		#region Public Properties

		/// <summary>
		/// Prevents the control from receiving the focus.
		/// </summary>
 		[Browsable(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Gets or sets the option to show the percentage of the remaining power. 
		/// </summary>
		[Browsable(true),Category("Appearance"),DefaultValue(true),Description("Indicates whether the percentage of the remaining power is displayed or not.")]
		public bool ShowPercentage
		{
			get
			{
				return m_showPercent;
			}
			set
			{
				if(value != m_showPercent)
				{
					m_showPercent = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the status of the power supply.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets/Sets the status of the power supply, true = plugged, false = not plugged.")]
		[DefaultValue(false)]
		public bool Plugged
		{
			get
			{
				return m_bPlugged;
			}
			set
			{
				m_bPlugged = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the remaining power value.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets/Sets the power value (0 - 100%)")]
		[DefaultValue(100)]
		public int Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// Out-of-range input is clamped, so 150 becomes 100 and -5 becomes 0. The control
				// repaints even when the value is unchanged.
				m_value = value;
				if(m_value > 100)
					m_value = 100;
				if(m_value < 0)
					m_value = 0;
				Invalidate();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XBattery));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

		}
		#endregion

		#region Paint Methods
		/// <summary>
		/// Paints the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			PaintIndicator( pe.Graphics );
		}

		internal void PaintIndicator(Graphics g)
		{
			g.Clear(this.BackColor);

			// Image 1 is shown when plugged and image 0 otherwise. The 16-pixel icon sits at x 0,
			// with its top at half the height minus 9.
			if(m_bPlugged)
				g.DrawImageUnscaled(imageList1.Images[1], 0, this.ClientRectangle.Height/2 - 9, 16, 16);
			else
				g.DrawImageUnscaled(imageList1.Images[0], 0, this.ClientRectangle.Height/2 - 9, 16, 16);

			int nPercentSize = 0;
			if(m_showPercent)
			{
				StringFormat drawFormat = new StringFormat();
				drawFormat.LineAlignment = StringAlignment.Center;
				drawFormat.Alignment = StringAlignment.Far;
				drawFormat.FormatFlags = StringFormatFlags.NoWrap;

				// Space is reserved for the widest text, "100%", so the cell width does not shift
				// as the value changes. Two pixels of margin are added.
				SizeF size = g.MeasureString("100%", this.Font, this.ClientRectangle.Width, drawFormat);
								
				nPercentSize = Convert.ToInt32( size.Width ) + 2;

				RectangleF drawRect = new RectangleF(0,0,this.ClientRectangle.Width, this.ClientRectangle.Height);
				
				using(Brush textBrush = new SolidBrush(ForeColor))
					g.DrawString(m_value.ToString()+"%", this.Font, textBrush, drawRect, drawFormat);

				drawFormat.Dispose();
			}

			// The first 20 pixels hold the icon, and the rest, minus the percent text, is split
			// into ten cells. Example: width 150 and text width 28 give (150-20-30)/10 = 10 pixels
			// per cell.
			int nSize = (this.ClientRectangle.Width - 20 - nPercentSize) / 10;
			for(int i = 0; i < 10; i++)
			{
				g.DrawRectangle(SystemPens.ControlDarkDark, 20 + i*nSize, 1,  nSize - 2, this.ClientRectangle.Height-3);
			}

			// The number of lit cells is the value divided by ten, rounded up: 35 lights 4 cells,
			// 0 lights none and 100 lights all 10.
			int number = m_value / 10;
			if((m_value % 10) > 0)
				number++;

			// Created here so the loop can dispose the previous brush before making each cell's
			// brush.
			Brush indicatorBrush = new SolidBrush(Color.White);

			for(int j = 0; j < number; j++)
			{
				indicatorBrush.Dispose();
				// Colour by cell position: the first two are red, the next two yellow, and the
				// rest lime.
				if(j == 0 || j == 1) indicatorBrush = new SolidBrush(Color.Red);
				if(j == 2 || j == 3) indicatorBrush = new SolidBrush(Color.Yellow);
				if(j > 3) indicatorBrush = new SolidBrush(Color.Lime);

				// The fill is inset one pixel from each cell's outline.
				g.FillRectangle(indicatorBrush, 21+j*nSize, 2, nSize - 3, this.ClientRectangle.Height-4);
			}

			indicatorBrush.Dispose();
		}
		#endregion
	}
}
