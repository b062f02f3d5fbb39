/*
 * Draws a toggle button entirely by hand and keeps one checked flag that both the mouse and
 * keyboard paths change. A left mouse press checks the button, and also unchecks it when
 * UncheckOnClick is set, while EnterEditModeOnKeyDown toggles unconditionally and then raises
 * EndEditMode. Every change of Checked raises CheckedChanged, but CheckedChangeCommitted comes
 * only from those two user paths, so listeners can tell user changes from programmatic ones.
 * OnPaint builds the button in an offscreen bitmap in a fixed order (fill, gradient overlay,
 * border, image, text) and copies it onto the control. Each property setter invalidates the
 * control, most of them only when the value really changes.
 */
namespace Ralsanex.Protocol.Services.UI.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	using Ralsanex.Kernos.Windows.Controls;

	/// <summary>
	/// A button that stays pushed down while it is checked.
	/// </summary>
	public class PushDownButton : UserControl , IEditableControl , ISelectionPainter
	{
		/// <summary>
		/// Single source of the pushed state; read by every drawing method to choose colours,
		/// border and the one-pixel image shift.
		/// </summary>
		private bool			m_checked;
		private Image			m_image;
		/// <summary>
		/// Margins shift the image rather than shrink it: Left and Top move it right and down,
		/// Right and Bottom move it back.
		/// </summary>
		private Margins			m_imageMargins		= new Margins(0,0,0,0);
		private Margins			m_textMargins		= new Margins(0,0,0,0);
		private ContentAlignment m_textAlign		= ContentAlignment.MiddleCenter;
		private ContentAlignment m_imageAlign		= ContentAlignment.MiddleCenter;
		private Color			m_checkedBackColor	= RalsanexColors.CompactDarkSelectedBackColor;
		private Color			m_buttonBackColor	= RalsanexColors.PanelStripBackColor;
		
		private Color			m_buttonBorderColor = RalsanexColors.BorderColor;
		private Color			m_checkedBorderColor  = RalsanexColors.BorderColor;

		/// <summary>
		/// Created in the constructor with this control passed as the control, the editable target
		/// and the selection painter; keyboard navigation reaches EnterEditModeOnKeyDown and
		/// PaintSelection through it.
		/// </summary>
		private NavigableControl			m_navigableControl ;
		private bool						m_paintSelection = false;

		/// <summary>
		/// When false, a mouse press can only check the button; a press on an already checked
		/// button is ignored.
		/// </summary>
		private bool			m_uncheckOnClick = false;
		/// <summary>
		/// Unset styles fall to the default branch of GetButtonBorderPen and produce a plain pen.
		/// </summary>
		private ButtonBorderStyle m_checkedBorderStyle;
		private ButtonBorderStyle m_buttonBorderStyle;
		private bool			m_highlighted = false;

		public PushDownButton()
		{
			// Lets the control accept a transparent BackColor; the bitmap drawn in OnPaint leaves
			// the area outside the rounded button untouched.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			InitializeComponent();
			// Must run after InitializeComponent so the component container exists before the
			// navigation helper is attached.
			m_navigableControl = new NavigableControl(this , (IEditableControl)this , (ISelectionPainter)this , null, null) ;
		}

		#region IEditableControl members

		/// <summary>
		///For push buttons, this action toggles the checked state just as a
		/// mouse click does.
		/// </summary>
		/// <seealso cref="ISelectionPainter"/>
		/// <seealso cref="NavigableControl"/>
		public bool EnterEditModeOnKeyDown()
		{
			// Toggles with no UncheckOnClick check, so the keyboard can uncheck a button that the
			// mouse alone could not.
			this.Checked = !this.Checked ;
			// Raised after Checked, so CheckedChanged listeners have already run when the commit
			// arrives.
			this.OnCheckedChangeCommitted(EventArgs.Empty) ;
			if( EndEditMode != null )
			{
				// EndEditMode is raised right away because the toggle finishes the whole edit;
				// there is no edit mode left to stay in.
				EndEditMode( this , EventArgs.Empty ) ;
			}
			// Both key handlers return false; the toggle has already happened here on key down.
			return false ;
		}

		/// <summary>
		///For push buttons, this operation if left empty purposedly since the 
		///relevant actions are being taken when the user clicks on the button.
		/// </summary>
		/// <seealso cref="ISelectionPainter"/>
		/// <seealso cref="NavigableControl"/>
		public bool EnterEditModeOnKeyUp()
		{
			return false ;
		}

		public void SetEditionObserver(IEditionObserver editionObserver)
		{
			// NO EDITION SO DO NOTHING
		}

		public void CancelEdition()
		{
			// NO CANCELLATION SO DO NOTHING
		}

		public event EventHandler EndEditMode ;
		#endregion

		#region ISelectionPainter members
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PaintSelection 
		{
			get	{ return m_paintSelection ; }
			set	
			{
				if( m_paintSelection != value )
				{
					m_paintSelection = value ;
					// Repaint is needed because the focus fill and the lightened or darkened
					// colours depend on this flag.
					this.Invalidate() ;
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is created in InitializeComponent, so it is normally non-null; the null
			// check covers disposal before construction completed.
			if ( (disposing) && (components != null) ) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Event-related declarations

		/// <summary>
		/// Raised for every change of Checked, whether from code, the mouse or the keyboard.
		/// </summary>
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Raised only by OnMouseDown and EnterEditModeOnKeyDown, marking a change the user made.
		/// </summary>
		public event EventHandler CheckedChangeCommitted;

		#endregion

		#region Public Properties

		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0")]
		[Description("Gets/Sets the margins to apply to the image on the button.")]
		public Margins ImageMargins
		{
			get { return m_imageMargins ; }
			set { m_imageMargins = value ; Invalidate(); }	
		}

		[Category("Appearance")]
		[Description("Gets/Sets the margins to apply to the text on the button.")]
		[DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0")]
		public Margins TextMargins
		{
			get { return m_textMargins ; }
			set 
			{ 
				m_textMargins = value ; 
				Invalidate() ;
			}	
		}

		[Description("Gets/Sets the margins to apply to the text on the button.")]
		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleCenter")]
		public ContentAlignment TextAlign	
		{
			get { return m_textAlign ; }
			set { m_textAlign = value ; Invalidate(); }	
		}

		[Description("Gets/Sets the margins to apply to the image on the button.")]
		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleCenter")]
		public ContentAlignment ImageAlign
		{
			get { return m_imageAlign ; }
			set { m_imageAlign = value ; Invalidate(); }	
		}

		[Category("Behavior")]
		[Description("Gets/Sets the image to show on the button.")]
		[DefaultValue(null)]
		public Image Image
		{
			get { return m_image ; }
			set { m_image = value ; Invalidate(); }	
		}

		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked).")]
		public bool Checked
		{
			get { return m_checked ; }
			set 
			{
				// Setting the same value raises nothing and does not repaint, so CheckedChanged
				// fires once per real transition.
				if( m_checked != value ) 
				{
					m_checked = value ;
					OnCheckedChanged(EventArgs.Empty) ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.Color), "139, 179, 218")]
		[Description("Gets or sets the color of the button when its checked.")]
		public Color CheckedBackColor
		{
			get
			{
				return m_checkedBackColor ;
			}
			set
			{
				if( m_checkedBackColor != value )
				{
					m_checkedBackColor = value ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[Description("Gets or sets the color of the button border color when its checked.")]
		[DefaultValue(typeof(System.Drawing.Color), "16, 55, 124")]
		public Color CheckedBorderColor
		{
			get
			{
				return m_checkedBorderColor ;
			}
			set
			{
				if( m_checkedBorderColor != value )
				{
					m_checkedBorderColor = value ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[Description("Gets or sets a value indicating the width of the button border when its checked.")]
		[DefaultValue(typeof(ButtonBorderStyle), "Normal")]
		public ButtonBorderStyle CheckedBorderStyle
		{
			get
			{
				return m_checkedBorderStyle ;
			}
			set
			{
				if( m_checkedBorderStyle != value )
				{
					m_checkedBorderStyle = value ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[Description("Gets or sets the color of the button back color when its not checked.")]
		[DefaultValue(typeof(System.Drawing.Color), "219, 219, 219")]
		public Color ButtonBackColor
		{
			get
			{
				return m_buttonBackColor ;
			}
			set
			{
				if( m_buttonBackColor != value )
				{
					m_buttonBackColor = value ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[Description("Gets or sets the color of the button color color when its not checked.")]
		[DefaultValue(typeof(System.Drawing.Color), "139, 179, 218")]
		public Color ButtonBorderColor
		{
			get
			{
				return m_buttonBorderColor ;
			}
			set
			{
				if( m_buttonBorderColor != value )
				{
					m_buttonBorderColor = value ;
					Invalidate() ;
				}
			}
		}

		[Category("Appearance")]
		[Description("Gets or sets a value indicating the style of the button border when its not checked.")]
		[DefaultValue(typeof(ButtonBorderStyle), "Normal")]
		public ButtonBorderStyle ButtonBorderStyle
		{
			get
			{
				return m_buttonBorderStyle ;
			}
			set
			{
				if( m_buttonBorderStyle != value )
				{
					m_buttonBorderStyle = value ;
					Invalidate() ;
				}
			}
		}

		[Description("Gets or sets a value indicating the highlighted state of the button border.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool Highlighted
		{
			get
			{
				return m_highlighted ;
			}
			set	
			{
				if( m_highlighted != value )
				{
					m_highlighted = value ;
					Invalidate() ;
				}
			}
		}

		[DefaultValue(false)]
		public bool UncheckOnClick
		{
			get
			{
				return m_uncheckOnClick ;
			}
			set
			{
				if( m_uncheckOnClick != value )
				{
					m_uncheckOnClick = value ;
					Invalidate() ;
				}
			}
		}
		#endregion

		protected override void OnMouseDown(MouseEventArgs e) 
		{
			if( e.Button == MouseButtons.Left ) 
			{
				// Checked is false here or UncheckOnClick allows the uncheck, so this is a check
				// or a permitted toggle; otherwise nothing changes and no event is raised.
				if( UncheckOnClick || !Checked )
				{
					Checked = !Checked ;
					OnCheckedChangeCommitted(EventArgs.Empty) ;
					Invalidate() ;
				}
			}	
			// The base handler runs after the toggle, so MouseDown subscribers already see the new
			// Checked value.
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Skips all work while hidden, including the bitmap allocation.
			if( !Visible ) return ;

			// Drawing into a bitmap first and copying it once avoids showing the partly drawn
			// button while the layers are added.
			using( Bitmap bitmap = new Bitmap(Width , Height) )
			{
				using( Graphics graphics = Graphics.FromImage(bitmap) )
				{
					// The focus shape fills the full client rectangle directly on the screen
					// graphics; the button in the bitmap is inset by 2 pixels, so a ring of the
					// focus colour stays visible around it.
					if( m_paintSelection && Enabled )
					{
						using( Brush bg = new SolidBrush(RalsanexColors.FocusBackColor ) ) 
						{
							using( Pen fo = new Pen(RalsanexColors.FocusBackColor) )
							{
								Rectangle r = new Rectangle(ClientRectangle.X,ClientRectangle.Y,ClientRectangle.Width , ClientRectangle.Height) ;
								GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(r, 12, Corners.All);
								e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
								e.Graphics.FillPath(bg , path);
								e.Graphics.DrawPath(fo, path) ;
								path.Dispose();
							}
						}
					}
					// Order matters: the image is drawn over the button and the text over the
					// image, so text is never hidden.
					DrawButton(graphics);
					DrawImage(graphics);
					DrawText(graphics);
					
					// Pixels the button did not cover stay transparent in the new bitmap, so the
					// focus shape drawn earlier shows through them.
					e.Graphics.DrawImage(bitmap, 0, 0);
				}
			}
		}

		#region Event Dispatching methods

		protected void OnCheckedChanged(EventArgs args)
		{
			if( CheckedChanged != null )
			{
				CheckedChanged(this , args) ;
			}
		}

		protected void OnCheckedChangeCommitted(EventArgs args)
		{
			if( CheckedChangeCommitted != null )
			{
				CheckedChangeCommitted(this , args) ;
			}
		}

		#endregion

		#region Drawing Methods

		private void DrawButton(Graphics g)
		{
			GraphicsHelper2D h = new GraphicsHelper2D(g);
			// First fill the inside of the button

			using( Brush button      = GetButtonBrush() )
			{
				using( Brush color		= GetButtonMainColorBrush() )
				{
					using( Pen border		= GetButtonBorderPen() )
					{
						// Inset of 2 pixels on each side: an 80 by 24 control gives a rectangle at
						// (2,2) of size 76 by 20.
						Rectangle r = new Rectangle(2,2,ClientRectangle.Width - 4, ClientRectangle.Height - 4);
						GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(r, 12, Corners.All);
						
						g.SmoothingMode = SmoothingMode.AntiAlias;
						// The solid colour goes first; the gradient brush is mostly transparent,
						// so it only adds shading on top of this fill.
						g.FillPath(color, path);
						g.FillPath(button, path);
						g.DrawPath(border, path) ;
						path.Dispose();
					}
				}
			}
		}

		private Brush GetButtonMainColorBrush()
		{
			// With PaintSelection on, a checked button is lightened by 10 and an unchecked one
			// darkened by 10 through the helper, so the focused button stands out in either state.
			return new SolidBrush(Checked ? (m_paintSelection ? GraphicsHelper2D.LightenColor(m_checkedBackColor , 10) : m_checkedBackColor) :
				(m_paintSelection ? GraphicsHelper2D.DarkenColor(ButtonBackColor , 10) : ButtonBackColor ) )  ;
		}

		private Pen GetButtonBorderPen()
		{
			ButtonBorderStyle style ;
			Color				color ;

			// Highlighted takes precedence over Checked, so a highlighted button uses the same
			// fixed colour and thick border in both states.
			if( Highlighted )
			{
				style = ButtonBorderStyle.SolidDouble ;
				color = Color.FromArgb(72, 153, 33) ;
			}
			else
				if( Checked)
			{
				style = CheckedBorderStyle ;
				color = m_checkedBorderColor ;
			}
			else 
			{
				style = ButtonBorderStyle ;
				color = m_buttonBorderColor ;
			}
			// Style only selects the pen width: Solid gives 1.5, SolidDouble 2.5, any other style
			// the default width of 1.
			switch( style ) 
			{
				case ButtonBorderStyle.Solid:
					return new Pen(color , 1.5f) ;
					
				case ButtonBorderStyle.SolidDouble:
					return new Pen(color , 2.5f) ;

				default:
					return new Pen(color) ;
			}
		}

		private Brush GetButtonBrush()
		{
			// The gradient spans the full control, not the inset button rectangle, so the rounded
			// button sees only the inner part of each ramp.
			Rectangle r = new Rectangle(0,0,Width,Height);

			if( Checked )
			{
				Color c1 = m_paintSelection ? GraphicsHelper2D.LightenColor(m_checkedBackColor , 10) : m_checkedBackColor ;
				// Checked shading runs from translucent black at the top to translucent white at
				// the bottom, the reverse of the unchecked case, which makes the button look
				// pressed in.
				Color c2 = Color.FromArgb(63 , Color.Black) ;
				Color c3 = Color.FromArgb(127 , Color.White) ;

				ColorBlend cb = new ColorBlend(4);
				cb.Colors[0] = c2;
				// Both middle stops are fully transparent, so between 20% and 80% of the height
				// only the solid fill below shows.
				cb.Colors[1] = Color.FromArgb(0 , c1) ; ;
				cb.Colors[2] = Color.FromArgb(0, c1) ; ;
				cb.Colors[3] = c3 ;

				cb.Positions[0] = 0.0f;
				cb.Positions[1] = 0.2f;
				cb.Positions[2] = 0.8f;
				cb.Positions[3] = 1.0f;

				Brush brush = new LinearGradientBrush(r , c2 , c3, LinearGradientMode.Vertical ) ;
				((LinearGradientBrush)brush).InterpolationColors = cb ;
				return brush ;
			}
			else
			{
				Color c1 = m_paintSelection ? GraphicsHelper2D.DarkenColor(ButtonBackColor , 10) : ButtonBackColor ;
				Color c3 = Color.FromArgb(127 , Color.White) ;
				Color c2 = Color.FromArgb(63 , Color.Black) ;

				// Three stops: translucent white at the top fading out by the middle, then
				// darkening towards the bottom for a raised look.
				ColorBlend cb = new ColorBlend(3);
				cb.Colors[0] = c3 ;
				cb.Colors[1] = Color.FromArgb(0 , c1) ;; 
				cb.Colors[2] = c2;

				cb.Positions[0] = 0.0f;
				cb.Positions[1] = 0.5f;
				cb.Positions[2] = 1.0f;

				Brush brush = new LinearGradientBrush(r , c3 , c2, LinearGradientMode.Vertical ) ;
				((LinearGradientBrush)brush).InterpolationColors = cb ;
				return brush ;
			}
		}

		private void DrawText(Graphics g)
		{
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault ;
			// Any TextAlign without its own case (TopLeft) uses Near on both axes.
			StringFormat sf = new StringFormat();
			switch( TextAlign ) 
			{
				case ContentAlignment.MiddleCenter:
					sf.Alignment = StringAlignment.Center ;
					sf.LineAlignment = StringAlignment.Center ;
					break;

				case ContentAlignment.MiddleLeft:
					sf.Alignment = StringAlignment.Near ;
					sf.LineAlignment = StringAlignment.Center ;
					break;

				case ContentAlignment.TopCenter:
					sf.Alignment = StringAlignment.Center ;
					sf.LineAlignment = StringAlignment.Near ;
					break;

				case ContentAlignment.TopRight:
					sf.Alignment = StringAlignment.Far ;
					sf.LineAlignment = StringAlignment.Near ;
					break;

				case ContentAlignment.BottomCenter:
					sf.Alignment = StringAlignment.Center ;
					sf.LineAlignment = StringAlignment.Far ;
					break;

				case ContentAlignment.BottomLeft:
					sf.Alignment = StringAlignment.Near ;
					sf.LineAlignment = StringAlignment.Far ;
					break;

				case ContentAlignment.BottomRight:
					sf.Alignment = StringAlignment.Far ;
					sf.LineAlignment = StringAlignment.Far ;
					break;

				case ContentAlignment.MiddleRight:
					sf.Alignment = StringAlignment.Far ;
					sf.LineAlignment = StringAlignment.Center ;
					break;

				default:
					sf.Alignment = StringAlignment.Near ;
					sf.LineAlignment = StringAlignment.Near ;
					break;
			}
			
			// Width and height subtract both margins on their axis; left and top also shift the
			// origin.
			RectangleF r = new RectangleF(ClientRectangle.X + m_textMargins.Left ,
				ClientRectangle.Y + m_textMargins.Top ,
				ClientRectangle.Width - m_textMargins.Left - m_textMargins.Right ,
				ClientRectangle.Height - m_textMargins.Top - m_textMargins.Bottom ) ;

			// Disabled text is drawn in the system's disabled style and ignores ForeColor.
			if( Enabled )
			{
				Brush b = new SolidBrush(ForeColor);
				g.DrawString(Text , Font , b , r , sf);
				b.Dispose() ;
			}
			else
			{
				// The brush, font and format are not kept between paints, so each call builds and
				// releases its own.
				ControlPaint.DrawStringDisabled(g , Text , Font , SystemColors.ControlLightLight , r , sf) ;
			}
			sf.Dispose() ;
		}

		private void DrawImage(Graphics g)
		{
			if( Image == null ) return ;

			float x , y ;
			switch( ImageAlign ) 
			{
				case ContentAlignment.MiddleCenter:
					// Integer division: a 75 pixel wide control and a 16 pixel image give 37 - 8 =
					// 29.
					x = Width / 2 - Image.Width / 2 ;
					y = Height / 2 - Image.Height / 2 ;
					break;

				case ContentAlignment.MiddleLeft:
					x = 0 ;
					y = Height / 2 - Image.Height / 2 ;
					break;

				case ContentAlignment.TopCenter:
					x = Width / 2 - Image.Width / 2 ;
					y = 0 ;
					break;

				case ContentAlignment.TopRight:
					x = Width -  Image.Width ;
					y = 0 ;
					break;

				case ContentAlignment.BottomCenter:
					x = Width / 2 - Image.Width / 2 ;
					y = Height -  Image.Height ;
					break;

				case ContentAlignment.BottomLeft:
					x = 0 ;
					y = Height -  Image.Height ;
					break;

				case ContentAlignment.BottomRight:
					x = Width -  Image.Width ;
					y = Height -  Image.Height ;
					break;

				case ContentAlignment.MiddleRight:
					x = Width -  Image.Width ;
					y = Height / 2 - Image.Height / 2 ;
					break;

				default:
					x = 0 ;
					y = 0 ;
					break;
			}
			// A checked button draws the image one pixel lower to suggest it is pressed; with Left
			// margin 4 and Right 0 the image also moves 4 pixels right.
			Point offset = Checked ? new Point((int)x + ImageMargins.Left - ImageMargins.Right , (int)y + ImageMargins.Top  - ImageMargins.Bottom  + 1) : 
				new Point((int)x + ImageMargins.Left - ImageMargins.Right , (int)y + ImageMargins.Top - ImageMargins.Bottom ) ;


			if( Enabled )
			{
				// Draws at the image's own size with no scaling or clipping to the button
				// rectangle.
				g.DrawImage(Image , new Rectangle(offset.X , offset.Y , Image.Width , Image.Height)) ;
			}
			else
			{
				// The disabled image is tinted with a translucent system light colour instead of
				// its own colours.
				ControlPaint.DrawImageDisabled(g, Image , offset.X , offset.Y , Color.FromArgb(50 , SystemColors.ControlLightLight)) ;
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

	}
}
