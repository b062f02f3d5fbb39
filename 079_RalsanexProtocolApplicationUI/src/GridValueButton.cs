using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A ValueButton to use in grid displays.
    /// </summary>
    public class GridValueButton : Button, IAvsButton, IAvsControl, IAvsControlRegistrationEntry, IAvsBlockingControl
    {
        /// <summary>
        /// Drawn centred at the top edge in TopTextFont. The designer default is "--", but the
        /// field starts null, so an unset TopText draws nothing.
        /// </summary>
        private string m_topText;
        private Font m_topTextFont;

        /// <summary>
        /// May stay null. OnClick and SetTextManagerText then skip the keypad entirely.
        /// </summary>
        private ITextInputManager m_textInputManager;

        // used to draw the button in the pushed down state
        private bool m_bPushedDown;

        /// <summary>
        /// The colour the painting code uses. The BackColor property is hidden with "new" and reads
        /// this field, not base.BackColor.
        /// </summary>
        private Color m_backColor;

        /// <summary>
        /// Its Release wakes an automation caller waiting in IAvsButton.Click. OnClick and
        /// Release() call it; Click resets it and then blocks on it.
        /// </summary>
        private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl ();
        private readonly RadioButtonKeypadManager m_buttonKeypadManager;

        private Margins m_ImageMargins = new Margins ( 0, 0, 0, 0);
        private Margins m_TextMargins = new Margins ( 0, 0, 0, 0);            
        private AvsControlID m_controlId;
        private bool m_isRegistered;
        private EventHandler m_explicitDisconnectedEventHandler;
        private string m_avsRegistrationName;
        private bool m_avsExcluded;
        private bool m_showTopText = true;
        private bool m_showBottomText = true;        

        /// <summary>
        /// Constructs a GridValueButton.
        /// </summary>
        public GridValueButton ()
            : base ()
        {
            // With UserPaint, OnPaint draws the whole button. Painting everything in WM_PAINT and
            // double-buffering avoids flicker from a separate background erase.
            this.SetStyle (ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle (ControlStyles.UserPaint, true);
            this.SetStyle (ControlStyles.DoubleBuffer, true);

            // Kept in the field, not base.BackColor, because DrawUpButton and DrawDownButton read
            // m_backColor directly.
            this.m_backColor = Color.FromArgb(248, 248, 255);
            ForeColor = RalsanexColors.NormalText;
            this.Font = new Font (RalsanexWindowsControlAttributes.ButtonDefaultFontName, RalsanexWindowsControlAttributes.ButtonDefaultFontSize, FontStyle.Regular);            
            // Created in the constructor, so NavigationStopCriteria always has a manager to
            // delegate to.
            this.m_buttonKeypadManager = new RadioButtonKeypadManager (this);
        }

        /// <summary>
        /// Gets or sets the ITextInputManager attached to this control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ITextInputManager TextInputManager
        {
            get
            {
                return m_textInputManager;
            }
            set
            {
                m_textInputManager = value;

                // Assigning a manager copies the current text into it at once, under the same
                // rules as a click.
                this.SetTextManagerText ( this.Text );
            }
        }

        /// <summary>
        /// Gets or sets the top text.
        /// </summary>
        [System.ComponentModel.DefaultValue ( "--" ) ]
        [System.ComponentModel.Description ( "Gets or sets the top text.")]
        [System.ComponentModel.Category ( "Appearance" ) ]
        public string TopText
        {
            get
            {
                return m_topText;
            }
            set
            {
                if ( m_topText != value )
                {
                    m_topText = value;
                    Invalidate ();
                }
            }
        }

        /// <summary>
        /// Gets or sets the font of the top text.
        /// </summary>
        [System.ComponentModel.Category ( "Appearance" ) ]
        [System.ComponentModel.Description ( "Gets or sets the font of the top text font." ) ] 
        public Font TopTextFont
        {
            get
            {
                if ( m_topTextFont == null )
                {
                    // Built lazily as a bold copy of the current Font and then cached. Changing
                    // Font later leaves this font unchanged unless TopTextFont is set again.
                    m_topTextFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                }              

                return m_topTextFont;
            }
            set
            {
                if ( m_topTextFont != value )
                {
                    m_topTextFont = value;
                    Invalidate ();
                }
            }
        }
       
        /// <summary>
        /// Gets or sets the value of the bottom text.
        /// </summary>
        [System.ComponentModel.Category ( "Appearance" ) ]
        [System.ComponentModel.Description ( "Gets or sets the value of the bottom text.")]
        [System.ComponentModel.DefaultValue ( "<-->" ) ]
        public string BottomText
        {
            get
            {
                // BottomText is the control's Text. Text and BottomText always hold the same
                // string.
                return base.Text;
            }
            set
            {
                // Repaints only on a real change, so setting the same value repeatedly costs
                // nothing.
                if ( base.Text != value )
                {
                    base.Text = value;
                    Invalidate ();
                }
            }
        }


        /// <summary>
        /// Gets or sets the font of the bottom text.
        /// </summary>
        [System.ComponentModel.Description ( "Gets or sets the font of the bottom text." ) ]
        [System.ComponentModel.Category ( "Appearance" ) ]
        public Font BottomTextFont
        {
            get
            {
                return this.Font;
            }
            set
            {
                if ( this.Font != value )
                {
                    this.Font = value;
                    Invalidate ();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the NavigationStopCriteria of this control.
        /// </summary>
        [System.ComponentModel.DefaultValue ( NavigationStopCriteria.Always ) ]
        public NavigationStopCriteria NavigationStopCriteria
        {
            get
            {
                return this.m_buttonKeypadManager.NavigationStopCriteria;
            }
            set
            {
                this.m_buttonKeypadManager.NavigationStopCriteria = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        [System.ComponentModel.Category ( "Appearance" ) ]
        [System.ComponentModel.Description ( "Gets or sets the background color for the control.")]
        public new Color BackColor
        {
            get { return m_backColor; }
            set
            {
                if ( m_backColor != value )
                {
                    m_backColor = value;
                    // base.BackColor is kept in step so base-class behaviour sees the same colour
                    // as the custom painting.
                    base.BackColor = value;                    
                }
            }
        }
        
        #region Margins

        /// <summary>
        /// Gets/Sets the margins to apply to the image on the button.
        /// </summary>
        [System.ComponentModel.DefaultValue( typeof ( Margins ), "0, 0, 0, 0") ]        
        [System.ComponentModel.Description ( "Gets/Sets the margins to apply to the image on the button." ) ]        
        [System.ComponentModel.Category ( "Appearance" ) ]        
        public Margins ImageMargins 
        {
            get { return m_ImageMargins; }
            set
            {
                m_ImageMargins  = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets/Sets the margins to apply to the text on the button.
        /// </summary>
        [System.ComponentModel.Description ( "Gets/Sets the margins to apply to the text on the button." ) ]        
        [System.ComponentModel.DefaultValue( typeof ( Margins ), "0, 0, 0, 0") ]        
        [System.ComponentModel.Category ( "Appearance" ) ]        
        public Margins TextMargins 
        {
            get { return m_TextMargins; }
            set
            {
                m_TextMargins = value;
                Invalidate();
            }
        }

        private void DrawText ( Graphics oGraphics )
        {
            oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            StringFormat oStringFormat = new StringFormat ();
            RectangleF textBounds;
            Brush oBrush;

            // make sure we create a properly sized bounds for the text, doing so will allow for DT_NOCLIP style
            // drawing.
            Rectangle rect = ClientRectangle;
            // Left and Top shift the origin, and all four margins shrink the size. For a
            // client width of 100 with Left 5 and Right 5, x is 5 and width is 90, so the area
            // reaches x = 95.
            textBounds = new RectangleF(
                rect.X + TextMargins.Left,
                ClientRectangle.Y + TextMargins.Top, 
                ClientRectangle.Width - TextMargins.Left - TextMargins.Right, 
                ClientRectangle.Height - TextMargins.Top - TextMargins.Bottom);
            
            if (this.Enabled)
            {                
                oBrush = new SolidBrush(this.ForeColor);

                // Both strings share one rectangle. The top text sits at its near edge and the
                // bottom text at its far edge, both centred horizontally, so on a short button
                // they can overlap.
                if ( ShowTopText )
                {
                    oStringFormat.Alignment = StringAlignment.Center;
                    oStringFormat.LineAlignment = StringAlignment.Near;    
                    oGraphics.DrawString ( this.TopText, this.TopTextFont, oBrush, textBounds, oStringFormat );
                }

                if ( ShowBottomText )
                {
                    oStringFormat.Alignment = StringAlignment.Center;
                    oStringFormat.LineAlignment = StringAlignment.Far;
                    oGraphics.DrawString(this.BottomText, this.Font, oBrush, textBounds, oStringFormat);
                }

                oBrush.Dispose();
            }
            else
            {
                // The disabled path draws through ControlPaint's disabled style, which takes a
                // colour rather than a brush, so no brush is created here.
                if ( ShowTopText )
                {
                    oStringFormat.Alignment = StringAlignment.Center;
                    oStringFormat.LineAlignment = StringAlignment.Near;    
                    ControlPaint.DrawStringDisabled ( oGraphics, this.TopText, TopTextFont, SystemColors.ControlLightLight, textBounds, oStringFormat );
                }

                if ( ShowBottomText )
                {
                    oStringFormat.Alignment = StringAlignment.Center;
                    oStringFormat.LineAlignment = StringAlignment.Far;
                    ControlPaint.DrawStringDisabled(oGraphics, this.BottomText, this.Font, SystemColors.ControlLightLight, textBounds, oStringFormat);            
                }
            }
            oStringFormat.Dispose();
        }

        /// <summary>
        /// Draws the button in the up state; derived classes can override it to provide custom drawing routines.
        /// </summary>
        /// <param name="g">The Graphics context to draw on.</param>
        protected virtual void DrawUpButton(Graphics g)
        {
            // A disabled button gets a fixed light-grey base fill instead of the configured
            // colour.
            Color c = Enabled ? m_backColor : Color.FromArgb(234, 234, 234);

            Brush b = new SolidBrush(c);
            Rectangle r = ClientRectangle;
            g.FillRectangle ( b, r );

            Color gradientStart = Color.FromArgb ( 127, Color.White );
            Color gradientEnd = Color.FromArgb ( 63, Color.Black );

            // we will fake a gradient using one linear gradient and using the interpolation color blend
            ColorBlend colorBlend = new ColorBlend ( 3 );
            colorBlend.Colors [ 0 ] = gradientStart;
            colorBlend.Colors [ 1 ] = Color.FromArgb ( 0, c );
            colorBlend.Colors [ 2 ] = gradientEnd;
            colorBlend.Positions [ 0 ] = 0.0f;
            colorBlend.Positions [ 1 ] = 0.5f;
            colorBlend.Positions [ 2 ] = 1;

            Pen p;

            if (Enabled)
            {
                // this gradient paints the white shine at the top and at the left sides, 
                // our blend overrides the color that is defined here later
                LinearGradientBrush lgb = new LinearGradientBrush ( r, gradientStart, gradientEnd, LinearGradientMode.Vertical );

                // apply custom defined color blend to paint the badge like effect
                lgb.InterpolationColors = colorBlend;

                // using the custom gradient creates the low relief effect
                g.FillRectangle ( lgb, r );

                // draw a 3D rect around the window
                p = new Pen(Color.FromArgb(127, Color.White), 1);
                // Inner highlight, inset one pixel from the top-left. Its width is 3 less than the
                // client width so it stays inside the outer border.
                Rectangle modiRect = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);
                g.DrawRectangle(p, modiRect);

                // this outlines the widget and gives the custom high emboss impression
                p.Dispose ();
                p = new Pen(SystemColors.ControlDarkDark, 1);

                lgb.Dispose ();
            }
            else
            {
                // In the disabled state this refills with the grey base colour chosen above.
                b.Dispose ();
                b = new SolidBrush(c);

                g.FillRectangle(b, r);

                p = new Pen(SystemColors.ControlDark, 1);
            }

            // DrawRectangle covers X..X+Width inclusive, so shrinking by one keeps the right and
            // bottom border lines inside the client area. For a 100x40 button the last lines land
            // at x = 99 and y = 39.
            r.Height -= 1;
            r.Width -= 1;

            g.DrawRectangle ( p, r );

            // draws the focus rectangle around the widget            
            if ( Focused && ShowFocusCues )
            {
                // The focus cue sits 3 pixels inside the border. r has already been shrunk by one
                // at this point.
                r.Inflate ( -3, -3 );
                ControlPaint.DrawFocusRectangle ( g, r );
            }

            p.Dispose ();
            b.Dispose ();
        }

        /// <summary>
        /// Draws the button in the down state; derived classes can override it to provide custom drawing routines.
        /// </summary>
        /// <param name="g">The Graphics context to draw on.</param>
        protected virtual void DrawDownButton(Graphics g )
        {            
            // Uses m_backColor even when disabled. The pressed look ignores the grey disabled
            // colour.
            Color c = m_backColor;

            Brush b = new SolidBrush(c);
            Rectangle r = ClientRectangle;
            g.FillRectangle(b, r);

            Color gradientEnd = Color.FromArgb ( 63, Color.Black );
            Color gradientStart = Color.FromArgb ( 127, Color.White );

            // we will fake a gradient using one linear gradient and using the interpolation color blend
            ColorBlend colorBlend = new ColorBlend ( 4 );
            colorBlend.Colors [ 0 ] = gradientEnd;
            colorBlend.Colors [ 1 ] = Color.FromArgb ( 0, c );
            colorBlend.Colors [ 2 ] = Color.FromArgb ( 0, c );
            colorBlend.Colors [ 3 ] = gradientStart;
            colorBlend.Positions [ 0 ] = 0.0f;
            colorBlend.Positions [ 1 ] = 0.2f;
            colorBlend.Positions [ 2 ] = 0.8f;
            colorBlend.Positions [ 3 ] = 1f;

            // this gradient paints the white shine at the top and at the left sides, 
            // our blend overrides the color that is defined here later
            LinearGradientBrush lgb = new LinearGradientBrush ( r, gradientEnd, gradientStart, LinearGradientMode.Vertical );

            // apply custom defined color blend to paint the badge like effect
            lgb.InterpolationColors = colorBlend;

            // using the custom gradient creates the low relief effect
            g.FillRectangle ( lgb, r );

            // draw a 3D rect around the window
            Pen p = new Pen(SystemColors.ControlDark, 1);
            // Same inset as the up state, but drawn in a darker pen, with no white highlight.
            Rectangle modiRect = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);

            g.DrawRectangle(p, modiRect);

            // this outlines the widget and gives the custom high emboss impression
            p.Dispose ();
            p = new Pen(SystemColors.ControlDarkDark, 1);
            r.Height -= 1;
            r.Width -= 1;
            g.DrawRectangle(p, r);

            // draws the focus rectangle around the widget
            if ( Focused && ShowFocusCues )
            {
                r.Inflate ( -3, -3 );
			    ControlPaint.DrawFocusRectangle ( g, r );
            }

            lgb.Dispose();
            p.Dispose ();
            b.Dispose ();
        }

        #endregion

        /// <summary>
        /// Positions Image by ImageAlign. Image must not be null. Int division rounds down: a width
        /// of 75 and an image width of 20 give x = 37 - 10 = 27.
        /// </summary>
        private void DrawImage ( Graphics oGraphics )
        {
            float x, y;
            switch ( ImageAlign )
            {
                case ContentAlignment.TopCenter:
                {
                    x = ( Width / 2 ) - (Image.Width / 2);
                    y = 0;
                    break;
                }
                case ContentAlignment.TopRight:
                {    
                    x = ( Width - ( Image.Width ) );
                    y = 0;
                    break;
                }
                case ContentAlignment.MiddleLeft:
                {
                    x = 0;
                    y = ( Height / 2 ) - ( Image.Height / 2 );
                    break;
                }
                case ContentAlignment.MiddleCenter:
                {
                    x = ( Width / 2 ) - ( Image.Width / 2 );
                    y = ( Height / 2 ) - ( Image.Height / 2 );
                    break;
                }
                case ContentAlignment.BottomCenter:
                {
                    x = ( Width / 2 ) - ( Image.Width / 2);
                    y = (Height - Image.Height );
                    break;
                }
                case ContentAlignment.BottomLeft:
                {
                    x = 0;
                    y = ( Height - Image.Height );
                    break;
                }
                case ContentAlignment.BottomRight:
                {
                    x = ( Width - Image.Width );
                    y = ( Height - Image.Height );
                    break;
                }
                case ContentAlignment.MiddleRight:
                {
                    x = ( Width - Image.Width );
                    y = ( Height / 2 ) - ( Image.Height / 2 );
                    break;
                }
                // TopLeft and any alignment not listed above all fall to the top-left corner.
                default:
                {
                    // defaults to top left
                    x = 0;
                    y = 0;
                    break;
                }
            }

            // Margins shift the image by Left minus Right and Top minus Bottom. When pushed down,
            // the image moves one pixel lower, which reads as a press.
            Point drawingPoint = m_bPushedDown ? 
                    new Point ( (int)x + m_ImageMargins.Left - m_ImageMargins.Right, (int)y + m_ImageMargins.Top - m_ImageMargins.Bottom + 1 ) :
                    new Point ( (int)x + m_ImageMargins.Left - m_ImageMargins.Right, (int)y + m_ImageMargins.Top - m_ImageMargins.Bottom );

            if (Enabled)
            {
                oGraphics.DrawImage(
                    Image,
                    new Rectangle(
                        drawingPoint.X,
                        drawingPoint.Y,
                        Image.Width, 
                        Image.Height));
            }
            else
            {
                ControlPaint.DrawImageDisabled (
                    oGraphics,
                    Image, 
                    drawingPoint.X, 
                    drawingPoint.Y, 
                    Color.FromArgb(50, SystemColors.ControlLightLight ) );
            }
        }

        #region IAvsButton Members

        /// <summary>
        /// Shares its backing delegate with the explicit Disconnected event, so handlers added
        /// through either route land in the same list.
        /// </summary>
        private event EventHandler m_disconnectedEvent
        {
            add
            {
                m_explicitDisconnectedEventHandler += value;
            }
            remove
            {
                m_explicitDisconnectedEventHandler -= value;
            }
        }

        /// <summary>
        /// Gets/sets the control ID.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]        
        [System.ComponentModel.Browsable ( false ) ]        
        public IAvsControlID ControlID
        {
            get
            {
                return this.m_controlId;
            }
            set
            {
                // Any IAvsControlID that is not an AvsControlID is stored as null.
                this.m_controlId = value as AvsControlID;
            }
        }

        /// <summary>
        /// Flashes ( not supported by ralsanex controls ).
        /// </summary>
        public void Flash()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs the click on the UI thread and returns only after the button's blocking control is
        /// released again.
        /// </summary>
        void IAvsButton.Click()
        {
            AvsNoParameterDelegate clickDelegate = delegate ()
            {
                // PerformClick runs OnClick, which calls Release. The Reset right after it undoes
                // that release, so Block below waits for a later Release, not this one.
                this.PerformClick();

                // reset the manual reset event only after the method has been invoked on the UI thread and before
                // user input to the button can be processed.
                m_avsBlockingControl.Reset();
            };

            // Invoke is synchronous: the delegate, including the Reset, has finished before Block
            // is reached.
            Invoke ( clickDelegate );

            // wait for an indication that the button was clicked (via user input
            // or postMessage message ) and processed before returning control to the caller.
            this.m_avsBlockingControl.Block();
        }

        /// <summary>
        /// Registers this control with the AutomationManager.
        /// </summary>
        /// <param name="registration">The IAvsRegistration to attach control to.</param>
        public void Register (IAvsControlRegistration registration )
        {
            if ( registration == null )
            {
                throw new ArgumentNullException ( "registration", "Instance of IAvsControlRegistration cnannot be null.");
            }

            // Registering twice is a no-op. The id passed may be null if ControlID was never set
            // or was not an AvsControlID.
            if ( ! this.m_isRegistered )
            {            
                registration.RegisterControl ( this.m_controlId, this );
                this.m_isRegistered = true;
            }            
        }

        /// <summary>
        /// Unregisters this control from the AutomationManager.
        /// </summary>
        /// <param name="registration">The IAvsRegistration to remove control from.</param>
        public void Unregister(IAvsControlRegistration registration)
        {
            if ( registration == null )
            {
                throw new ArgumentNullException ( "registration", "Instance of IAvsControlRegistration cnannot be null." );
            }

            // Unregistering when not registered is a no-op, so calls need not be paired.
            if ( this.m_isRegistered )
            {            
                registration.UnregisterControl ( this.m_controlId );
                this.m_isRegistered = false;
            }            
        }

        /// <summary>
        /// Gets/Sets the automation registration name.
        /// </summary>
        public string AvsRegistrationName
        {
            get
            {
                return this.m_avsRegistrationName;
            }
            set
            {
                this.m_avsRegistrationName = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is excluded from automation.
        /// </summary>        
        [System.ComponentModel.DefaultValue(false) ]        
        public bool AvsExcluded
        {
            get
            {
                return this.m_avsExcluded;
            }
            set
            {
                this.m_avsExcluded = value;
            }
        }
        #endregion

        #region IAvsControlRegistrationEntry Members

        /// <summary>
        /// Indicates whether the control is connected (or "attached") to any avsRegistration.
        /// </summary>
        public bool Connected
        {
            get
            {
                // Reflects only this control's own Register and Unregister calls.
                return m_isRegistered;
            }
        }

        event EventHandler IAvsControlRegistrationEntry.Disconnected
        {
            add
            {
                m_explicitDisconnectedEventHandler += value;
            }
            remove
            {
                m_explicitDisconnectedEventHandler -= value;
            }
        }

        #endregion

        #region IAvsBlockingControl Members

        /// <summary>
        /// Allows you to specify whether the control should wait for a user to change it.
        /// </summary>
        [System.ComponentModel.DefaultValue(false) ]        
        public bool WaitForUpdate
        {
            get
            {
                return this.m_avsBlockingControl.WaitForUpdate;
            }
            set
            {
                this.m_avsBlockingControl.WaitForUpdate = value;
            }
        }

        /// <summary>
        /// Indicates the number of milliseconds to wait for a user update.
        /// </summary>
        [System.ComponentModel.DefaultValue(1000) ]        
        public int WaitForUpdateTimeout
        {
            get
            {
                return this.m_avsBlockingControl.WaitForUpdateTimeout;
            }
            set
            {
                this.m_avsBlockingControl.WaitForUpdateTimeout = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets the ButtonKeypadManager attached to this button.
        /// </summary>
        protected RadioButtonKeypadManager ButtonKeypadManager
        {
            get
            {
                return m_buttonKeypadManager;
            }
        }

        /// <summary>
        /// Indicates whether to Show the top text.
        /// </summary>
        [System.ComponentModel.DefaultValue ( true ) ]
        public bool ShowTopText
        {
            get
            {
                return m_showTopText;
            }
            set
            {
                if ( m_showTopText != value )
                {
                    this.m_showTopText = value;
                    this.Invalidate ();
                }
            }
        }


        /// <summary>
        /// Indicates whether to Show the bottom text.
        /// </summary>
        [System.ComponentModel.DefaultValue(true) ]
        public bool ShowBottomText
        {
            get
            {
                return m_showBottomText;
            }
            set
            {
                if ( m_showBottomText != value )
                {
                    this.m_showBottomText = value;
                    this.Invalidate ();
                }
            }
        }      

        /// <summary>
        /// Releases any blocking operations on the control.
        /// </summary>
        public void Release ()
        {
            this.m_avsBlockingControl.Release ();
        }

        #region IAvsControl Members

        /// <summary>
        /// Explicit so the interface exposes read-only Enabled and Visible without touching the
        /// Control properties.
        /// </summary>
        bool IAvsControl.Enabled
        {
            get
            {
                return Enabled;
            }
        }

        bool IAvsControl.Visible
        {
            get
            {
                return Visible;
            }
        }
        #endregion

        #region XControl Members

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed look. The state is set before base runs, so
            // handlers raised by base already see it.
            if (e.Button == MouseButtons.Left)
            {
                m_bPushedDown = true;
                this.Invalidate();
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bPushedDown = false;
                this.Invalidate();
            }

            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Space is the key that presses a button, so it gets the same pushed look as a left mouse
        /// press.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ( e.KeyCode == Keys.Space )
            {
                m_bPushedDown = true;
                this.Invalidate();
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if ( e.KeyCode == Keys.Space )
            {
                m_bPushedDown = false;
                this.Invalidate();
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Leaving repaints but does not clear m_bPushedDown. The pressed look remains until the
        /// mouse or key is released.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if ( this.Enabled )
            {
                this.Invalidate ();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background must be drawn before the text, because both background methods fill
            // the whole client area.
            if ( m_bPushedDown )
            {
                this.DrawDownButton ( e.Graphics );
            }
            else
            {
                this.DrawUpButton ( e.Graphics );
            }
            
            if ( this.Image != null )
            {
                this.DrawImage ( e.Graphics );
            }

            this.DrawText ( e.Graphics );
        }

        protected override void OnClick(EventArgs e)
        {
            // Click handlers run first. Then the keypad is seeded with the text and shown, and the
            // blocked automation caller is released only after that call returns.
            base.OnClick(e);

            this.SetTextManagerText ( this.Text );            
            if ( this.TextInputManager != null )
            {
                this.TextInputManager.ShowDialog ( Parent );
            }

            this.m_avsBlockingControl.Release ();
        }

        /// <summary>
        /// The text argument is checked only against "--". The value written comes from Text and
        /// BottomText, which are the same string.
        /// </summary>
        private void SetTextManagerText ( string text )
        {
            // Skipped with no manager, when disabled, or when the text is the "--" placeholder. An
            // empty value seeds the keypad with "00".
            if ( this.TextInputManager != null && this.Enabled && text != "--" )
            {
                if ( this.Text == "" )
                {
                    this.TextInputManager.Text = "00";
                }
                else
                {
                    this.TextInputManager.Text = BottomText;
                }
            }
        }
        #endregion
    }
}
