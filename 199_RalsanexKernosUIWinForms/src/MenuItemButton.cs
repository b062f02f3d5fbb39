/*
 * Draws one menu item as a transparent, owner-drawn button inside a MenuBar parent, and turns
 * mouse and key input into Click events. Assigning MenuItem copies the item's enabled state, text,
 * tag and colors onto the control and clears any pressed state. OnPaint chooses a background brush
 * from the pressed and selection flags and hands it to DrawMenuItem. DrawMenuItem paints the
 * border, check mark, focus rectangle, submenu or back arrow, image and text. ScaleFactor is
 * shared by every drawing step to size glyphs, margins, fonts and to pick the right check image
 * set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Ralsanex.Kernos.UI.WinForms.Properties;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// This class is a button that represents a menu item
    /// in a freestanding window menubar. 
    /// </summary>
    internal sealed class MenuItemButton : Control
    {
        // Section : Constants
        #region Constants

        private const int WS_EX_TRANSPARENT = 0x20;

        #endregion Constants

        // Section : Instance variables
        #region Instance variables

        /// <summary>
        /// Settings for the toggle buttons
        /// </summary>
        static Color ToggleSelectedForeColor = RalsanexColors.NormalText;
        /// <summary>
        /// Colors for the check style where a checked item gets a gradient background instead of a
        /// check image; DrawToggledButtonBackground reads the selected pair and DrawMenuItem reads
        /// ToggleSelectedForeColor for the text.
        /// </summary>
        static Color ToggleSelectedBackColor = RalsanexColors.DarkSelectedBack;
        static Color ToggleSelectedBackColor2 = RalsanexColors.LightSelectedBack;
        static Color ToggleHoverBackColor1 = RalsanexColors.DarkHoverBack;
        static Color ToggleHoverBackColor2 = RalsanexColors.LightHoverBack;

        /// <summary>
        /// The item being drawn; most members dereference it, so it must be assigned before the
        /// control paints or any key is processed.
        /// </summary>
        MenuItem m_menuItem;        
        /// <summary>
        /// True between OnMouseDown and OnMouseUp; OnPaint then fills with the menu's border color,
        /// and the toggle gradient is lightened.
        /// </summary>
        private bool _isMouseDown;
        private Color _buttonBackColor;
        /// <summary>
        /// When set and the button is not pressed, OnPaint fills with RalsanexColors.FocusBack.
        /// </summary>
        private bool _paintSelection;
        private bool _keyIsPressed;
        /// <summary>
        /// Starts at 1:1 so drawing works unscaled until the owner assigns a real factor.
        /// </summary>
        private ScaleFactor _scaleFactor = new ScaleFactor(new SizeF(1f, 1f));

        /// <summary>
        /// Each holds a normal and a 125 resource variant of a check image; GetScaledImage picks
        /// one for the current ScaleFactor.
        /// </summary>
        private readonly ScaledImages _checkImages;
        private readonly ScaledImages _checkDisabledImages;

        #endregion

        // Section : Constructors
        #region Constructors

        public MenuItemButton()
        {
            DoubleBuffered = true;

            // SupportsTransparentBackColor must be on before BackColor is set to
            // Color.Transparent, because WinForms throws an ArgumentException for a transparent
            // back color otherwise.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;

            _checkImages = new ScaledImages(PDResources.ItemCheck, PDResources125.ItemCheck);
            _checkDisabledImages = new ScaledImages(PDResources.ItemCheckDisabled, PDResources125.ItemCheckDisabled);
        }

        #endregion Constructors

        // Section : Properties
        #region Properties

        /// <summary>
        /// Overridden to support transparent background
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // OR-ing in WS_EX_TRANSPARENT (0x20) keeps the other extended styles from the base
                // class and makes the window let what lies under it show through, which goes with
                // the transparent back color set in the constructor.
                cp.ExStyle |= WS_EX_TRANSPARENT;

                return cp;
            }
        }

        /// <summary>
        /// Current scale factor
        /// </summary>
        internal ScaleFactor ScaleFactor
        {
            get { return _scaleFactor; }
            set { _scaleFactor = value; }
        }

        /// <summary>
        /// The MenuItem associated with the button
        /// </summary>
        internal MenuItem MenuItem
        {
            get { return m_menuItem; }
            set
            {
                // Clearing the press flags stops a button that is handed a new item from keeping
                // the pressed look of the old one.
                _isMouseDown = false;
                _keyIsPressed = false;
                m_menuItem = value;
                // A null value throws here, since the item is dereferenced at once.
                this.Enabled = m_menuItem.Enabled;
                this.Text = m_menuItem.Text;                
                this.Tag = m_menuItem.Tag;
                // Kept in a field rather than copied to BackColor, which stays transparent;
                // OnPaint uses this value as the default fill.
                _buttonBackColor = m_menuItem.BackColor;                
                this.ForeColor = m_menuItem.ForeColor;
            }
        }

        /// <summary>
        /// Gets or sets the margins used to space out the text that appears
        /// within the item.
        /// </summary>
        public System.Drawing.Printing.Margins TextMargins
        {
            // Both accessors go straight to the item, so they fail when no MenuItem has been
            // assigned.
            get { return( m_menuItem.TextMargins ); }
            set { m_menuItem.TextMargins = value; }
        }

        /// <summary>
        /// Returns or sets whether or not the control will paint a selected background.
        /// </summary>
        public bool PaintSelection
        {
            get { return( _paintSelection ); }
            set
            {
                // Invalidate only on an actual change, so setting the same value again does not
                // cause a repaint.
                if(_paintSelection != value)
                {
                    _paintSelection = value;
                    this.Invalidate();
                }
            }
        }

        #endregion Properties

        // Section : Protected methods
        #region Protected methods

        /// <summary>
        /// Setup keys that are not normally input keys
        /// to be handled by the button
        /// </summary>
        /// <param name="keyData">The key that is to be processed</param>
        /// <returns></returns>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            // Do not process alt key
            if((keyData&Keys.Alt) != Keys.Alt)
            {
                // Only the key code is compared, so Shift+Down still counts as an input key; any
                // key with Alt falls through to the base class. Example: Down returns true,
                // Alt+Down goes to base.IsInputKey.
                Keys key = keyData & Keys.KeyCode;
                if(key == Keys.LButton
                    || key == Keys.RButton
                    || key == Keys.Up
                    || key == Keys.Down)
                {
                    // Claiming Up and Down as input keys sends them to OnKeyDown instead of
                    // letting the form use them to move focus.
                    return( true );
                }
            }
            return( base.IsInputKey( keyData ) );
        }

        /// <summary>
        /// Handle paint event for the button to render the border and menu item focus
        /// </summary>
        /// <param name="e">The paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint the button only if it is visible
            if(Visible)
            {
                // Get the menu bar that holds the button
                MenuBar menu = (MenuBar)Parent;
                // The cast of Parent to MenuBar throws if the button sits in any other container.
                bool isFocused = this.Focused;

                Brush brush = null;
                // Set the appropriate foreground and background
                Color BackColor = _buttonBackColor;
                if(this.Enabled)
                {
                    // Pressed wins over selection: with both set, the menu's border color is used
                    // and FocusBack is ignored.
                    if(_isMouseDown || _keyIsPressed)
                    {
                        // Use border color when mouse is down
                        BackColor = menu.BorderColor;
                        brush = new SolidBrush( BackColor );
                    }
                    else if(_paintSelection)
                    {
                        BackColor = RalsanexColors.FocusBack;
                        brush = new SolidBrush( BackColor );
                    }
                }

                bool isBottomMenuItem = false;
                // Marks the last child of a parent item, which DrawMenuItem paints with rounded
                // bottom corners. Example: with four siblings, the item at index 3 equals Count-1
                // and is the bottom item. In toggle check style no item is treated as the bottom
                // item.
                if(!menu.ToggleCheckStyle && m_menuItem.ParentItem != null && m_menuItem.ParentItem.Items.IndexOf(m_menuItem) == m_menuItem.ParentItem.Items.Count-1)
                    isBottomMenuItem = true;

                if(brush == null)
                {
                    // When disabled, or enabled but neither pressed nor selected, the fill is the
                    // item's own back color.
                    brush = new SolidBrush( BackColor );
                }
                // Draw the button
                DrawMenuItem( e.Graphics, 
                    menu, 
                    new System.Drawing.Rectangle( this.ClientRectangle.X, 
                    this.ClientRectangle.Y, 
                    this.ClientRectangle.Width - 1, 
                    this.ClientRectangle.Height - 1 ),
                    menu.BorderColor,
                    brush,
                    isBottomMenuItem,
                    isFocused,
                    _paintSelection,
                    false ); 
                
                // Dispose of our brush
                if(brush != null)
                    brush.Dispose();
            }
        }

        /// <summary>
        /// Taking focus here makes the dotted focus rectangle appear, and the repaint shows the
        /// pressed color.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs mevent )
        {
            _isMouseDown = true;
            this.Focus();
            this.Invalidate();

            base.OnMouseDown( mevent );
        }

        /// <summary>
        /// Clears the pressed look; the click itself comes from the base Control handling.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            _isMouseDown = false;
            this.Invalidate();

            base.OnMouseUp( mevent );
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Space and Return both raise Click through PerformClick, after the base handler has
            // run so subscribers to KeyDown see the key first.
            if(e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) 
                PerformClick();
        }

        /// <summary>
        /// Repaint so the dotted focus rectangle drawn by DrawMenuItem appears.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Repaint so the focus rectangle is removed.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Leaving this empty stops WinForms auto-scaling from resizing or moving the button; sizes
        /// come only from the ScaleFactor property.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Do Nothing
        }

        #endregion Protected methods


        // Section : Public methods
        #region Public methods

        public void PerformClick()
        {
            // Raises Click directly, without any mouse or key state check; OnKeyDown and
            // ProcessKey go through here.
            this.OnClick( EventArgs.Empty );
        }

        /// <summary>
        /// Called to draw the menu item
        /// </summary>
        /// <param name="g">The Graphics instance.</param>
        /// <param name="menu">The menu bar holding the item.</param>
        /// <param name="itemBounds">The bounds of the item.</param>
        public void DrawMenuItem(       Graphics g, 
                                        MenuBar menu,
                                        System.Drawing.Rectangle itemBounds,
                                        Color borderColor,
                                        Brush brush,
                                        bool isBottomItem,
                                        bool focus,
                                        bool highlight,
                                        bool hover)
        {
            // OnPaint passes bounds one pixel narrower and shorter than the client area so a
            // rectangle drawn on them stays inside it. Example: a 100x24 client gives 99x23
            // bounds, and the outline covers pixels 0..99 by 0..23.
            using( Pen borderPen = new Pen( borderColor ) )
            {
                if(!isBottomItem)
                {
                    // Paint the background and border
                    g.SmoothingMode = SmoothingMode.Default;
                    // The border is drawn first and the fill goes one pixel in on each side, so
                    // the border stays visible. With 99x23 bounds the fill starts at (1,1) and is
                    // 98x22.
                    g.DrawRectangle(borderPen, itemBounds );
                    g.FillRectangle(brush, new System.Drawing.Rectangle(itemBounds.X+1, 
                        itemBounds.Y+1,
                        itemBounds.Width-1, 
                        itemBounds.Height-1));
                
                    if(m_menuItem.Checked)
                    {
                        // Paint the checked rectangle
                        if(menu.ToggleCheckStyle)
                        {
                            // In toggle check style a checked item gets a gradient over its whole
                            // client area instead of a check image, and this gradient covers the
                            // fill just drawn.
                            DrawToggledButtonBackground(g, menu, true);
                        }
                        else if(m_menuItem.Enabled)
                        {
                            Image checkImage = _checkImages.GetScaledImage(this.ScaleFactor);
                            using( Brush whiteBrush = new SolidBrush( borderColor ) )
                            {
                                // The check box starts 2 pixels in, is as wide as the check image
                                // and is 4 pixels shorter than the bounds. Example: 23-high bounds
                                // give a box 19 high.
                                Rectangle checkRect = new Rectangle(itemBounds.X+2,
                                    itemBounds.Y+2,
                                    checkImage.Width,
                                    itemBounds.Height - 4);
                                g.DrawRectangle( borderPen, checkRect);
                                g.FillRectangle( whiteBrush, checkRect);
                            }

                            // Centers the image vertically. Example: bounds Y 0 and height 23 with
                            // a 16-pixel image give 0 + (11 - 8) = 3.
                            int top = itemBounds.Y + ((itemBounds.Height/2) - (checkImage.Height/2));
                            g.DrawImage( checkImage, 2, top, checkImage.Width, checkImage.Height );
                        }
                        else
                        {
                            // A disabled checked item only gets the disabled check image, with no
                            // box behind it.
                            Image checkImage = _checkDisabledImages.GetScaledImage(this.ScaleFactor);
                            int top = itemBounds.Y + ((itemBounds.Height/2) - (checkImage.Height/2));
                            g.DrawImage( checkImage, 2, top, checkImage.Width, checkImage.Height );
                        }
                    }

                    if(focus)
                    {                       
                        using( Pen focusPen = new Pen( this.ForeColor ) )
                        {
                            focusPen.DashStyle = DashStyle.Dot;
                            // The dotted rectangle sits 3 pixels in, and one more pixel is taken
                            // off for DrawRectangle's outline. Example: 99x23 bounds give a 94x18
                            // rectangle, drawn as 93x17 starting at (3,3).
                            Rectangle focusRect =  new Rectangle(itemBounds.X+3, 
                                itemBounds.Y+3,
                                itemBounds.Width-5, 
                                itemBounds.Height-5);
                            g.DrawRectangle( focusPen,
                                focusRect.X,
                                focusRect.Y,
                                focusRect.Width - 1,
                                focusRect.Height - 1);
                        }
                    }
                }
                else
                {
                    // This is the last item. Its background must fill in the rounded corners
                    using(Brush b = new SolidBrush(this.BackColor))
                    {
                        // The control's back color is painted one pixel past the bounds first so
                        // the area outside the rounded corners is covered before the rounded shape
                        // is drawn over it.
                        g.SmoothingMode = SmoothingMode.Default;
                        g.FillRectangle(b,
                            itemBounds.X,
                            itemBounds.Y,
                            itemBounds.Width+1,
                            itemBounds.Height+1);
                    }

                    // And its bottom corners may be rounded
                    ExtendedGraphics g2D = new ExtendedGraphics(g);
                    // Fills and outlines the item with a 7-pixel radius, rounding only the corners
                    // on the bottom edge.
                    g2D.DrawFillHalfRoundedRect(brush,
                        borderPen,
                        itemBounds.X,
                        itemBounds.Y,
                        itemBounds.Width + 1,
                        itemBounds.Height,
                        7,
                        AnchorStyles.Bottom);

                    if (m_menuItem.Checked && m_menuItem.Enabled)
                    {
                        // Paint the checked rectangle
                        Image checkImage = _checkImages.GetScaledImage(this.ScaleFactor);
                        using( Brush whiteBrush = new SolidBrush( borderColor)) 
                        {
                            // Antialiasing is switched on only for the rounded check area and set
                            // back to Default afterwards, so the straight border lines drawn later
                            // stay crisp.
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g2D.FillHalfRoundRectangle(whiteBrush,
                                itemBounds.X + 2,
                                itemBounds.Y + 2,
                                checkImage.Width,
                                itemBounds.Height - 5,
                                7,
                                AnchorStyles.Bottom);

                            g2D.DrawHalfRoundedRectangle(borderPen,
                                itemBounds.X + 2,
                                itemBounds.Y + 2,
                                checkImage.Width,
                                itemBounds.Height - 5,
                                7,
                                AnchorStyles.Bottom);

                            // A plain rectangle is laid over the half-rounded shape from 10 pixels
                            // in, using the same top and height. Example: a 16-pixel image gives a
                            // rectangle 8 wide from X+10.
                            Rectangle checkRect = new Rectangle(itemBounds.X+10,
                                itemBounds.Y+2,
                                checkImage.Width - 8,
                                itemBounds.Height - 5);
                            g.DrawRectangle( borderPen, checkRect);
                            g.FillRectangle( whiteBrush, checkRect);
                            g.SmoothingMode = SmoothingMode.Default;
                        }

                        // Same vertical centering as for the other items.
                        int top = itemBounds.Y + ((itemBounds.Height/2) - (checkImage.Height/2));
                        g.DrawImage( checkImage, 2, top, checkImage.Width, checkImage.Height );
                    }
                    else if(m_menuItem.Checked)
                    {
                        Image disabledCheckImage = _checkDisabledImages.GetScaledImage(this.ScaleFactor);
                        int top = itemBounds.Y + ((itemBounds.Height/2) - (disabledCheckImage.Height/2));
                        g.DrawImage( disabledCheckImage, 2, top, disabledCheckImage.Width, disabledCheckImage.Height );
                    }

                    if(focus)
                    {
                        using( Pen focusPen = new Pen( this.ForeColor ) )
                        {
                            focusPen.DashStyle = DashStyle.Dot;
                            // The bottom item's focus outline follows the rounded corners, with
                            // the same 3-pixel inset and 7-pixel radius.
                            g2D.DrawHalfRoundedRectangle(focusPen,
                                itemBounds.X + 3,
                                itemBounds.Y + 3,
                                itemBounds.Width - 5,
                                itemBounds.Height - 7,
                                7,
                                AnchorStyles.Bottom);
                        }
                    }
                }

                // Items with children get a right-pointing arrow. Back items get a left-pointing
                // one, and an item with children takes the first branch even if it is also a back
                // item.
                if(m_menuItem.Items.Count > 0)
                {
                    // Draw the arrow for a menu item
                    DrawMenuItemGlyph(g, itemBounds);
                    // Takes a fixed 18 pixels off the width so centered or right-aligned text does
                    // not run under the arrow; the back arrow leaves the width unchanged.
                    itemBounds.Width -= 18;
                }
                else if(m_menuItem.IsBackItem)
                {
                    // Draw the arrow for back items
                    DrawBackGlyph(g, itemBounds);
                }

                // Text color order: hover without highlight gives normal text. Otherwise, when
                // both this button and the menu are enabled, a checked toggle item uses the toggle
                // fore color and any other item uses ForeColor. In every other case the text is
                // DisabledText. OnPaint always passes hover as false.
                Color textColor = RalsanexColors.DisabledText;
                if(hover && !highlight ) 
                {
                    textColor = RalsanexColors.NormalText;
                }
                else if( this.Enabled && menu.Enabled )
                {
                    if(m_menuItem.Checked && menu.ToggleCheckStyle)
                        textColor = ToggleSelectedForeColor;
                    else
                        textColor = this.ForeColor;
                }

                Image image = m_menuItem.Images.GetScaledImage(this.ScaleFactor);

                // Without an image the text gets a fixed, unscaled 3-pixel margin on every side.
                Margins imageMarginOverride = new Margins(3, 3, 3, 3);

                if (image != null)
                {
                    ControlPainter.DrawImage(g, image, m_menuItem.ImageAlign, itemBounds, false, new Point(0, 0));

                    Margins margins = this.ScaleFactor.ScaleMargins(new Margins(3, 3, 3, 3));

                    // Only when image and text share an alignment is the text pushed off the image
                    // by the image's size; otherwise the scaled 3-pixel margins are kept. Example:
                    // MiddleLeft with a 16x16 image gives a left margin of 16, so text starts at
                    // TextMargins.Left + 16. MiddleCenter keeps the scaled 3s, and the text is
                    // drawn over the image.
                    if (m_menuItem.ImageAlign == m_menuItem.TextAlign)
                    {
                        switch (m_menuItem.ImageAlign)
                        {
                            case ContentAlignment.MiddleCenter:
                                break;
                            case ContentAlignment.BottomCenter:
                                margins = new Margins(0, 0, 0, image.Height);
                                break;
                            case ContentAlignment.BottomLeft:
                                margins = new Margins(image.Width, 0, 0, image.Height);
                                break;
                            case ContentAlignment.BottomRight:
                                margins = new Margins(0, image.Width, 0, image.Height);
                                break;
                            case ContentAlignment.MiddleLeft:
                                margins = new Margins(image.Width, 0, 0, 0);
                                break;
                            case ContentAlignment.MiddleRight:
                                margins = new Margins(0, image.Width, 0, 0);
                                break;
                            case ContentAlignment.TopCenter:
                                margins = new Margins(0, 0, image.Height, 0);
                                break;
                            case ContentAlignment.TopLeft:
                                margins = new Margins(image.Width, 0, image.Height, 0);
                                break;
                            case ContentAlignment.TopRight:
                                margins = new Margins(0, image.Width, image.Height, 0);
                                break;
                            default:
                                break;
                        }
                    }
                    imageMarginOverride = margins;
                } 

                // The item's own TextMargins are added to the image margins, so both apply.
                Margins textMargins = new Margins(
                    TextMargins.Left + imageMarginOverride.Left,
                    TextMargins.Top + imageMarginOverride.Top,
                    TextMargins.Right + imageMarginOverride.Right,
                    TextMargins.Bottom + imageMarginOverride.Bottom
                    );

                // Draw the text with any required margins and padding on the text
                using (Font textFont = this.ScaleFactor.ScaleFont(m_menuItem.Font))
                {
                    // The scaled font is a new object that the using block disposes once the text
                    // is drawn.
                    ControlPainter.DrawMultilineText(
                        g,
                        itemBounds,
                        this.Text,
                        m_menuItem.TextAlign,
                        textFont,
                        textColor,
                        textMargins);
                }
            }
        }

        /// <summary>
        /// Draw the menu item glyph indicating a sub-menu
        /// </summary>
        /// <param name="g">The graphics instance</param>
        /// <param name="menuItemBounds">The menu item bounds</param>
        private void DrawMenuItemGlyph(Graphics g, Rectangle menuItemBounds )
        {
            // Builds a triangle pointing right whose height scales with ScaleHeight(10), set
            // ScaleWidth(8) in from the right edge. Example at 1:1 with bounds 0,0,99,23: middle
            // is 11 and right is 91, giving points (81,6), (91,11), (81,16).
            int height = this.ScaleFactor.ScaleHeight(10);
            int chevronHalfHeight = height/2;
            int margin = this.ScaleFactor.ScaleWidth(8);
            int middle = menuItemBounds.Y + menuItemBounds.Height/2;
            int right = menuItemBounds.Right - margin;

            Point[] p = new Point[3];
            p[0].X = right - height;
            p[0].Y = middle - chevronHalfHeight;
            p[1].X = right;
            p[1].Y = middle;
            p[2].X = p[0].X;
            p[2].Y = middle + chevronHalfHeight;

            using (Brush chevronBrush = new SolidBrush(RalsanexColors.Border))
            {
                g.FillPolygon(chevronBrush, p);
            }
        }

        /// <summary>
        /// Draw a glyph for the back symbol of the items
        /// </summary>
        /// <param name="g">The graphics instance</param>
        /// <param name="menuItemBounds">The menu item bounds</param>
        private void DrawBackGlyph(Graphics g, Rectangle menuItemBounds )
        {
            // Mirror of DrawMenuItemGlyph, pointing left from 8 scaled pixels in. Example at 1:1
            // with bounds 0,0,99,23: points (18,6), (8,11), (18,16).
            int height = this.ScaleFactor.ScaleHeight(10);
            int chevronHalfHeight = height/2;
            int margin = this.ScaleFactor.ScaleWidth(8);
            int middle = menuItemBounds.Y + menuItemBounds.Height/2;
            int left = menuItemBounds.Left + margin;

            Point[] p = new Point[3];
            p[0].X = left + height;
            p[0].Y = middle - chevronHalfHeight;
            p[1].X = left;
            p[1].Y = middle;
            p[2].X = p[0].X;
            p[2].Y = middle + chevronHalfHeight;

            using (Brush chevronBrush = new SolidBrush(RalsanexColors.Border))
            {
                g.FillPolygon(chevronBrush, p);
            }
        }

        /// <summary>
        /// Draw the gradient background for toggle buttons in a compact menu
        /// </summary>
        private void DrawToggledButtonBackground(Graphics g, MenuBar menu, bool isSelected )
        {
            // Set button background
            LinearGradientBrush b;

            // The default blend holds the start color to 45% of the height and the end color from
            // 55%, giving a sharp change in the middle.
            Blend blend = new Blend();
            blend.Positions = new float[] {0f, 0.45f, 0.55f, 1f};
            blend.Factors = new float[] {0f, 0f, 1f, 1f};

            if (isSelected)
            {
                Color topColor;
                Color bottomColor;
                // While the mouse is down, both selected colors are lightened by 25 to show the
                // press.
                if (_isMouseDown)
                {
                    topColor = GraphicsHelper2D.LightenColor(ToggleSelectedBackColor2, 25);
                    bottomColor = GraphicsHelper2D.LightenColor(ToggleSelectedBackColor, 25);
                }
                else
                {
                    topColor = ToggleSelectedBackColor2;
                    bottomColor = ToggleSelectedBackColor;
                }
                // The selected case replaces the blend with a softer eight-stop curve, so the
                // middle step is spread over 45% to 55%.
                blend.Positions = new float[] { 0f, 0.2f, 0.4f, 0.45f, 0.55f, 0.6f, 0.8f, 1f };
                blend.Factors = new float[] { 0f, 0.2f, 0.2f, 0.3f, 0.7f, 0.8f, 0.8f, 1f };

                // The gradient runs top to bottom over the whole client area, not the item bounds,
                // with the light selected color on top.
                b = new LinearGradientBrush(this.ClientRectangle, topColor, bottomColor, LinearGradientMode.Vertical);
            }
            else if(_isMouseDown)
            {
                b = new LinearGradientBrush(this.ClientRectangle, BackColor, BackColor, LinearGradientMode.Vertical);
            }
            else
            {
                b = new LinearGradientBrush(this.ClientRectangle, 
                    BackColor, 
                    GraphicsHelper2D.DarkenColor(BackColor, 25), 
                    LinearGradientMode.Vertical);
            }

            b.Blend = blend;
            
            g.SmoothingMode = SmoothingMode.Default;
            using (Pen borderPen = new Pen( menu.BorderColor ) ) 
            {
                // Same layout as DrawMenuItem: border on the 1-pixel-reduced rectangle, fill one
                // pixel in on each side.
                g.DrawRectangle( borderPen, new System.Drawing.Rectangle( this.ClientRectangle.X, 
                    this.ClientRectangle.Y, 
                    this.ClientRectangle.Width - 1, 
                    this.ClientRectangle.Height - 1 ) ); 

                g.FillRectangle( b, this.ClientRectangle.X+1, 
                    this.ClientRectangle.Y+1, 
                    this.ClientRectangle.Width - 2, 
                    this.ClientRectangle.Height - 2); 
            }
            // The gradient brush is created without a using block, so it is disposed here after
            // drawing.
            b.Dispose();
        }

        /// <summary>
        /// Determines if the key that was pressed is handled by the button. 
        /// Keeps the menu bar handling keys without passing to internal button
        /// logic.
        /// </summary>
        /// <returns></returns>
        public bool IsKeyHandled(Keys key)
        {
            // Only Right, and only for items that have children, is reported as handled; every
            // other key, including Return, gives false.
            if(m_menuItem.Items.Count > 0)
            {
                if(key == Keys.Right)
                    return( true );
            }
            return( false );
        }

        /// <summary>
        /// Called when a key needs to be processed by the button
        /// </summary>
        /// <param name="key">The key that needs to be processed</param>
        public void ProcessKey(Keys key)
        {
            // Return or Right raises Click whether or not the item has children.
            if(key == Keys.Return || key == Keys.Right)
                PerformClick();
        }

        #endregion Public methods
    }
}
