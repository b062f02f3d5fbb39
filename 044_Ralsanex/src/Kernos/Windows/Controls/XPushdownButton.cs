/*
 * A Windows Forms button that keeps a checked state, flips it when the user clicks or presses a
 * key, and paints itself in one of three looks. A left press sets a pressed flag, and the release
 * toggles Checked, which raises CheckedChanged and then CheckedChangeCommitted. The same pressed
 * flag is driven from the keyboard through EnterEditModeOnKeyDown and EnterEditModeOnKeyUp. An
 * optional edition observer can turn the first click on an unfocused button into a request to
 * enter edit mode instead of a toggle. Painting happens in an off-screen bitmap: the body is drawn
 * first according to ButtonStyle, then the image, then the text. The image is taken from a
 * ScaledImages set, and it is re-picked whenever the control is scaled or the set commits new
 * images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	public class XPushdownButton : Button, IEditableControl, ISelectionPainter, ISupportInitialize, ICheckableControl
	{
		/// <summary>
		/// Toggled state behind Checked. The pressed flag, selection mode and this value together
		/// choose every brush and pen used when painting.
		/// </summary>
		private bool m_checked;
		private NavigableControl m_navigableControl;
		/// <summary>
		/// When true, a FocusBackColor backdrop is painted behind the body, the button colors are
		/// shifted by 10, and the dotted focus cue is suppressed.
		/// </summary>
		private bool m_paintSelection; 
		private XButtonBorderStyle m_checkedBorderStyle;
		private XButtonBorderStyle m_buttonBorderStyle;
		private XButtonStyle m_buttonStyle;
		private bool m_highlighted;
		/// <summary>
		/// When false, a checked button ignores presses, so the user cannot uncheck it; only code
		/// setting Checked can.
		/// </summary>
		private bool m_uncheckOnClick;
		private Margins m_imageMargins = new Margins( 0, 0, 0, 0 );
		private Margins m_textMargins = new Margins( 0, 0, 0, 0 );
		private Color m_checkedBackColor = RalsanexColors.CompactDarkSelectedBackColor;
		private Color m_buttonBackColor = RalsanexColors.PanelStripBackColor;
		private Color m_buttonBorderColor = RalsanexColors.BorderColor;
		private Color m_checkedBorderColor = RalsanexColors.BorderColor;
		/// <summary>
		/// Pressed state. It is set by a left mouse down or by EnterEditModeOnKeyDown, and cleared
		/// on mouse up, mouse leave or key up. Painting reads it to show the sunken look.
		/// </summary>
		private bool m_isMouseDown;
		/// <summary>
		/// May be null. Every use of the observer in this class goes through IsNavigationEnabled,
		/// which is false while it is null.
		/// </summary>
		private IEditionObserver m_editionObserver;
		/// <summary>
		/// Fixed face color for the standard style, set in the constructor. That style paints this
		/// color rather than BackColor or ButtonBackColor.
		/// </summary>
		private Color m_backColor;
		private Corners m_roundedCorners = Corners.All;
		private ScaledImages m_scaledImages = new ScaledImages();
		/// <summary>
		/// Accumulated scale, updated on each ScaleControl call. It selects which image of
		/// m_scaledImages becomes Image.
		/// </summary>
		private ScaleFactor m_scaleFactor = new ScaleFactor();
		
		public XPushdownButton()
		{
			// Double buffering together with all painting in WM_PAINT avoids flicker while the
			// custom body is repainted, and Selectable lets the button take focus.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.Selectable, true );

			this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ImageAlign = ContentAlignment.MiddleCenter;
			
			m_backColor = Color.FromArgb( 248, 248, 255 );
			m_navigableControl = new NavigableControl( this, this, this, null, null );
			// Assigned through base directly, so this default font skips the GetDynamicFont
			// conversion that the Font override applies.
			base.Font = RalsanexFont.NormalFont;
			// Subscribes to the set that exists at construction. The AutoScalingImage setter moves
			// this subscription when the set is replaced.
			m_scaledImages.ScaledImagesCommitted += new EventHandler(OnScaledImagesCommitted );
			TabStop = true;
		}
		
		public event EventHandler CheckedChanged;
		public event EventHandler CheckedChangeCommitted;
		
		private void OnScaledImagesCommitted(object sender, EventArgs e)
		{
			// Picks the image that matches the scale reached so far, so newly committed images
			// appear at the current size.
			Image = m_scaledImages.GetScaledImage(m_scaleFactor );
		}

		[Category("Appearance")]
		[Description("Image that will scale itself automatically")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScaledImages AutoScalingImage
		{
			get
			{
				return m_scaledImages;
			}
			set
			{
				// The handler is removed from the old set before the swap, so commits from a set
				// that is no longer in use cannot overwrite Image.
				if (m_scaledImages != null) 
				{
					m_scaledImages.ScaledImagesCommitted -= new EventHandler(OnScaledImagesCommitted );
				}
				m_scaledImages = value;
				// Assigning null keeps the current Image and stops automatic updates. ScaleControl
				// and EndInit check for null for the same reason.
				if (m_scaledImages != null) 
				{
					m_scaledImages.ScaledImagesCommitted += new EventHandler(OnScaledImagesCommitted );
					Image = m_scaledImages.GetScaledImage( m_scaleFactor );
					Invalidate();
				}
			}
		}
		
		[Category("Appearance")]
		[Description("Use a Sharp gradient change like on the start/stop Button. Use it in combination with backColor property.")]
		[System.ComponentModel.DefaultValue( typeof(System.Drawing.Font), "Tahoma, 9pt" )]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// Every assigned font is passed through RalsanexFont.GetDynamicFont, so the getter
				// may not return the same instance that was set.
				base.Font = RalsanexFont.GetDynamicFont(value);
			}
		}

		[Category("Appearance")]
		[Description("Gets/Sets the margins to apply to the image on the button.")]
		[System.ComponentModel.DefaultValue( typeof(Margins), "0, 0, 0, 0" )]
		public Margins ImageMargins
		{
			get
			{
				return m_imageMargins;
			}
			// Takes effect at paint time in DrawImage, where Left and Top move the image right and
			// down, and Right and Bottom move it back.
			set
			{
				m_imageMargins = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[DefaultValue( typeof( Margins ), "0, 0, 0, 0" )]
		[Description("Gets/Sets the margins to apply to the text on the button.")]
		public Margins TextMargins
		{
			get
			{
				return m_textMargins;
			}
			set
			{
				m_textMargins = value;
				Invalidate();
			}
		}

		[Category("Behavior")]
		[DefaultValue( false )]
		[Description( "Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked)." )]
		public bool Checked
		{
			get
			{
				return m_checked;
			}
			// Changing the value raises CheckedChanged but never CheckedChangeCommitted. Only the
			// mouse-up and key-up paths raise the commit event, so listeners can tell a code
			// change from a user action.
			set
			{
				if ( m_checked != value )
				{
					m_checked = value;
					OnCheckedChanged( EventArgs.Empty );
					Invalidate();
				}
			}
		}

		[DefaultValue( typeof( Color ), "139, 179, 218" )]
		[Category("Appearance")]
		[Description( "Gets or sets the color of the button when its checked." )]
		public Color CheckedBackColor
		{
			get
			{
				return m_checkedBackColor;
			}
			set
			{
				if ( m_checkedBackColor != value )
				{
					m_checkedBackColor = value;
					Invalidate();
				}
			}
		}

		[Description( "Gets or sets the color of the button border color when its checked." )]
		[DefaultValue( typeof( Color ), "16, 55, 124" )]
		[Category("Appearance")]
		public Color CheckedBorderColor
		{
			get
			{
				return m_checkedBorderColor;
			}
			set
			{
				if ( m_checkedBorderColor != value )
				{
					m_checkedBorderColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue( typeof( XButtonBorderStyle ), "Normal" )]
		[Description( "Gets or sets a value indicating the width of the button border when its checked." )]
		public XButtonBorderStyle CheckedBorderStyle
		{
			get
			{
				return m_checkedBorderStyle;
			}
			set
			{
				if ( m_checkedBorderStyle != value )
				{
					m_checkedBorderStyle = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue( typeof( Color ), "219, 219, 219" )]
		[Description( "Gets or sets the color of the button back color when its not checked." )]
		public Color ButtonBackColor
		{
			get
			{
				return m_buttonBackColor;
			}
			set
			{
				if ( m_buttonBackColor != value )
				{
					m_buttonBackColor = value;
					Invalidate();
				}
			}
		}

		[Description( "Gets or sets the color of the button color color when its not checked." )]
		[Category("Appearance")]
		[DefaultValue( typeof( Color ), "139, 179, 218" )]
		public Color ButtonBorderColor
		{
			get
			{
				return m_buttonBorderColor;
			}
			set
			{
				if ( m_buttonBorderColor != value )
				{
					m_buttonBorderColor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue( typeof( XButtonBorderStyle ), "Normal" )]
		[Description( "Gets or sets a value indicating the style of the button border when its not checked." )]
		[Category("Appearance")]
		public XButtonBorderStyle ButtonBorderStyle
		{
			get
			{
				return m_buttonBorderStyle;
			}
			set
			{
				if ( m_buttonBorderStyle != value )
				{
					m_buttonBorderStyle = value;
					Invalidate();
				}
			}
		}

		[Description( "Gets or sets a value indicating the style of the button when its checked." )]
		[Category("Appearance")]
		public XButtonStyle ButtonStyle
		{
			get
			{
				return m_buttonStyle;
			}
			// Chooses which body routine OnPaint calls: Rounded, Standard or ToolbarButton.
			set
			{
				if ( m_buttonStyle != value )
				{
					m_buttonStyle = value;
					Invalidate();
				}
			}
		}
		
		[DefaultValue( false )]
		[Description("Gets or sets a value indicating the highlighted state of the button border.")]
		[Category("Appearance")]
		public bool Highlighted
		{
			get
			{
				return m_highlighted;
			}
			// In the rounded style, a highlighted button takes priority over both the checked and
			// the unchecked border settings; see GetButtonBorderPen.
			set
			{
				if ( m_highlighted != value )
				{
					m_highlighted = value;
					Invalidate();
				}
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			// Only the NavigableControl created in the constructor is disposed here; everything
			// else is left to the base control.
			if (disposing)
			{
			    if (m_navigableControl != null)
			    {
			        m_navigableControl.Dispose();
			    }
			}
			base.Dispose(disposing);
		}
		protected override void ScaleControl( SizeF factor, BoundsSpecified specified)
		{
			// The scale factor is updated before the base call, so the replacement image already
			// matches the new scale. A null scaled image leaves the current Image in place.
			m_scaleFactor = m_scaleFactor.FromRelative( factor, specified );
			if ( m_scaledImages != null ) 
			{
				System.Drawing.Image image = m_scaledImages.GetScaledImage( m_scaleFactor ); 
				if ( image != null ) 
				{
					Image = image;
				}
			}			
			base.ScaleControl( factor, specified );
		}
		
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Only a left press on an enabled button counts. If the button is checked and
			// UncheckOnClick is false, the press is ignored entirely, so no pressed look is shown
			// and the following mouse up does nothing.
			if ( e.Button == MouseButtons.Left && Enabled )
			{
				if ( UncheckOnClick || !Checked )
				{
					m_isMouseDown = true;
					// IsNavigationEnabled being true guarantees m_editionObserver is not null
					// here.
					if ( IsNavigationEnabled )
					{
						m_editionObserver.NotifyEnterEditMode( this );
					}
					Invalidate();
				}
			}
			base.OnMouseDown( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Requires the pressed flag set by an accepted mouse down. A release after
			// OnMouseLeave has cleared the flag therefore does not toggle.
			if ( e.Button == MouseButtons.Left && m_isMouseDown )
			{
				m_isMouseDown = false;
				// With navigation on, clicking a button that is not focused only asks the observer
				// to enter edit mode, and Checked is left unchanged.
				if (IsNavigationEnabled && !Focused && m_editionObserver.IsNavigationEnabled )
				{
					m_editionObserver.NotifyEnterEditMode( this );
				}
				else if ( UncheckOnClick || !Checked )
				{
					Checked = !Checked;
					OnCheckedChangeCommitted( EventArgs.Empty );
				}
				Invalidate();
			}
			base.OnMouseUp( e );
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			// Dragging off the button while it is held cancels the press, so the toggle is
			// aborted.
			if ( m_isMouseDown ) 
			{
				m_isMouseDown = false;
				Invalidate();
			}
			base.OnMouseLeave(e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// base.OnPaint is not called, so the standard Button rendering is fully replaced by
			// the body, image and text drawn here.
			if (!Visible) return;
			// Everything is composed in an off-screen bitmap the size of the control and copied in
			// one step. The order body, image, text leaves the text on top.
			using (Bitmap buffer = new Bitmap(Width, Height))
			{
				using (Graphics unseen = Graphics.FromImage(buffer))
				{
					// A ButtonStyle value that matches none of these branches gets no body, only
					// the image and the text.
					if (m_buttonStyle == XButtonStyle.Rounded)
					{
						DrawRoundedButton( unseen );
					}
					else if (m_buttonStyle == XButtonStyle.Standard)
					{
						DrawStandardButton( unseen );
					}
					else if (m_buttonStyle == XButtonStyle.ToolbarButton)
					{
						DrawToolbarButton( unseen );
					}

				    if (Image != null)
				    {
				        DrawImage( unseen );
				    }
				    DrawText( unseen );
					e.Graphics.DrawImage(buffer, 0, 0);
				}
			}
		}
		
		private void DrawToolbarButton( Graphics g )
		{
			// Forwards the pressed flag as isPressed. The checked state is read inside the
			// two-argument overload.
			if ( m_isMouseDown )
			{
				DrawToolbarButton( g, true ); 
			}
			else
			{
				DrawToolbarButton( g, false ); 
			}
		}

		private void DrawStandardButton( Graphics g )
		{
			// The non-short-circuit OR evaluates both flags; a button that is either pressed or
			// checked gets the sunken look.
			if ( m_isMouseDown | m_checked )
			{
				DrawDownButton( g ); 
			}
			else
			{
				DrawUpButton( g );
			}
		}

		private void DrawRoundedButton( Graphics g )
		{
			// The parent is painted first so that the area outside the rounded corners shows the
			// parent instead of a rectangle.
			DrawParentBackground( g );
			if ( m_paintSelection && Enabled)
			{
				using ( Brush gray = new System.Drawing.SolidBrush( RalsanexColors.FocusBackColor ) )
				using ( Pen gray2 = new Pen( RalsanexColors.FocusBackColor ) )
				{
					// The selection backdrop fills the whole client area. The button body below is
					// inset by 2 pixels on each side, so the backdrop shows as a 2-pixel ring.
					Rectangle shadowBounds = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height );
					GraphicsPath shadowPath = GraphicsHelper2D.GetRoundRectangle( shadowBounds, 12, RoundedCorners );
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillPath( gray, shadowPath );
 					g.DrawPath( gray2, shadowPath );
					shadowPath.Dispose();
				}
			} 
			using ( Brush buttonBrush = GetButtonBrush() )
			using ( Brush buttonMainColorBrush = GetButtonMainColorBrush() )
			using ( Pen buttonBorderPen = GetButtonBorderPen() )
			{
				// dibujo el boton
				Rectangle buttonBounds = new Rectangle(2, 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4);
				GraphicsPath buttonPath = GraphicsHelper2D.GetRoundRectangle( buttonBounds, 12, RoundedCorners);
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				// A solid main color is laid down first, and then the translucent gradient brush
				// adds the shading on top of it.
				g.FillPath( buttonMainColorBrush, buttonPath );
				g.FillPath( buttonBrush, buttonPath); 
				g.DrawPath( buttonBorderPen, buttonPath );
				buttonPath.Dispose();
			}
			if ( Focused && Enabled && !m_paintSelection ) 
			{
				using( Pen dash = new Pen( RalsanexColors.HeaderForeground ) )
				{
					g.SmoothingMode = SmoothingMode.Default;
					dash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					// The dotted focus outline sits 4 pixels in, inside the body's inset of 2, and
					// is drawn without anti-aliasing so the dots stay crisp.
					Rectangle dashBounds = new Rectangle(4, 4, Width-8, Height-8);
					GraphicsPath dashPath = GraphicsHelper2D.GetRoundRectangle( dashBounds, 12, RoundedCorners );
					g.DrawPath( dash, dashPath );
					dashPath.Dispose();
					g.SmoothingMode = SmoothingMode.AntiAlias;
				}
			}
		}

		protected virtual void DrawUpButton( Graphics g ) 
		{
			// A disabled button uses a fixed light gray instead of m_backColor.
			Color privateButton = Enabled ? m_backColor : Color.FromArgb( 234, 234, 234 );
			Rectangle r = ClientRectangle;
			using ( Brush buttonBackground = new SolidBrush( privateButton ) )
			{
				Color white = Color.FromArgb( 127, Color.White );
				Color dark = Color.FromArgb( 63, Color.Black );
				// The blend runs from translucent white at the top, through fully transparent at
				// the middle, to translucent black at the bottom, which gives a raised look over
				// the solid fill.
				ColorBlend backColorBlend = new ColorBlend( 3 );
				backColorBlend.Colors[0] = white;
				backColorBlend.Colors[1] = this.Enabled ? Color.FromArgb( 0, privateButton ) : Color.FromArgb( 0, privateButton );
				backColorBlend.Colors[2] = dark;
				backColorBlend.Positions[0] = 0;
				backColorBlend.Positions[1] = 0.5F;
				backColorBlend.Positions[2] = 1;
				using ( Brush parentBackground = new SolidBrush( Color.FromArgb( 50, SystemColors.ControlLightLight ) ) )
				using ( LinearGradientBrush backBrush = new LinearGradientBrush( r, white, dark, LinearGradientMode.Vertical) )
				using ( Pen light = new Pen( Color.FromArgb( 127, Color.White), 1) )
				using ( Pen dark2 = new Pen( SystemColors.ControlDarkDark, 1 ) )
				using ( Pen dark3 = new Pen( SystemColors.ControlDark, 1 ) )
				{
					g.FillRectangle( buttonBackground, r ); //Fill background necessary for ClearType
					Pen pen;
					if ( this.Enabled )
					{
						backBrush.InterpolationColors = backColorBlend;
						g.FillRectangle( backBrush, r );
						Rectangle lightRect = new Rectangle( r.X + 1, r.Y + 1, r.Width -3, r.Height );
						g.DrawRectangle( light, lightRect );
						pen = dark2;
					}
					else 
					{
						g.FillRectangle( parentBackground, r ); //Fill background necessary for ClearType
						pen = dark3;
					}
					// DrawRectangle covers one pixel past Width and Height, so the rectangle is
					// shrunk by 1 to keep the right and bottom edges visible.
					r.Height -= 1;
					r.Width -= 1;
					g.DrawRectangle( pen, r );
					if ( Focused && Enabled && !m_paintSelection ) 
					{
						// The focus rectangle is drawn 3 pixels inside the border and only when
						// selection mode is off.
						r.Inflate( -3, -3 );
						ControlPaint.DrawFocusRectangle( g, r );
					}
				}
			}
		}
		
		protected virtual void DrawDownButton( Graphics g ) 
		{
			// A checked button uses CheckedBackColor. A pressed but unchecked button keeps the
			// standard face color.
			Color button = m_checked? m_checkedBackColor : m_backColor;
			Rectangle r = ClientRectangle;
			Color dark = Color.FromArgb( 63, Color.Black );
			Color light = Color.FromArgb( 127, Color.White );
			// This is the reverse of the raised blend: dark at the top and light at the bottom,
			// with a transparent band from 0.2 to 0.8, so the button looks sunken.
			ColorBlend blend = new ColorBlend( 4 );
			blend.Colors[0] = dark;
			blend.Colors[1] = Color.FromArgb( 0, button);
			blend.Colors[2]= Color.FromArgb( 0, button);
			blend.Colors[3] = light;
			blend.Positions[0] = 0;
			blend.Positions[1] = 0.2F;
			blend.Positions[2] = 0.8F;
			blend.Positions[3] = 1;
			LinearGradientBrush backBrush = new LinearGradientBrush( r, dark, light, LinearGradientMode.Vertical );
			backBrush.InterpolationColors = blend;
			using ( Brush buttonBackground = new SolidBrush( button ) )
			using ( Pen darkShadow = new Pen( SystemColors.ControlDark, 1 ) )
			using ( Pen darkShadow2 = new Pen( SystemColors.ControlDarkDark, 1 ) )
			{
				g.FillRectangle( buttonBackground, r );
				g.FillRectangle( backBrush, r );
				backBrush.Dispose();
				Rectangle shadowRect = new Rectangle( r.X + 1, r.Y + 1, r.Width -3, r.Height );
				g.DrawRectangle( darkShadow, shadowRect );
				r.Height -= 1;
				r.Width -= 1;
				g.DrawRectangle( darkShadow2, r );
				if ( Focused && Enabled && !m_paintSelection ) 
				{
					r.Inflate( -3, -3 );
					ControlPaint.DrawFocusRectangle( g, r );
				}
			}
		}

		/// <summary>
		/// Draws the toolbar body either pressed or raised. The checked state also forces the
		/// pressed colors. The color scheme depends on fill color, press, check and selection
		/// state.
		/// </summary>
		public void DrawToolbarButton( Graphics graphicsObject, 
			Boolean isPressed ) 
		{
			Rectangle pressedBounds = ClientRectangle;
			Rectangle pressedBoundsNoShadow = new Rectangle(2, 2, Width -4, Height -4 );
			Rectangle boundsNoShadow = new Rectangle(0, 0, Width -4, Height-4);
			Color fillColor = BackColor;
            // In navigation mode the dotted focus cue is not drawn in this style, unlike the
            // rounded and standard styles.
            bool focusEnabled = Focused && this.Enabled && !m_paintSelection && !IsNavigationEnabled;

			DrawParentBackground( graphicsObject );
			if ( PaintSelection && Enabled)
			{
				using ( Brush gray = new System.Drawing.SolidBrush( RalsanexColors.FocusBackColor ) )
				using ( Pen gray2 = new Pen( RalsanexColors.FocusBackColor ) )
				{
					GraphicsPath shadowPath = GraphicsHelper2D.GetRoundRectangle( pressedBounds, 12, m_roundedCorners ); 
					graphicsObject.SmoothingMode = SmoothingMode.AntiAlias;
					graphicsObject.FillPath( gray, shadowPath ); 
					graphicsObject.DrawPath( gray2, shadowPath );
					shadowPath.Dispose();
				}
			} 
			// In selection mode the body is drawn into a bitmap 4 pixels smaller and copied at
			// (2,2). For example, an 80×24 button gets a 76×20 body with a 2-pixel FocusBackColor
			// ring around it. Without selection, the body covers the whole client area at (0,0).
			Rectangle buttonBounds = PaintSelection ? boundsNoShadow : pressedBounds;
			Rectangle cloneRect = PaintSelection ? pressedBoundsNoShadow : pressedBounds;
			using (Bitmap cloneBitmap = new Bitmap(buttonBounds.Width, buttonBounds.Height))
			using (Graphics cloneGraphics = Graphics.FromImage( cloneBitmap ) )
			using (Brush transparentBrush = new SolidBrush(Color.Transparent))
			using ( Pen clearPen = new Pen( Color.Transparent ) )
			{
				cloneGraphics.FillRectangle( transparentBrush, buttonBounds );
				cloneGraphics.DrawRectangle( clearPen, buttonBounds );
				cloneGraphics.SmoothingMode = SmoothingMode.AntiAlias;

				Color shadow = GraphicsHelper2D.DarkenColor( fillColor, 10 );
				Color darkColor = GraphicsHelper2D.DarkenColor( fillColor, 25 );
				Color activeDarkColor = GraphicsHelper2D.DarkenColor( fillColor, 25 );
				Color lightColor = GraphicsHelper2D.LightenColor( fillColor, 25 );
				// Pressed or checked gives a flat fill, because both ends of the gradient are the
				// same color: CheckedBackColor when checked, otherwise BackColor.
				if ( isPressed || this.m_checked )
				{
					darkColor = this.m_checked ? m_checkedBackColor : fillColor;
					shadow = darkColor;
				}
				else if ( PaintSelection )
				{
					darkColor = GraphicsHelper2D.LightenColor( lightColor, 25 );
					shadow = GraphicsHelper2D.DarkenColor( activeDarkColor, 25 );
				}
				else
				{	
					// Normal state: the top is BackColor lightened by 25 and the bottom is
					// BackColor darkened by 25.
					darkColor = lightColor;
					shadow = activeDarkColor;
				}
				
				GraphicsPath path = GraphicsHelper2D.GetRoundRectangle( buttonBounds, 12, m_roundedCorners );
				LinearGradientBrush backBrush = new LinearGradientBrush( buttonBounds, darkColor, shadow, LinearGradientMode.Vertical);
				Blend blend = new Blend();
				// The factors stay near the top color until 0.4, swing from 0.3 to 0.7 between
				// 0.45 and 0.55, and then hold near the bottom color. This gives a sharp change at
				// mid-height rather than a smooth fade.
				blend.Positions = new float[]{0.0f, 0.2f, 0.4f, 0.45f, 0.55f, 0.6f, 0.8f, 1.0f};
				blend.Factors = new float[]{0.0f, 0.2f, 0.2f, 0.3f, 0.7f, 0.8f, 0.8f, 1.0f};
				backBrush.Blend = blend;
				cloneGraphics.FillPath( backBrush, path );
				backBrush.Dispose();
				Pen border;
				Color borderColor = RalsanexColors.BorderColor;
				// The border always uses BorderColor. Only its alpha changes: 180 when disabled
				// and 150 when enabled.
				if (!this.Enabled)
				{
					border = new Pen(Color.FromArgb(180, (int)borderColor.R, (int)borderColor.G, (int)borderColor.B));
				}
				else
				{
					border = new Pen(Color.FromArgb(150, (int)borderColor.R, (int)borderColor.G, (int)borderColor.B));
				}
				cloneGraphics.DrawPath( border, path );
				path.Dispose();
				border.Dispose();
				if ( focusEnabled && this.Enabled ) 
				{
					using( Pen dash = new Pen( RalsanexColors.HeaderForeground ) )
					{
						cloneGraphics.SmoothingMode = SmoothingMode.Default;
						dash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						// Coordinates are relative to the body bitmap, so the dotted outline is 2
						// pixels inside the body edge.
						Rectangle dashBounds = new Rectangle(2, 2, buttonBounds.Width -4, buttonBounds.Height -4);
						GraphicsPath dashPath = GraphicsHelper2D.GetRoundRectangle( dashBounds, 12,m_roundedCorners );
						cloneGraphics.DrawPath( dash, dashPath );
						dashPath.Dispose();
						cloneGraphics.SmoothingMode = SmoothingMode.AntiAlias;
					}
				}
				// The source rectangle starts at the bitmap origin. With selection on, cloneRect
				// has the bitmap's size, so the whole body is copied at offset 2,2.
				graphicsObject.DrawImage( cloneBitmap, cloneRect, 0, 0, cloneRect.Width, cloneRect.Height, GraphicsUnit.Pixel );
			}
		}

		private void DrawParentBackground( Graphics g )
		{
			// The container restores the caller's transform and other graphics state after the
			// parent has painted.
			GraphicsContainer container = g.BeginContainer();
			Rectangle b = Bounds;
			// Shifting by the control's position makes the parent's drawing, done in its own
			// coordinates, line up with this control's area. Bounds, which is in parent
			// coordinates, is passed as the clip rectangle.
			g.TranslateTransform(-Left, -Top);
			PaintEventArgs pe = new PaintEventArgs(g, b);
			InvokePaintBackground(Parent, pe);
			// Both the parent's background and its full Paint, including any Paint handlers, are
			// drawn into this graphics.
			InvokePaint(Parent, pe);
			g.ResetTransform();
			g.EndContainer( container ); 
		}
		
		protected sealed override AccessibleObject CreateAccessibilityInstance()
		{
			return new XPushdownButtonAccessibilityObject( this );
		}

		protected void OnCheckedChanged( EventArgs args )
		{
			// Raised from the Checked setter, before the button repaints.
			if ( CheckedChanged != null )
			{
				CheckedChanged( this, args );
			}
		}

		protected void OnCheckedChangeCommitted( EventArgs args )
		{
			if (CheckedChangeCommitted != null )
			{
				CheckedChangeCommitted( this, args );
			}
		}

		private bool IsNavigationEnabled
		{
			get 
			{
				// False whenever no observer has been set through SetEditionObserver.
				return ( (m_editionObserver != null && m_editionObserver.IsNavigationEnabled) ? true : false );
			} 
		}
		
		/// <summary>
		/// Solid base color for the rounded body. In selection mode a checked button is lightened
		/// by 10 and an unchecked one is darkened by 10. The caller disposes the brush.
		/// </summary>
		private Brush GetButtonMainColorBrush()
		{
			if ( m_checked ) 
			{
				return new System.Drawing.SolidBrush( m_paintSelection ?  GraphicsHelper2D.LightenColor( m_checkedBackColor, 10 ) : m_checkedBackColor );
			}
			else
			{
				return new System.Drawing.SolidBrush( m_paintSelection ?  GraphicsHelper2D.DarkenColor( ButtonBackColor, 10 ) : ButtonBackColor );
			} 
		}

		private Pen GetButtonBorderPen()
		{
			XButtonBorderStyle borderStyle;
			Color borderColor;
			// Priority is highlighted first, then checked, then normal. The style maps to a width
			// of 1.5 for Solid and 2.5 for SolidDouble, and any other style gets the default pen
			// width. The caller disposes the pen.
			if ( m_highlighted )
			{
				borderStyle = XButtonBorderStyle.SolidDouble;
				borderColor =  Color.FromArgb( 72, 153, 33 );
			}
			else if ( m_checked )
			{
				borderStyle = m_checkedBorderStyle;
				borderColor = m_checkedBorderColor;
			}
			else
			{
				borderStyle = m_buttonBorderStyle;
				borderColor = m_buttonBorderColor;
			}
			switch ( borderStyle )
			{
				case XButtonBorderStyle.Solid:
					return new Pen( borderColor, 1.5f );
				case XButtonBorderStyle.SolidDouble:
					return new Pen( borderColor, 2.5f );
				default:
					return new Pen( borderColor );
			}
		}

		private Brush GetButtonBrush()
		{
			Rectangle bounds = new Rectangle( 0, 0, Width, Height );
			// Checked takes priority over pressed. Both produce the same sunken blend and differ
			// only in the base color, which sets the tint of the transparent middle stops.
			if ( m_checked ) 
			{
				Color button = m_paintSelection ? GraphicsHelper2D.LightenColor( m_checkedBackColor, 10 ) : m_checkedBackColor;
				Color shadow = Color.FromArgb( 63, Color.Black );
				Color light = Color.FromArgb( 127, Color.White );
				ColorBlend blend = new ColorBlend( 4 );
				blend.Colors[0] = shadow;
				blend.Colors[1] = Color.FromArgb( 0, button );
				blend.Colors[2] = Color.FromArgb( 0, button );
				blend.Colors[3] = light;
				blend.Positions[0] = 0;
				blend.Positions[1] = 0.2F;
				blend.Positions[2] = 0.8F;
				blend.Positions[3] = 1;
				// The gradient spans the full control height, even though the rounded path is
				// inset by 2, so the blend positions are measured from the control's edges.
				LinearGradientBrush buttonBrush = new LinearGradientBrush( bounds, shadow, light, LinearGradientMode.Vertical );
				buttonBrush.InterpolationColors = blend;
				return buttonBrush;
			} 
			if ( m_isMouseDown )
			{
				Color button = m_paintSelection ? GraphicsHelper2D.DarkenColor( ButtonBackColor, 10 ) : ButtonBackColor;
				Color shadow = Color.FromArgb( 63, Color.Black );
				Color light = Color.FromArgb( 127, Color.White );
				ColorBlend blend = new ColorBlend( 4 );
				blend.Colors[0] = shadow;
				blend.Colors[1] = Color.FromArgb( 0, button );
				blend.Colors[2] = Color.FromArgb( 0, button );
				blend.Colors[3] = light;
				blend.Positions[0] = 0;
				blend.Positions[1] = 0.2F;
				blend.Positions[2] = 0.8F;
				blend.Positions[3] = 1;
				LinearGradientBrush buttonBrush = new LinearGradientBrush( bounds, shadow, light, LinearGradientMode.Vertical );
				buttonBrush.InterpolationColors = blend;
				return buttonBrush;
			}
			else
			{
				// Raised gradient for the released state, with the same stops as DrawUpButton.
				Color button = m_paintSelection ? GraphicsHelper2D.DarkenColor( ButtonBackColor, 10 ) : ButtonBackColor;
				Color white = Color.FromArgb( 127, Color.White );
				Color dark = Color.FromArgb( 63, Color.Black );
				ColorBlend backColorBlend = new ColorBlend( 3 );
				backColorBlend.Colors[0] = white;
				backColorBlend.Colors[1] = Color.FromArgb( 0, button );
				backColorBlend.Colors[2] = dark;
				backColorBlend.Positions[0] = 0;
				backColorBlend.Positions[1] = 0.5F;
				backColorBlend.Positions[2] = 1;
				LinearGradientBrush backBrush = new LinearGradientBrush( bounds, white, dark, LinearGradientMode.Vertical);
				backBrush.InterpolationColors = backColorBlend;
				return backBrush;
			}
		}
		
		protected virtual void DrawText( Graphics g )
		{
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			StringFormat stringFormat = new StringFormat();
			// Any alignment not listed, including TopLeft, falls to the default near/near case.
			switch ( this.TextAlign )
			{
				case ContentAlignment.MiddleCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.BottomCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				default: //TopLeft
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
			}
			// The left and top margins move the origin, and both margins of an axis shrink the
			// size. With a 100-wide client and left=5, right=3, the rectangle is x=5, width 92.
			RectangleF textRect = new RectangleF( ClientRectangle.X + m_textMargins.Left, ClientRectangle.Y + m_textMargins.Top, ClientRectangle.Width - m_textMargins.Left - m_textMargins.Right, ClientRectangle.Height - m_textMargins.Top - m_textMargins.Bottom );
			if ( Enabled ) 
			{
				Brush textBrush = new SolidBrush( ForeColor );
				g.DrawString( Text, Font, textBrush, textRect, stringFormat);
				textBrush.Dispose();
			} 
			else 
			{
				// Disabled text is drawn with ControlPaint's embossed style rather than with
				// ForeColor.
				ControlPaint.DrawStringDisabled( g, Text, Font, SystemColors.ControlLightLight, textRect, stringFormat );
			}
			stringFormat.Dispose();
		}
	
		private void DrawImage( Graphics g )
		{
            if (Image == null) { return; }
			float x;
			float y;
			// Positions use integer division before the cast. For example, with a Width of 75 and
			// a 16-wide image, centering gives 37 - 8 = 29. Text margins play no part in the image
			// position.
			switch ( ImageAlign )
			{
				case ContentAlignment.MiddleCenter:
					x = (float)(Width / 2 - Image.Width / 2);
					y = (float)(Height / 2 - Image.Height / 2);
					break;
				case ContentAlignment.MiddleLeft:
					x = 0;
					y = (float)(Height / 2 - Image.Height / 2);
					break;
				case ContentAlignment.TopCenter:
					x = (float)(Width / 2 - Image.Width / 2);
					y = 0;
					break;
				case ContentAlignment.TopRight:
					x = (float)(Width - Image.Width);
					y = 0;
					break;
				case ContentAlignment.BottomCenter:
					x = (float)(Width / 2 - Image.Width / 2);
					y = (float)(Height - Image.Height);
					break;
				case ContentAlignment.BottomLeft:
					x = (float)(0);
					y = (float)(Height - Image.Height);
					break;
				case ContentAlignment.BottomRight:
					x = (float)(Width - Image.Width);
					y = (float)(Height - Image.Height);
					break;
				case ContentAlignment.MiddleRight:
					x = (float)(Width - Image.Width);
					y = (float)(Height / 2 - Image.Height / 2);
					break;
				default: //TopLeft
					x = 0;
					y = 0;
					break;
			}
			// Margins shift the aligned position by Left - Right and Top - Bottom. A checked
			// button also moves the image down 1 pixel, so it looks pressed in.
			Point pos = (this.m_checked ? new Point( (int)x + ImageMargins.Left - ImageMargins.Right, (int)y + ImageMargins.Top - ImageMargins.Bottom +1) : new Point( (int)x + ImageMargins.Left - ImageMargins.Right, (int)y + ImageMargins.Top - ImageMargins.Bottom ) );
			if ( Enabled )
			{
 				g.DrawImage( Image, new Rectangle( pos.X, pos.Y, Image.Width, Image.Height) );
			} 
			else 
			{
				// Disabled images are drawn with ControlPaint's disabled rendering at the same
				// position.
				ControlPaint.DrawImageDisabled( g, Image, (int)pos.X, (int)pos.Y, Color.FromArgb( 50, SystemColors.ControlLightLight ) );
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}
		
		void ISupportInitialize.EndInit()
		{
			// After designer initialization, an Image set directly is adopted as the original of
			// the scaling set, but only if that set has no original yet.
			if ( Image != null && m_scaledImages != null && m_scaledImages.OriginalImage == null )
			{
				m_scaledImages.OriginalImage = Image;
			}
		}

		#region IEditableControl Members
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool PaintSelection
		{
			get
			{
				return m_paintSelection;
			}
			set
			{
				if (m_paintSelection != value)
				{
					m_paintSelection = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Keyboard counterpart of OnMouseDown. It returns true and shows the pressed look when a
		/// toggle is allowed. Otherwise it raises EndEditMode and returns false.
		/// </summary>
		public bool EnterEditModeOnKeyDown()
		{
			if (UncheckOnClick || !Checked) 
			{ 
				m_isMouseDown = true;
				Invalidate();
				return true;
			}
			OnEndEditMode();
			return false;
		}

        public event EventHandler EndEditMode;
		
		protected void OnEndEditMode()
		{
			if (EndEditMode != null)
			{
				EndEditMode( this, EventArgs.Empty );
			}
		}
		
		/// <summary>
		/// Keyboard counterpart of OnMouseUp. It only acts after an accepted key down, and then
		/// toggles Checked, commits, and raises EndEditMode. It always returns false.
		/// </summary>
		public bool EnterEditModeOnKeyUp()
		{
			if ( m_isMouseDown ) 
			{
				if (UncheckOnClick || !Checked) 
				{
					Checked = !Checked;
					OnCheckedChangeCommitted( EventArgs.Empty );
					OnEndEditMode();
				}
				Invalidate();
				m_isMouseDown = false;
			}
			return false;
		}
		
		public void SetEditionObserver(IEditionObserver editionObserver)
		{
			// Passing null turns off the edit-mode behavior, because IsNavigationEnabled becomes
			// false.
			m_editionObserver = editionObserver;
		}

		/// <summary>
		/// Has no effect: neither the pressed flag nor Checked is changed here.
		/// </summary>
		public void CancelEdition()
		{
		}
		#endregion
		
		#region ICheckableControl Members
		[DefaultValue( false )]
		public bool UncheckOnClick
		{
			get
			{
				return m_uncheckOnClick;
			}
			set
			{
				if ( m_uncheckOnClick != value )
				{
					m_uncheckOnClick = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Chooses which corners are rounded in the rounded and toolbar styles. All corners are
		/// rounded by default.
		/// </summary>
		public Corners RoundedCorners
		{
			get
			{
				return m_roundedCorners;
			}
			set
			{
				if ( m_roundedCorners != value )
				{
					m_roundedCorners = value;
					Invalidate();
				}
			}
		}
		#endregion
	}
}
