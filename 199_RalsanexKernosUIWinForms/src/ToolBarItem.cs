using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;
namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Represent an item on the toolbar
    /// </summary>
	public class ToolBarItem : XControl, ITypedCollectionBaseItem<ToolBarPanel>
	{                
		private ScaledImages _normalImages;
		private ScaledImages _hoverImages;
		private ScaledImages _pressedImages;
		private ScaledImages _disabledImages;
        private ImageAndTextRelation _imageTextRelation = ImageAndTextRelation.TextBelowImage;
		private ToolBarPanel _toolBar;
        private bool _transparentImage = true;
        private Point _transparentPixelPosition = new Point(0, 0);
		private int _row;
		private int _column;
		private PaintState _state;
        private Size _buttonSize = new Size(32, 32);        
        private Color _buttonBackColor = RalsanexColors.LightButton;
        private Color _buttonBorderColor = RalsanexColors.Border;
		private bool _isLeftMouseButtonDown;
		private bool _drawUserImages;
        private Action _action;
		public ToolBarItem()
        {
            ForeColor = RalsanexColors.HighlightText;
			BackColor = RalsanexColors.PanelBack;
            Font = RalsanexFonts.CreateDefault(RalsanexFonts.ToolBarSize);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            DoubleBuffered = true;
            // IsStartButton is virtual, so this call reaches a derived override before the derived
            // constructor body has run; a start button gets no image collections and all four stay
            // null.
            if (IsStartButton == false)
            {
                _normalImages = new ScaledImages();
                // Any image change in any of the four collections repaints the button through
                // OnImageChanged.
                _normalImages.ImageChanged +=
                    OnImageChanged;
                _hoverImages = new ScaledImages();
                _hoverImages.ImageChanged +=
                    OnImageChanged;
                _pressedImages = new ScaledImages();
                _pressedImages.ImageChanged +=
                    OnImageChanged;
                _disabledImages = new ScaledImages();
                _disabledImages.ImageChanged +=
                    OnImageChanged;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached only on an explicit Dispose, because the collections can
			// outlive the control and their event would otherwise keep it reachable.
			if (disposing)
			{
				if (_normalImages != null)
					_normalImages.ImageChanged -=
						OnImageChanged;
				if (_hoverImages != null)
					_hoverImages.ImageChanged -=
						OnImageChanged;
				if (_pressedImages != null)
					_pressedImages.ImageChanged -=
						OnImageChanged;
				if (_disabledImages != null)
					_disabledImages.ImageChanged -=
						OnImageChanged;
			}
			base.Dispose(disposing);
		}

        ToolBarPanel ITypedCollectionBaseItem<ToolBarPanel>.ParentItem
        {
            get
            {
                return ToolBar;
            }
            set
            {
                ToolBar = value;
            }
        }

        /// <summary>
        /// GetToolBar this button is contained within
        /// </summary>
		public virtual ToolBarPanel ToolBar
		{
			get { return _toolBar; }
			internal set { _toolBar = value; }
		}

        /// <summary>
        /// Action to be executed when clicked
        /// </summary>
        public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets or sets how the text is placed relative to the image.
        /// Default is TextBelowImage
        /// </summary>
        public ImageAndTextRelation ImageTextRelation
        {
            get { return _imageTextRelation; }
            set
            {
                if (_imageTextRelation != value)
                {
                    _imageTextRelation = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Image for normal image.
        /// </summary>
        /// <value>Image</value>
        [Category("Appearance")]
        public ScaledImages NormalImages
        {
            get { return _normalImages; }
            set
            {
                // The old collection is unhooked before the swap so it no longer repaints this
                // button; null is accepted and simply leaves the state without images.
                if (_normalImages != null)
                    _normalImages.ImageChanged -=
                        OnImageChanged;
                _normalImages = value;
                if (_normalImages != null)
                    _normalImages.ImageChanged +=
                        OnImageChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the images that represent the pressed state of this button.
        /// </summary>
        /// <value>Pressed images</value>
        [Category("Appearance")]
        [DesignOnly(true)]
        public ScaledImages PressedImages
        {
            get { return _pressedImages; }
            set
            {
                if (_pressedImages != null)
                    _pressedImages.ImageChanged -=
                        OnImageChanged;
                _pressedImages = value;
                if (_pressedImages != null)
                    _pressedImages.ImageChanged +=
                        OnImageChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// Hover Image for normal image.
        /// </summary>
        /// <value>Image</value>
        [Category("Appearance")]
        [DesignOnly(true)]
        public ScaledImages HoverImages
        {
            get { return _hoverImages; }
            set
            {
                if (_hoverImages != null)
                    _hoverImages.ImageChanged -=
                        OnImageChanged;
                _hoverImages = value;
                if (_hoverImages != null)
                    _hoverImages.ImageChanged +=
                        OnImageChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets the list of images that represent disabled images.
        /// </summary>
        /// <value>Disabled images</value>
        [Category("Appearance")]
        [DesignOnly(true)]
        public ScaledImages DisabledImages
        {
            get { return _disabledImages; }
            set
            {
                if (_disabledImages != null)
                    _disabledImages.ImageChanged -=
                        OnImageChanged;
                _disabledImages = value;
                if (_disabledImages != null)
                    _disabledImages.ImageChanged +=
                        OnImageChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether image is transparent. Default is true
        /// </summary>
        /// <value>True if the image is transparent; otherwise, false.</value>
        public bool TransparentImage
        {
            get { return _transparentImage; }
            set
            {
                _transparentImage = value;
            }
        }

        /// <summary>
        /// Point that determines position of transparent pixel. Used only when transparentImage property is set to true
        /// </summary>
        public Point TransparentPixelPosition
        {
            get { return _transparentPixelPosition; }
            set { _transparentPixelPosition = value; }
        }

        /// <summary>
        /// Zero based row index that this button will be placed in the toolbar.
        /// </summary>
        public int RowIndex
        {
            get { return _row; }
            set
            {
                if (_row != value)
                {
                    _row = value;
                    PaintRequest();
                }
            }
        }

        /// <summary>
        /// Zero based column index that this button will be placed in the toolbar.
        /// </summary>
        public int ColumnIndex
        {
            get { return _column; }
            set
            {
                if (_column != value)
                {
                    _column = value;
                    PaintRequest();
                }
            }
        }

        /// <summary>
        /// Determines whether this button draws the user defined images
        /// instead of the direct image (from the resource designer).
        /// </summary>
        /// <value>True if the button draws the user defined images; otherwise, false. Default is false.</value>
        [Category("Appearance")]
        [DefaultValue(false)]
        public virtual bool DrawUserImages
        {
            get { return _drawUserImages; }
            set
            {
                if (_drawUserImages != value)
                {
                    _drawUserImages = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// GetButtonSize of this button.  Defaults to 32x32.
        /// </summary>
        public Size ButtonSize
        {
            get { return _buttonSize; }
            set
            {
                if (_buttonSize != value)
                {
                    _buttonSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Background of the button color.
        /// </summary>
        public Color ButtonBackColor
        {
            get { return _buttonBackColor; }
            set
            {
                if (_buttonBackColor != value)
                {
                    _buttonBackColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Border color of the button.
        /// </summary>
        public Color ButtonBorderColor
        {
            get { return _buttonBorderColor; }
            set
            {
                if (_buttonBorderColor != value)
                {
                    _buttonBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Internal property that avoids drawing images!
        /// </summary>
        internal virtual bool IsStartButton
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the toolbar to repaint because this button needs to be drawn in a different state.
        /// </summary>
		protected void PaintRequest()
		{
			if (_toolBar != null)
				_toolBar.PaintRequest(this);
		}

        /// <summary>
        /// return the image based on the state of this button.
        /// </summary>
        protected Image GetImageFromState()
        {
            // A held left button forces the pressed image even if _state has since moved on, for
            // example to Hover through OnMouseMove.
            var state = State;
            if (_isLeftMouseButtonDown)
                state = PaintState.Pressed;
            switch (state)
            {
                case PaintState.Disabled:
                    // Disabled, pressed and normal collections are dereferenced without a null
                    // check, so a start button or a null assignment to these properties fails here
                    // when DrawUserImages or IsStartButton sends painting this way.
                    return _disabledImages.GetScaledImage(ScaleFactor);
                case PaintState.Pressed:
                    return _pressedImages.GetScaledImage(ScaleFactor);
                case PaintState.Hover:
                    // Only the hover state falls back to the normal images when its collection is
                    // null.
                    return _hoverImages != null ? _hoverImages.GetScaledImage(ScaleFactor) : _normalImages.GetScaledImage(ScaleFactor);
                default:
                    //Normal
                    return _normalImages.GetScaledImage(ScaleFactor);
            }
        }

        /// <summary>
        /// The base scaling is not called; only ButtonSize is rescaled, relative to its current
        /// value, so each scaling pass compounds on the previous size.
        /// </summary>
        protected override void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            ButtonSize = ScaleFactor.ScaleSize(ButtonSize, ScaleFrom.Relative);
        }

        /// <summary>
        /// Arrow keys are not treated as dialog keys here, so they do not move focus between
        /// controls and instead reach the key events as input (see IsInputKey).
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Alt+arrow combinations keep their default handling; only plain or Shift/Ctrl arrows
            // are claimed as input keys.
            if ((keyData & Keys.Alt) != Keys.Alt)
            {
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                        return true;
                }
            }
            return base.IsInputKey(keyData);
        }

		/// <summary>
		/// Paint the button.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		    // Painting takes one of two paths: user images (or a start button) drawn by
		    // ControlPainter, or the built-in rounded gradient button.
		    if (_drawUserImages || IsStartButton)
            {
                var image = GetImageFromState();
                // With no image for the current state nothing is painted, and base.OnPaint is
                // skipped, so Paint handlers do not run either.
                if (image == null)
                    return;
                ControlPainter.DrawToolBarButton(e.Graphics, this, image.Size, ClientRectangle, image, Focused,
                    ScaleFactor);
            }
		    else
		    {
                InternalDrawToolbarItemButton(e.Graphics);
            }
			base.OnPaint(e);
		}

        /// <summary>
        /// The button is composed in an off-screen bitmap of ButtonSize and then stretched into
        /// imageBounds, so rounding and antialiasing happen at button size, not at the final scale.
        /// </summary>
        public void InternalDrawToolbarItemButton(Graphics graphicsObject)
        {
            Color color = ButtonBackColor;
            Rectangle imageBounds;
            RectangleF textBounds;
            bool focus = Focused;
            ControlPainter.GetImageTextBounds(this, ButtonSize, ClientRectangle, out textBounds, out imageBounds, ScaleFactor);
            // The parent is painted first beneath the control because the transparent corners of
            // the rounded button must show what lies behind it.
            DrawParentBackground(graphicsObject);
            using (var memoire = new Bitmap(ButtonSize.Width, ButtonSize.Height))
            {
                using (Graphics Graph = Graphics.FromImage(memoire))
                {
                    using (Brush brush = new SolidBrush(Color.Transparent))
                    {
                        using (Pen transparentPen = new Pen(Color.Transparent))
                        {
                            // The bitmap is cleared to fully transparent so pixels outside the
                            // rounded path stay see-through when copied out.
                            Graph.FillRectangle(brush, 0, 0, ButtonSize.Width, ButtonSize.Height);
                            Graph.DrawRectangle(transparentPen, 0, 0, ButtonSize.Width, ButtonSize.Height);
                        }
                    }
                    Graph.SmoothingMode = SmoothingMode.AntiAlias;


                    // Determine the colors to use based on whether the item is pressed or not
                    Color colorUpper = GraphicsHelper2D.DarkenColor(color, 10);
                    Color colorLower = GraphicsHelper2D.DarkenColor(color, 25);
                    // Pressed draws a flat fill, disabled (unless the toolbar keeps disabled
                    // backgrounds) draws a fully transparent fill, and every other state uses a
                    // gradient from 25 lighter to 25 darker; the earlier 10/25 darken values are
                    // always replaced.
                    if (State == PaintState.Pressed)
                    {
                        colorLower = color;
                        colorUpper = color;
                    }
                    else if (State == PaintState.Disabled && _toolBar.KeepDisabledButtonBackground == false)
                    {
                        colorLower = Color.FromArgb(0, ButtonBackColor);
                        colorUpper = Color.FromArgb(0, ButtonBackColor);
                    }
                    else
                    {
                        colorLower = GraphicsHelper2D.LightenColor(color, 25);
                        colorUpper = GraphicsHelper2D.DarkenColor(color, 25);
                    }

                    //Drawing button using gradient fill. 
                    Rectangle rectangle = new Rectangle(0, 0, ButtonSize.Width, ButtonSize.Height);
                    GraphicsPath path1 = GraphicsHelper2D.GetRoundRectangle(rectangle, 12, Corners.All);
                    LinearGradientBrush brush1 = new LinearGradientBrush(rectangle,
                        colorLower, colorUpper, LinearGradientMode.Vertical);
                    Blend blend1 = new Blend();
                    // Positions and Factors must have the same length; the steep step from 0.3 to
                    // 0.7 between 0.45 and 0.55 gives a sharp band across the middle of the
                    // button.
                    blend1.Positions = new[] { 0.0f,  0.2f,    0.4f,  0.45f,  0.55f, 0.6f,  0.8f, 1.0f };
                    blend1.Factors = new[] { 0.0f, 0.2f,    0.2f,  0.3f,    0.7f,  0.8f, 0.8f, 1.0f };
                    brush1.Blend = blend1;
                    Graph.FillPath(brush1, path1);
                    brush1.Dispose();

                    // Draw outlines
                    Pen penOutline;
                    Color colorOutline = ButtonBorderColor;
                    // The outline keeps the border RGB but uses alpha 180 normally and 150 when
                    // disabled, so a disabled border looks fainter.
                    if (State != PaintState.Disabled)
                        penOutline = new Pen(Color.FromArgb(180, colorOutline.R, colorOutline.G,colorOutline.B));
                    else
                        penOutline = new Pen(Color.FromArgb(150, colorOutline.R, colorOutline.G, colorOutline.B));
                    Graph.DrawPath(penOutline, path1);
                    penOutline.Dispose();
                    path1.Dispose();
                    if (focus && NeedToDrawBackground())
                    {
                        //Dessiner une bordure pour indiquer que le bouton a le "Focus".
                        using (Pen pen = new Pen(RalsanexColors.HeaderText))
                        {
                            // The dotted focus border is drawn without antialiasing so the dots
                            // stay crisp, then antialiasing is restored for the image.
                            Graph.SmoothingMode = SmoothingMode.Default;
                            pen.DashStyle = DashStyle.Dot;
                            // The focus border is inset 2 pixels on each side, so a 32x32 button
                            // gets a 28x28 rounded rectangle at (2,2).
                            var path = GraphicsHelper2D.GetRoundRectangle(new Rectangle(2, 2, ButtonSize.Width - 4, ButtonSize.Height - 4), 12, Corners.All);
                            Graph.DrawPath(pen, path);
                            path.Dispose();
                            Graph.SmoothingMode = SmoothingMode.AntiAlias;
                        }
                    }

                    //Drawing the image portion
                    Image normalImage = _normalImages != null ? _normalImages.GetScaledImage(ScaleFactor) : null;
                    if (normalImage != null)
                    {
                        // The image is centred in the button: a 24-pixel image in a 32-pixel
                        // button starts at (32-24)/2 = 4.
                        int imageLeft = (int)((ButtonSize.Width - normalImage.Size.Width) / 2f);
                        int imageTop = (int)((ButtonSize.Height - normalImage.Size.Height) / 2f);
                        if (State == PaintState.Disabled)
                        {
                            // Disabled state always uses the normal image with the system
                            // greyed-out look rather than the DisabledImages collection.
                            ControlPaint.DrawImageDisabled(Graph, normalImage, imageLeft, imageTop, Color.Transparent);
                        }
                        else
                        {
                            Graph.DrawImage(normalImage, imageLeft, imageTop, normalImage.Width, normalImage.Height);
                        }
                    }

                    graphicsObject.DrawImage(memoire, imageBounds, 0, 0, ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);

                    ////Drawing the text portion
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // The caption is drawn straight onto the target graphics, outside the
                        // bitmap, so it is not stretched with the button image.
                        using (Brush textbr = new SolidBrush((Enabled) ? ForeColor : RalsanexColors.DisabledText))
                        {
                            using (StringFormat StrF = new StringFormat {
                                FormatFlags = StringFormatFlags.NoClip,
                                Alignment = StringAlignment.Center,
                                LineAlignment = (ImageTextRelation == ImageAndTextRelation.TextOverImage) ? StringAlignment.Center : StringAlignment.Near
                            })
                            graphicsObject.DrawString(Text, Font, textbr, textBounds, StrF);
                        }
                    }
                }
            }
        }

		protected bool NeedToDrawBackground()
		{
			// A background counts as needed when the item is enabled or the toolbar keeps disabled
			// button backgrounds.
			return _toolBar.KeepDisabledButtonBackground || Enabled;
		}

		private void DrawParentBackground(Graphics g)
		{
			GraphicsContainer container = g.BeginContainer();
			Rectangle bounds = Bounds;

			// The parent paints in its own coordinates, so the origin is shifted by this control's
			// position to line the parent up under the control.
			g.TranslateTransform(-Left, -Top);

			var e = new PaintEventArgs(g, bounds);

			InvokePaintBackground(Parent, e);
			InvokePaint(Parent, e);

			// ResetTransform clears the shift before EndContainer restores the outer graphics
			// state.
			g.ResetTransform();
			g.EndContainer(container);
		}

		/// <summary>
		/// Repaint the button when its text changes.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			Invalidate();
		}

		/// <summary>
		/// Overridden. Fires a Button.Clicked event when the user lifts the left button
		/// up while hovering over this button.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			// Click and double-click are raised only when a left press started on this button, so
			// presses begun elsewhere or with other buttons are ignored.
			if (_isLeftMouseButtonDown)
			{
				_state = PaintState.Normal;
				Invalidate();

				// The flag is cleared before raising the event so handlers see the button as
				// released.
				_isLeftMouseButtonDown = false;

				base.OnClick(e);
			}
		}

		/// <summary>
		/// Overridden. Fires the DoubleClick event when the left button
		/// was pressed on this button.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			if (_isLeftMouseButtonDown)
			{
				_state = PaintState.Normal;
				Invalidate();

				_isLeftMouseButtonDown = false;

				base.OnDoubleClick(e);
			}
		}

		/// <summary>
		/// Overridden. Check to see if the left mouse button is down, if so, this
		/// button is being pressed.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (Enabled)
			{
				// A mouse press on an enabled button takes the focus even for non-left buttons.
				Focus();
				if (e.Button == MouseButtons.Left)
				{
					// The guard keeps a repeated left press from repainting again while the button
					// is already down.
					if (!_isLeftMouseButtonDown)
					{
						_isLeftMouseButtonDown = true;
						_state = PaintState.Pressed;
						Invalidate();
					}
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Overridden. Determine whether this button needs to be redrawn.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Enabled)
			{
				//while the left button is being pressed and the mouse
				//is hovering over this button, the button stays pressed,
				//otherwise the button ends up in the hover state
				if (State == PaintState.Normal)
				{
					_state = PaintState.Hover;
					Invalidate();
				}
			}

			base.OnMouseMove(e);
		}

		/// <summary>
		/// Overridden.  Update the button appearance as the mouse leaves.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (Enabled)
			{
				_state = PaintState.Normal;
				Invalidate();
			}
		}

		/// <summary>
		/// Overridden.  Update the button appearance as the left button
		/// comes up after being pressed.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			//repaint as the button comes up
			if (Enabled)
			{
				_state = PaintState.Normal;
				Invalidate();
			}

			// The press flag is cleared even when disabled so a later click cannot fire from a
			// stale press.
			_isLeftMouseButtonDown = false;

			base.OnMouseUp(e);
		}


		/// <summary>
		/// Overriden. Called when the <see cref="E:System.Windows.Forms.Control.EnabledChanged"/> event occurs.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			_state = (Enabled)  ? PaintState.Normal :
								 PaintState.Disabled;
			// Refresh paints right away instead of waiting, so the disabled look shows before
			// control returns.
			Refresh();
		}

		/// <summary>
		/// Overridden. Update the focus appearance on the toolbar when the
		/// focus is set on this button.
		/// </summary>
		/// <param name="e">Standard GotFocus Event Args.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		/// <summary>
		/// Overridden. Shutoff the focus appearance on the toolbar when the
		/// focus leaves this button.
		/// </summary>
		/// <param name="e">Standard LostFocus Event Args.</param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		/// <summary>
		/// Overridden. Trigger the click when space bar or enter is pressed.
		/// </summary>
		/// <param name="e">Standard KeyDown Event Args.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Space ||
				e.KeyCode == Keys.Return)
			{
				//trigger the button click if space bar or enter is pressed.
				base.OnClick(EventArgs.Empty);
			}
		}

		/// <summary>
		/// GetState of the button.
		/// </summary>
		internal PaintState State
		{
			get
			{
				return _state;
			}
		}

        private void OnImageChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        internal static ToolBarItem CreateDefaultAboutItem()
        {
            // The default About, Help and Exit items use 34x34 buttons with images at normal and
            // 125% scale.
            return new ToolBarItem()
            {
                NormalImages = new ScaledImages(Properties.PDResources.About, Properties.PDResources125.About),
                ButtonSize = new Size(34, 34),
                ButtonBackColor = RalsanexColors.AppButton
            };
        }

        internal static ToolBarItem CreateDefaultHelpItem()
        {
            return new ToolBarItem()
            {
                NormalImages = new ScaledImages(Properties.PDResources.Help, Properties.PDResources125.Help),
                ButtonSize = new Size(34, 34),
                ButtonBackColor = RalsanexColors.AppButton
            };
        }

        internal static ToolBarItem CreateDefaultExitItem()
        {
            return new ToolBarItem()
                {
                    NormalImages = new ScaledImages(Properties.PDResources.Exit, Properties.PDResources125.Exit),
                    ButtonSize = new Size(34, 34),
                    ButtonBackColor = RalsanexColors.ExitButton
                };
        }
	}
}
