/*
 * Shows a modal, custom-drawn message box: the title, message text and icon are rendered once into
 * an off-screen bitmap that OnPaint draws, and the buttons and an optional don't-show-again check
 * box sit in a panel beneath. ShowMessageBox builds the form and runs it through showMessageBox,
 * which keeps it in a static list while ShowDialog runs so CloseAll can cancel it, then returns
 * the chosen result with the check box state. The constructor fixes the icon, button set, texts
 * and size limits. InitializeComponent then draws the content bitmap, creates and sizes the
 * buttons, computes the client size from the measured text and places the panel. Layout is worked
 * out in unscaled units, and the finished form is scaled once at the end of the constructor. A
 * button click or Escape sets DialogResult, which ends the modal loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Catalog.Cuif.Properties;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
 
namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Each instance is single-use: all layout happens during construction, and ShowMessageBox
	/// disposes the form once the dialog returns.
	/// </summary>
	internal class CuifMessageBox : Form
	{
		#region Constructor/Destructor

        /// <summary>
        /// Private, so boxes are only made through ShowMessageBox; parentForm becomes the owner
        /// only when it is visible.
        /// </summary>
        private CuifMessageBox(string message, string caption, string title, MessageBoxOptions msgBoxOptions, Form parentForm)
		{
			// The box may be at most the primary screen width less SCREEN_OFFSET; for a 1920-pixel
			// screen that is 1880 before DownscaleX converts it to unscaled units.
			maxBoxWidth = DpiScaling.DownscaleX(Screen.PrimaryScreen.Bounds.Width - SCREEN_OFFSET); // non-scaled max width

		    textFont = new Font (FrameworkControlsDefautAttributes.MessageBoxFontName, 
                FrameworkControlsDefautAttributes.MessageBoxFontSize, FrameworkControlsDefautAttributes.MessageBoxFontStyle); // unscaled font

		    // Must be set first, since maxMessageWidth, GetImage and later setBackColor and
		    // GetTitleTextColor all switch on the icon type.
		    m_iconType = msgBoxOptions.Icon.ToCuifMessageBoxIcon();

            // Message text may span the box width less another SCREEN_OFFSET and, with an icon,
            // IMAGE_WIDTH; e.g. 1880 - 40 - 32 = 1808.
            maxMessageWidth = maxBoxWidth - SCREEN_OFFSET - (m_iconType == MessageBoxIcon.None ?  0 : IMAGE_WIDTH);// non-scaled max width

            // max height = screen Height - Title bar height - Button height - offset - offset - icon offset
            m_maxMessageBoxHeight =
                DpiScaling.DownscaleY(Screen.PrimaryScreen.Bounds.Height - SystemInformation.CaptionHeight - 32 - BUTTON_OFFSET - MESSAGE_BUTTON_OFFSET - 
                ICON_MESSAGE_OFFSET);	
		    // Loaded with a unit scale factor, so the icon is used at its unscaled size; it is
		    // null for None, which DrawImage checks and CalculateFormSize avoids reading.
		    m_iconImage = GetImage(new SizeF(1f, 1f));
			m_message = message;
			m_caption = caption;
			m_messageTitle = title; // used to display title in addition to box title
		    m_buttons = msgBoxOptions.Buttons.ToCuifMessageBoxButtons();
		    // For SaveAsDontSave the caller's button texts are ignored: Save and Don't Save take
		    // the resource strings, and the null third text leaves the Cancel button with its
		    // default label.
		    if (msgBoxOptions.Buttons == WindowButtons.SaveAsDontSave)
		    {
                m_button1Text = Resources.ButtonSave;
                m_button2Text = Resources.ButtonDonotSave;
                m_button3Text = null;
		    }
		    else
		    {
                m_button1Text = msgBoxOptions.Button1Text;
                m_button2Text = msgBoxOptions.Button2Text;
                m_button3Text = msgBoxOptions.Button3Text;
		    }

            m_dontShowAgainVisible = msgBoxOptions.DontShowAgainVisible;
            m_dontShowAgainByDefault = msgBoxOptions.DontShowAgainByDefault;

		    // InitializeComponent builds, draws and measures everything, so every field it reads
		    // must be assigned above this call.
		    InitializeComponent();
			// This StartPosition choice runs after InitializeComponent, so the unowned case
			// overrides the CenterParent set there, while an owned box keeps CenterParent. An
			// unowned box is also TopMost, and OnShown brings it to the front once.
			if (parentForm != null && parentForm.Visible)
			{
				Owner = parentForm;
                
			}
			else
			{
				// center in middle of screen
			    StartPosition = FormStartPosition.CenterScreen;
                TopMost = true;
                m_forceToForeground = true;                
			}
            // Layout above is in unscaled units; Control.Scale then enlarges the form and its
            // child controls by the DPI factor in one step.
            Scale(DpiScaling.ScaleFactor);
		}

		#endregion

		#region Private Methods

	    /// <summary>
	    /// Read in InitializeComponent, so a change only affects boxes created afterwards; when
	    /// true the buttons sit in a NavigableZone driven by a ZoneActivationManager.
	    /// </summary>
	    public static bool SupportKeypadNavigation
	    {
            get { return s_supportKeypadNavigation; }
            set { s_supportKeypadNavigation = value; }
	    }
        
        /// <summary>
        /// Gets a value indicating whether the Don't show window was Checked 
        /// </summary>
        public bool DontShowAgain
        {
            // False when the check box was never shown, even if DontShowAgainByDefault was set;
            // ShowMessageBox reads this after ShowDialog returns but before the form is disposed.
            get { return m_dontShowAgainVisible && m_checkBoxDontShowAgain != null && m_checkBoxDontShowAgain.Checked; }
        }

	    /// <summary>
	    /// Setting DialogResult on a form shown with ShowDialog ends its modal loop, so each open
	    /// box closes with Cancel; showMessageBox removes it from the list once its ShowDialog
	    /// returns.
	    /// </summary>
	    public static void CloseAll()
	    {
	        foreach (CuifMessageBox messageBoxForm in s_openedMessageBoxFormList)
	        {
	            messageBoxForm.DialogResult = DialogResult.Cancel;
	        }
	    }

	    /// <summary>
	    /// The form is in s_openedMessageBoxFormList only while ShowDialog blocks, which is the
	    /// window in which CloseAll can reach it.
	    /// </summary>
	    private static DialogResult showMessageBox(CuifMessageBox messageBoxForm)
	    {
	        s_openedMessageBoxFormList.Add(messageBoxForm);
	        DialogResult returnVal = messageBoxForm.ShowDialog();
	        s_openedMessageBoxFormList.Remove(messageBoxForm);
	        return returnVal;
	    }
		
		#endregion
		
		#region Public Methods

        
        /// <summary>
        /// Show the message box.
        /// </summary>
        /// <param name="parentForm">this can be null</param>
        /// <param name="title">the text to display above the main message</param>
        /// <param name="text">main text of the message</param>
        /// <param name="caption">caption of the message box. Displayed in the windows caption</param>
        /// <param name="msgBoxOptions">Option provides additonal information</param>
        /// <returns></returns>
	    public static MessageBoxResult ShowMessageBox(Form parentForm, string text, string caption, string title, MessageBoxOptions msgBoxOptions)
		{
            // The using block disposes the form, its message bitmap and its font after the result,
            // including DontShowAgain, has been read.
            using (CuifMessageBox messageBox = new CuifMessageBox(text, caption, title, msgBoxOptions, parentForm))
            {
                messageBox.Focus();
                // Save and Don't Save reach this point as Yes and No, so callers see the same
                // values as for YesNoCancel.
                return new MessageBoxResult(showMessageBox(messageBox).ToWindowResult(), messageBox.DontShowAgain);
            }
		}
				
		#endregion
		
		#region  DrawObjects

		
		/// <summary>
		/// Shared Click handler for every button; it maps the sender to a DialogResult, and setting
		/// it closes the modal form.
		/// </summary>
		private void m_button_Click(object sender, EventArgs e)
		{
			XButton button = sender as XButton;

			if (button == m_buttonOk)
			{
				DialogResult = DialogResult.OK;
			}
			else if (button == m_buttonCancel)
			{
				DialogResult = DialogResult.Cancel;
			}
			else if (button == m_buttonYes)
			{
				DialogResult = DialogResult.Yes;
			}
			else if (button == m_buttonNo)
			{
				DialogResult = DialogResult.No;
			}
			else if (button == m_buttonRetry)
			{
				DialogResult = DialogResult.Retry;
			}
			else if (button == m_buttonIgnore)
			{
				DialogResult = DialogResult.Ignore;
			}
			else if (button == m_buttonAbort)
			{
				DialogResult = DialogResult.Abort;
			}
			else if (button == m_buttonSave)
			{
				DialogResult = DialogResult.Yes;
			}
			else if (button == m_buttonDontSave)
			{
				DialogResult = DialogResult.No;
			}
			
		}

		/// <summary>
		/// Returns the icon for m_iconType at the given scale, or null for None and any type
		/// without a case; callers treat null as no icon.
		/// </summary>
		private Image GetImage(SizeF scaleFactor)
		{
			switch (m_iconType)
			{
				case MessageBoxIcon.Warning:
					return MessageBoxImages.Warning.GetScaledImage(new ScaleFactor(scaleFactor));
				case MessageBoxIcon.Question:
					return MessageBoxImages.Question.GetScaledImage(new ScaleFactor(scaleFactor));
				case MessageBoxIcon.Pass:
					return MessageBoxImages.Pass.GetScaledImage(new ScaleFactor(scaleFactor));
				case MessageBoxIcon.Fail:
					return MessageBoxImages.Fail.GetScaledImage(new ScaleFactor(scaleFactor));
				case MessageBoxIcon.Error:
					return MessageBoxImages.Error.GetScaledImage(new ScaleFactor(scaleFactor));
				case MessageBoxIcon.Information:
					return MessageBoxImages.Information.GetScaledImage(new ScaleFactor(scaleFactor));
				default:
					return null;
			}
		}
		/// <summary>
		/// Draws the icon at (10,10) with its top-left pixel as the transparency key, so every
		/// pixel of that exact colour is left unpainted and the background shows through.
		/// </summary>
		private void DrawImage(Graphics graphicsBuffer)
		{
		    if (m_iconImage == null)
		    {
		        return;
		    }
            Point imagePosition = new Point(ICON_MESSAGE_OFFSET, ICON_MESSAGE_OFFSET);

            //Color to make transparent 
            Color iconTransparencyColor;
            // A Bitmap copy is needed because GetPixel is a Bitmap method and m_iconImage is typed
            // as Image; the copy is disposed straight away.
            using (var iconImageBitmap = new Bitmap(m_iconImage))
            {
                // Transparency colour is determined the pixel colour of for the image (0,0)
                iconTransparencyColor = iconImageBitmap.GetPixel(0, 0);
            }
            // Icon image attached to display buffer.
            Rectangle imgRec = new Rectangle(imagePosition.X, imagePosition.Y, m_iconImage.Width, m_iconImage.Height);

            // image attributes needed to make transparent colour for dynamically loaded icons
            using (ImageAttributes imageAttr = new ImageAttributes())
            {
                // A corner pixel with alpha, red, green and blue all zero gets no colour key, so
                // drawing relies on the image's own alpha; any other corner colour is keyed out.
                if ((iconTransparencyColor.A == 0) && (iconTransparencyColor.R == 0) && (iconTransparencyColor.G == 0) && (iconTransparencyColor.B == 0))
                {
                    imageAttr.ClearColorKey();
                    // Transparent colour not implemented for dynamic defaul icons
                }
                else
                {
                    imageAttr.SetColorKey(iconTransparencyColor, iconTransparencyColor);
                }

		        // The whole source image goes into a rectangle of the same size, so the icon is
		        // not resized here.
		        graphicsBuffer.DrawImage(m_iconImage, imgRec, 0,0, m_iconImage.Width, m_iconImage.Height, GraphicsUnit.Pixel, imageAttr);
            }
		}

		//draw the text message on the given graphics
		private void DrawMessage(Graphics graphics)
		{
            // Scale text area for messages for textFont, and windows DPI settings
            int maxLinesInUserArea = m_maxMessageBoxHeight / (int)graphics.MeasureString("W", textFont).Height - 1;

            // The line limit is the remaining height divided by the height of one "W" line, minus
            // one; e.g. 600 / 16 gives 37, so 36 lines. m_message is passed by ref, so the call
            // can replace it with its formatted text, and that text is what DrawText draws. The
            // measured size is downscaled before CalculateFormSize reads it.
            m_messageSize = DpiScaling.Downscale(graphics.MeasureAndFormatString(ref m_message, textFont, maxMessageWidth, maxLinesInUserArea));

            // Text starts 10 pixels from the left, or 10 + 32 + 10 = 52 when an icon sits to its
            // left.
            int messageLeftBorder = ICON_MESSAGE_OFFSET + (m_iconType == MessageBoxIcon.None ? 0 : IMAGE_WIDTH + 10);
            // Below a title the message starts at 10 + title height + 10, e.g. 40 for a 20-pixel
            // title; with no title m_titleSize is still zero, so it starts at 10.
            int messageTopBorder = ICON_MESSAGE_OFFSET + ((int) m_titleSize.Height)
				+ ((int)m_titleSize.Height == 0 ? 0: TITLE_MESSAGE_GAP);

			// Worked case: an icon and no title give 10 + 0 + 0 + 10 = 20.
			if(m_iconType != MessageBoxIcon.None && m_titleSize.Height == 0) 
				messageTopBorder += ICON_MESSAGE_OFFSET; //Make the message border consistent regardless of icon images that come in different sizes
			
			using (SolidBrush brush = new SolidBrush (Color.Black))
            {
                // TextRenderer paints black text over the form BackColor, the same colour the
                // bitmap was cleared to.
                TextRenderer.DrawText(graphics, m_message, textFont,
                    new Point(messageLeftBorder, messageTopBorder),
                    Color.Black,
                    BackColor);
			}

		}

		/// <summary>
		/// Only called when a title is set. It wraps and draws the title at the top in the icon's
		/// title colour, then takes the title height out of m_maxMessageBoxHeight, so DrawMessage
		/// must run afterwards to get the reduced line budget.
		/// </summary>
		private void DrawTitle(Graphics graphics)
		{
		    Font titleFont = new Font (FrameworkControlsDefautAttributes.MessageBoxFontName, 
                FrameworkControlsDefautAttributes.MessageBoxTitleFontSize, FrameworkControlsDefautAttributes.MessageBoxFontStyle); // unscaled font

		    // Unlike the message, no line is held back here; e.g. 600 / 20 allows 30 title lines.
		    int maxLinesInUserArea = m_maxMessageBoxHeight / (int)graphics.MeasureString("W", titleFont).Height;
			// Scale text area against the title textFont
			m_titleSize = graphics.MeasureAndFormatString(ref m_messageTitle, titleFont, maxMessageWidth, maxLinesInUserArea);

            // Same left edge as the message, so the title and the text line up.
            int messageLeftBorder = ICON_MESSAGE_OFFSET + (m_iconType == MessageBoxIcon.None ? 0 : IMAGE_WIDTH + 10);
			// Display message title
		    using (Brush brush = new SolidBrush(GetTitleTextColor()))
		    {
		        graphics.DrawString(m_messageTitle, titleFont, brush, messageLeftBorder, ICON_MESSAGE_OFFSET);
		    }
		    titleFont.Dispose();

		    // The bitmap was already allocated at the full height in CreateMessageAreaImage, so
		    // this only narrows the line limit DrawMessage computes.
		    m_maxMessageBoxHeight -= (int) m_titleSize.Height;
		}

		/// <summary>
		/// Pass, Fail and None titles are black; the other four icon types each get their own title
		/// colour.
		/// </summary>
		private Color GetTitleTextColor()
		{
			switch(m_iconType)
			{
				case MessageBoxIcon.Error:
					return RalsanexColors.MessageBoxErrorTitle;
				case MessageBoxIcon.Information:
					return RalsanexColors.MessageBoxInfoTitle;
				case MessageBoxIcon.Question:
					return RalsanexColors.MessageBoxQuestionTitle;
				case MessageBoxIcon.Warning:
					return RalsanexColors.MessageBoxWarningTitle;
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Width of the chosen button row: n buttons plus n + 1 gaps of BUTTON_OFFSET, plus 2. With
		/// the default 90-pixel buttons that is 116 for one, 218 for two and 320 for three; an
		/// unlisted set gives 2.
		/// </summary>
		private int GetTotalButtonWidth()
		{
			int totalButtonWidth = 0;
			switch(m_buttons)
			{
				case MessageBoxButtons.OK:
					totalButtonWidth = m_buttonWidth + BUTTON_OFFSET * 2;//button width + border
					break;
				case MessageBoxButtons.OkCancel:
				case MessageBoxButtons.YesNo:
				case MessageBoxButtons.RetryCancel:
					totalButtonWidth = m_buttonWidth * 2 + BUTTON_OFFSET * 3;//2 button width + border
					break;

				case MessageBoxButtons.AbortRetryIgnore:
				case MessageBoxButtons.YesNoCancel:
				case MessageBoxButtons.SaveAsDontSave:
					totalButtonWidth = m_buttonWidth * 3 + BUTTON_OFFSET * 4;//3 button width + border
					break;
			}

			// Add buffer value to make equal space on each side
			return totalButtonWidth + 2;
		}

		/// <summary>
		/// CalculateFormSize
		/// </summary>
		/// <returns></returns>
		private Size CalculateFormSize()
		{
			// Width is the largest of the message, title, button row plus check box, and caption
			// needs, capped at maxBoxWidth. Height is the title and message text, at least the
			// icon height, plus room for the button panel. Needs CreateMessageAreaImage and
			// AdjustButtonSize to have run, since it reads m_messageSize, m_titleSize and
			// m_buttonWidth.
			int width;
		    int checkBoxWidth = 0;
            int messageWidth;
		    int titleWidth;
		    int buttonsWidth;
		    using (Graphics graphics = CreateGraphics())
		    {
			    // Measure required width for the caption
			    SizeF titleSize = graphics.MeasureString(m_caption, SystemFonts.CaptionFont);
                // The window caption is measured in the system caption font and padded by 40, so a
                // long caption widens the box; e.g. 100 pixels of text needs 140.
                width = (int)titleSize.Width + SCREEN_OFFSET; // check box deal gets padded into the small buffer not used

                // The check box sits left of the buttons in the same row, so its measured width
                // plus 40 is added to the button row width below.
                if (m_dontShowAgainVisible && m_checkBoxDontShowAgain != null)
                {
                    checkBoxWidth = (int) (graphics.MeasureString(m_checkBoxDontShowAgain.Text, m_checkBoxDontShowAgain.Font).Width +
                                    SCREEN_OFFSET);
                    
                    // width accounting for flication is -5, account for -5 regardless of flication (only matters in 120 DPI display)
                    m_checkBoxDontShowAgain.Width = checkBoxWidth - 5;
                }
		    }

            
            // Message need = text width + 20 + 10 + icon width; e.g. a 300-pixel message with an
            // icon needs 300 + 20 + 10 + 32 = 362.
            messageWidth = (int) m_messageSize.Width + (SCREEN_OFFSET / 2) + ICON_MESSAGE_OFFSET +
                (m_iconType == MessageBoxIcon.None ?  0 : IMAGE_WIDTH);

            titleWidth = (int)m_titleSize.Width + (SCREEN_OFFSET / 2) + ICON_MESSAGE_OFFSET +
                (m_iconType == MessageBoxIcon.None ? 0 : IMAGE_WIDTH);
            if (titleWidth > messageWidth)
            {
                messageWidth = titleWidth;
            }

            // E.g. one OK button (116) and no check box stays below 362, so the message width
            // wins.
            buttonsWidth = GetTotalButtonWidth() + checkBoxWidth;
            if (buttonsWidth > messageWidth)
            {
                messageWidth = buttonsWidth;
            }

            if (width > messageWidth)
            {
                messageWidth = width;
            }

            // The cap is applied last, so no caption, message or button row can push the box past
            // the screen-derived maximum.
            if (messageWidth > maxBoxWidth)
            {
                messageWidth = maxBoxWidth;
            }

            // Height is message + title + 10, plus 10 more below a title; e.g. a 48-pixel message
            // alone gives 58.
            int height = (int) m_messageSize.Height + (int) m_titleSize.Height + ICON_MESSAGE_OFFSET
                         + ((int)m_titleSize.Height == 0 ? 0 : TITLE_MESSAGE_GAP);

            // An icon taller than the text sets the minimum; a 32-pixel icon leaves 58 unchanged.
            if (m_iconType != MessageBoxIcon.None)
            {
                if (m_iconImage.Height > height)
                {
                    height = m_iconImage.Height;
                }
            }

            // Adds 32 + 12 + 15 = 59 for the button panel and the gap above it, so the example
            // returns 362 x 117. The panel placed in InitializeComponent covers the bottom 44
            // pixels, leaving 15 between content and buttons.
            return new Size(messageWidth, height + BUTTON_HEIGHT + BUTTON_OFFSET + MESSAGE_BUTTON_OFFSET);
		}

        
	    /// <summary>
		/// CreateMessageAreaImage
		/// </summary>
		private void CreateMessageAreaImage()
		{
		    // The bitmap is allocated at the largest possible box size, before DrawTitle lowers
		    // the height limit; OnPaint draws it whole, and the client area clips whatever lies
		    // outside.
		    m_messageImage = new Bitmap(maxBoxWidth, m_maxMessageBoxHeight);
			
			using(Graphics graphics = Graphics.FromImage(m_messageImage))
			{
				// Cleared to the colour setBackColor chose, so InitializeComponent must call
				// setBackColor first.
				graphics.Clear(BackColor);
			    if (!string.IsNullOrEmpty(m_messageTitle))
			    {
			        // Title before message: DrawTitle fills m_titleSize and lowers the height
			        // limit, and DrawMessage uses both.
			        DrawTitle(graphics);
			    }

				DrawMessage(graphics);
			    if (m_iconType != MessageBoxIcon.None)
				{
					DrawImage(graphics);
				}
			}
		}

	    /// <summary>
	    /// Places the buttons of the chosen set in the panel and applies any caller texts. It runs
	    /// twice in InitializeComponent: first so AdjustButtonSize measures the final labels, then
	    /// again after the panel has its real width, which every position here is taken from.
	    /// </summary>
	    private void ArrangeButtons()
	    {
		    int leftPos;
		    int totalWidth;
	        switch(m_buttons)
			{
				// Centred case: a 400-pixel panel and a 90-pixel button give 200 - 45 = 155.
				case MessageBoxButtons.OK:
                    //if there is a not checked checkbox, the button is place near to the check box if not the button is placed in the centre
                    if (m_dontShowAgainVisible)
                    {
                        // With the check box shown, e.g. 400 - (90 + 24) = 286, so the button ends
                        // 24 pixels from the panel's right edge and the left side is left to the
                        // check box.
                        totalWidth = m_buttonWidth + 2 * BUTTON_OFFSET;
                        leftPos = (m_panelButtons.Width - totalWidth);
                    }
                    else
					{
						// calculate default button position to be centered
						leftPos = m_panelButtons.Width / 2 - m_buttonWidth / 2;//Width-col
                    }
					// A null caller text keeps the resource label set in InitializeButtons.
					if(m_button1Text != null)
					{
						m_buttonOk.Text = m_button1Text;
					}
		    		// Every button sits PANEL_VERTICAL_BUTTON_OFFSET below the panel top, at the
		    		// shared m_buttonWidth.
		    		m_buttonOk.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					
					m_buttonOk.Visible = true;
					m_buttonOk.Enabled = true;

					break;

				case MessageBoxButtons.AbortRetryIgnore:
                    // Multi-button rows are right-aligned: the first starts at the panel width
                    // minus n widths and n + 1 gaps, and each next one moves right by width + 12.
                    // For three 90-pixel buttons in 400 pixels that gives 82, 184 and 286, ending
                    // 24 pixels from the right edge.
                    totalWidth = 3 * m_buttonWidth + 4 * BUTTON_OFFSET;//3 button width + border
					leftPos = (m_panelButtons.Width - totalWidth);
					if(m_button1Text != null)
					{
						m_buttonAbort.Text = m_button1Text;
					}
					m_buttonAbort.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonAbort.Visible = true;
					m_buttonAbort.Enabled = true;
                    leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button2Text != null)
					{
						m_buttonRetry.Text = m_button2Text;
					}
					m_buttonRetry.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					
					m_buttonRetry.Visible = true;
					m_buttonRetry.Enabled = true;

					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button3Text != null)
					{
						m_buttonIgnore.Text = m_button3Text;
					}
					m_buttonIgnore.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonIgnore.Visible = true;
					m_buttonIgnore.Enabled = true;
					break;

				case MessageBoxButtons.OkCancel:
                    // Two 90-pixel buttons in 400 pixels start at 400 - 216 = 184 and 286.
                    totalWidth = 2 * m_buttonWidth + 3 * BUTTON_OFFSET;	// width of both buttons + border
					leftPos = (m_panelButtons.Width - totalWidth);
					if(m_button1Text != null)
					{
						m_buttonOk.Text = m_button1Text;
					}
					m_buttonOk.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonOk.Visible = true;
					m_buttonOk.Enabled = true;
					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button2Text != null)
					{
						m_buttonCancel.Text = m_button2Text;
					}
					m_buttonCancel.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonCancel.Visible = true;
					m_buttonCancel.Enabled = true;

					break;

				case MessageBoxButtons.RetryCancel:
                    totalWidth = 2 * m_buttonWidth + 3 * BUTTON_OFFSET;	// width of both buttons + border
					if(m_button1Text != null)
					{
						m_buttonRetry.Text = m_button1Text;
					}
					leftPos = (m_panelButtons.Width - totalWidth);
					m_buttonRetry.Bounds = new Rectangle(leftPos,
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonRetry.Visible = true;
					m_buttonRetry.Enabled = true;
					if(m_button2Text != null)
					{
						m_buttonCancel.Text = m_button2Text;
					}
					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					m_buttonCancel.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonCancel.Visible = true;
					m_buttonCancel.Enabled = true;

					break;

				case MessageBoxButtons.YesNo:
					totalWidth = 2 * m_buttonWidth + 3 * BUTTON_OFFSET;	// width of both buttons + border
					leftPos = (m_panelButtons.Width - totalWidth);
					if(m_button1Text != null)
					{
						m_buttonYes.Text = m_button1Text;
					}
					m_buttonYes.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
					m_buttonYes.Visible = true;
					m_buttonYes.Enabled = true;
					leftPos += BUTTON_OFFSET + m_buttonWidth;// width of button + border
					if(m_button2Text != null)
					{
						m_buttonNo.Text = m_button2Text;
					}

					m_buttonNo.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
					m_buttonNo.Visible = true;
					m_buttonNo.Enabled = true;

					break;
				case MessageBoxButtons.YesNoCancel:
					totalWidth = 3 * m_buttonWidth + 4 * BUTTON_OFFSET;	// width of both buttons + 2 borders + edge borders
					leftPos = (m_panelButtons.Width - totalWidth);
                    if (m_button1Text != null)
					{
						m_buttonYes.Text = m_button1Text;
					}
					m_buttonYes.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
					m_buttonYes.Visible = true;
					m_buttonYes.Enabled = true;

					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button2Text != null)
					{
						m_buttonNo.Text = m_button2Text;
					}
					m_buttonNo.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
					m_buttonNo.Visible = true;
					m_buttonNo.Enabled = true;

					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button3Text != null)
					{
						m_buttonCancel.Text = m_button3Text;
					}
					m_buttonCancel.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
					m_buttonCancel.Visible = true;
					m_buttonCancel.Enabled = true;

					break;
                case MessageBoxButtons.SaveAsDontSave:
					totalWidth = 3 * m_buttonWidth + 4 * BUTTON_OFFSET;	// width of both buttons + 2 borders + edge borders
					leftPos = (m_panelButtons.Width - totalWidth);
                    if (m_button1Text != null)
					{
                        m_buttonSave.Text = m_button1Text;
					}
                    m_buttonSave.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
                    m_buttonSave.Visible = true;
                    m_buttonSave.Enabled = true;

					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					if(m_button2Text != null)
					{
                        m_buttonDontSave.Text = m_button2Text;
					}
                    m_buttonDontSave.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth,
						BUTTON_HEIGHT);
                    m_buttonDontSave.Visible = true;
                    m_buttonDontSave.Enabled = true;

					leftPos += BUTTON_OFFSET + m_buttonWidth;						// width of button + border
					// Cancel takes the third slot and the third caller text; for SaveAsDontSave
					// the constructor has set that text to null, so the resource label stays.
					if(m_button3Text != null)
					{
						m_buttonCancel.Text = m_button3Text;
					}
					m_buttonCancel.Bounds = new Rectangle(leftPos, 
						PANEL_VERTICAL_BUTTON_OFFSET, 
						m_buttonWidth, 
						BUTTON_HEIGHT);
					m_buttonCancel.Visible = true;
					m_buttonCancel.Enabled = true;

					break;
                    
			}
		    
            // Position the checkbox
            if (m_dontShowAgainVisible && m_checkBoxDontShowAgain != null)
            {
                // The check box sits 12 pixels from the left and is centred vertically in the
                // panel, which has its final size by the second ArrangeButtons call.
                m_checkBoxDontShowAgain.Location = new Point(BUTTON_OFFSET,
                    (m_panelButtons.Height - m_checkBoxDontShowAgain.Height)/2);
            }
		}

        /// <summary>
        /// Calculates and returns the default width based on the controls text
        /// </summary>
        /// <param name="button">
        /// The button to check width of text
        /// </param>
        /// <param name="g">
        /// The graphics object to use to calculate the width
        /// </param>
        /// <param name="currentSize">
        /// The current size value to use if its larger
        /// </param>
	    private static int GetButtonDefaultWidth(Control button, Graphics g, int currentSize)
		{
            // Buttons not created for the current set are null and leave the width unchanged.
            if (button != null)
			{
				SizeF textSize = g.MeasureString(button.Text, button.Font);
				// E.g. a label measuring 95.4 pixels rounds to 95, plus 12 gives 107, which
				// replaces a current 90.
				int newSize = (int)Math.Round(textSize.Width) + BUTTON_OFFSET;
				if (newSize > currentSize)
				{
                    return newSize;
				}
			}
            return currentSize;
		}

		/// <summary>
		/// Sets the size of the button. Called in the constructor after calling
		/// InitializeComponents()
		/// </summary>
		private void AdjustButtonSize()
		{

			// Calculate the size of the text and use if larger than the default width
			// If width is changed then we need to recalculate the button margins
			// as at present the width of all buttons is set to one value.
            using (Graphics graphics = CreateGraphics())
            {
                // All buttons share one width: m_buttonWidth only grows, ending at the widest
                // label plus 12 or the initial 90, whichever is larger. Must run before
                // CalculateFormSize and the final ArrangeButtons, which both use it; buttons
                // already placed keep their old width until ArrangeButtons runs again.
                m_buttonWidth = GetButtonDefaultWidth(m_buttonOk, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonCancel, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonYes, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonNo, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonRetry, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonAbort, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonIgnore, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonSave, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonDontSave, graphics, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonOk, graphics, m_buttonWidth);
            }
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

	        // Only present when keypad navigation was on at construction; the first zone is then
	        // activated as the form loads.
	        if (m_zoneActivationManager != null)
	        {
		        m_zoneActivationManager.ActivateFirstZone();
	        }
        }
	    
        protected override void OnPaint(PaintEventArgs e)
        {
            // Content comes only from the bitmap made in CreateMessageAreaImage, drawn one pixel
            // in from the left; a border rectangle of Width - 1 by Height - 1 is drawn over it.
            e.Graphics.DrawImage(m_messageImage, 1, ClientRectangle.Y);
            using (Pen borderPen = new Pen(RalsanexColors.BorderColor))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
            }
            base.OnPaint(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview, set in InitializeComponent, lets the form see Escape before the focused
            // button; every button set handled in InitializeButtons sets m_closeOnEscKey, so
            // Escape cancels any of them.
            if (e.KeyCode == Keys.Escape && m_closeOnEscKey)
            {
                DialogResult = DialogResult.Cancel;
            }
            base.OnKeyDown(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // BeginInvoke defers the bring-to-top call until after Shown returns, on the UI
            // thread; the flag is cleared so it happens only once.
            if (m_forceToForeground)
            {
                // must happen on GUI thread, since this is SDG message, delayed command needed
                BeginInvoke(new Action(() => Win32Util.BringMessageBoxToTop(this)));
                m_forceToForeground = false;
            }
        }
		#endregion

		#region Dispose

        // Dispose buffers and bitmaps also the form
        protected override void Dispose(bool disposing)
        {
            // textFont is also the check box font, so it is disposed with the form and not
            // earlier.
            if (disposing)
            {
                if (m_messageImage != null)
                {
                    m_messageImage.Dispose();    
                }
                
                if (textFont != null)
                {
                    textFont.Dispose();    
                }
            }
            base.Dispose(disposing);
        }
		#endregion

        /// <summary>
        /// Order matters: the background colour comes before the content bitmap, the bitmap before
        /// CalculateFormSize (it fills m_messageSize and m_titleSize), the panel before
        /// InitializeButtons adds to it, and AdjustButtonSize before the size is computed. The
        /// panel is then placed at y = client height - 44 with height 43, ending one pixel above
        /// the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            setBackColor();

            CreateMessageAreaImage();

            if (s_supportKeypadNavigation)
            {
                m_zoneActivationManager = new ZoneActivationManager();

                NavigableZone navigableButtons = new NavigableZone();
                navigableButtons.ZoneActivationManager = m_zoneActivationManager;

                m_zoneActivationManager.ParentForm = this;
                m_zoneActivationManager.Enabled = true;

                m_panelButtons = navigableButtons;
            }
            else
            {
                m_panelButtons = new XPanel();
            }

            InitializeButtons();
            // Applies the caller's button texts so that AdjustButtonSize measures them.
            ArrangeButtons();
            AdjustButtonSize();

            FormBorderStyle = FormBorderStyle.None;
            
            AutoScaleMode = AutoScaleMode.None;
            // Calculate the size of the form based on the message etc
		    Size calculatedSize = CalculateFormSize();
		    ClientSize = new Size(calculatedSize.Width, calculatedSize.Height);

            // Allow the form to handle keystrokes
            KeyPreview = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;

            // Hide buttons
            MinimizeBox = false;
            MaximizeBox = false;
            // Always hide from the taskbar
            ShowInTaskbar = false;
            // Hide icon
            ShowIcon = false;

            // Set the caption
		    Text = m_caption;
		    if (ActiveForm != null)
		    {
                Icon = ActiveForm.Icon;    
		    }
		    // Position to the center screen
		    StartPosition = FormStartPosition.CenterParent;
            
            m_panelButtons.BackColor = BackColor;
            m_panelButtons.Parent = this;
            m_panelButtons.Bounds = new Rectangle(1, ClientSize.Height - BUTTON_HEIGHT - BUTTON_OFFSET, 
                Width - 2, BUTTON_HEIGHT + 2 * PANEL_VERTICAL_BUTTON_OFFSET - 1);
            ArrangeButtons();
            ResumeLayout(false);
        }

        /// <summary>
        /// Creates only the buttons of the chosen set, each with its resource label, the shared
        /// Click handler and a placeholder position at (0,0) that ArrangeButtons replaces; the
        /// other button fields stay null.
        /// </summary>
        private void InitializeButtons()
        {
            switch (m_buttons)
            {
                case MessageBoxButtons.OK:
                    m_buttonOk = new XButton();
                    m_buttonOk.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonOk.Text = Resources.ButtonOk;
                    m_buttonOk.Click += m_button_Click;

                    // allow tab key selection
                    m_panelButtons.Controls.Add(m_buttonOk);
                    m_buttonOk.Focus();
                    m_buttonOk.Visible = true;
                    m_closeOnEscKey = true;
                    break;

                case MessageBoxButtons.OkCancel:
                    m_buttonOk = new XButton();
                    m_buttonOk.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonOk.Text = Resources.ButtonOk;
                    m_buttonOk.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonOk);
                    m_buttonOk.Focus();
                    m_buttonOk.BringToFront();

                    // Setup the second button
                    m_buttonCancel = new XButton();
                    m_buttonCancel.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonCancel.Text = Resources.ButtonCancel;
                    m_buttonCancel.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    m_buttonAbort = new XButton();
                    m_buttonAbort.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonAbort.Text = Resources.ButtonAbort;
                    m_buttonAbort.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonAbort);
                    m_buttonAbort.Focus();

                    m_buttonRetry = new XButton();
                    m_buttonRetry.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonRetry.Text = Resources.ButtonRetry;
                    m_buttonRetry.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonRetry);

                    m_buttonIgnore = new XButton();
                    m_buttonIgnore.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonIgnore.Text = Resources.ButtonIgnore;
                    m_buttonIgnore.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonIgnore);
                    m_closeOnEscKey = true;
                    break;

                case MessageBoxButtons.RetryCancel:
                    m_buttonRetry = new XButton();
                    m_buttonRetry.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonRetry.Text = Resources.ButtonRetry;
                    m_buttonRetry.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonRetry);
                    m_buttonRetry.Focus();

                    m_buttonCancel = new XButton();
                    m_buttonCancel.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonCancel.Text = Resources.ButtonCancel;
                    m_buttonCancel.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                   

                case MessageBoxButtons.YesNo:
                    m_buttonYes = new XButton();
                    m_buttonYes.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonYes.Text = Resources.ButtonYes;
                    m_buttonYes.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();

                    m_buttonNo = new XButton();
                    m_buttonNo.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonNo.Text = Resources.ButtonNo;
                    m_buttonNo.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonNo);
                    m_closeOnEscKey = true;
                    break;
                    

                case MessageBoxButtons.YesNoCancel:
                    m_buttonYes = new XButton();
                    m_buttonYes.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonYes.Text = Resources.ButtonYes;
                    m_buttonYes.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();
                    
                    m_buttonNo = new XButton();
                    m_buttonNo.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonNo.Text = Resources.ButtonNo;
                    m_buttonNo.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonNo);

                    m_buttonCancel = new XButton();
                    m_buttonCancel.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonCancel.Text = Resources.ButtonCancel;
                    m_buttonCancel.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                case MessageBoxButtons.SaveAsDontSave:
                    m_buttonSave = new XButton();
                    m_buttonSave.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonSave.Text = Resources.ButtonSave;
                    m_buttonSave.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonSave);
                    m_buttonSave.Focus();

                    m_buttonDontSave = new XButton();
                    m_buttonDontSave.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonDontSave.Text = Resources.ButtonDonotSave;
                    m_buttonDontSave.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonDontSave);

                    m_buttonCancel = new XButton();
                    m_buttonCancel.Bounds = new Rectangle(0, 0, m_buttonWidth, BUTTON_HEIGHT);
                    m_buttonCancel.Text = Resources.ButtonCancel;
                    m_buttonCancel.Click += m_button_Click;

                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;

            }

            // Starts checked when DontShowAgainByDefault is set; its width is set in
            // CalculateFormSize and its location in ArrangeButtons.
            if (m_dontShowAgainVisible)
            {
                m_checkBoxDontShowAgain = new XCheckBox();
                m_checkBoxDontShowAgain.AutoSize = false;
                m_checkBoxDontShowAgain.Text = Resources.DontShowAgain; // flicks when setting width here if not 5 shorter    
                m_checkBoxDontShowAgain.Checked = m_dontShowAgainByDefault;
                m_checkBoxDontShowAgain.BackColor = BackColor;
                m_checkBoxDontShowAgain.Font = textFont;
                m_checkBoxDontShowAgain.TextAlign = ContentAlignment.MiddleLeft;
                m_panelButtons.Controls.Add(m_checkBoxDontShowAgain);
            	// m_checkBoxDontShowAgain.Location will be set after the size of the panel has been calculated
            }
        }

	    /// <summary>
	    /// Pass, Fail and None share the window background; this must run before
	    /// CreateMessageAreaImage and before the panel and check box copy BackColor.
	    /// </summary>
	    private void setBackColor()
	    {
		    switch(m_iconType)
		    {
			    case MessageBoxIcon.Information:
				    BackColor = RalsanexColors.MessageBoxInfoBackground;
				    break;
			    case MessageBoxIcon.Error:
				    BackColor = RalsanexColors.MessageBoxErrorBackground;
				    break;
			    case MessageBoxIcon.Question:
				    BackColor = RalsanexColors.MessageBoxQuestionBackground;
				    break;
			    case MessageBoxIcon.Warning:
				    BackColor = RalsanexColors.MessageBoxWarningBackground;
				    break;
			    default:
				    BackColor = RalsanexColors.WindowBackground;
				    break;
		    }
	    }

        #region Member Variables
        
	    /// <summary>
	    /// Owned by the form and disposed in Dispose; it is also given to the check box.
	    /// </summary>
	    private readonly Font textFont; // unscaled base size

	    private readonly MessageBoxIcon m_iconType;
		private readonly MessageBoxButtons m_buttons;
        private readonly Image m_iconImage;
       
		private readonly string m_caption;

        /// <summary>
        /// True for every button set InitializeButtons handles; it gates Escape in OnKeyDown.
        /// </summary>
        private bool m_closeOnEscKey;
        /// <summary>
        /// Passed by ref to MeasureAndFormatString, so after DrawTitle it may hold the formatted
        /// title.
        /// </summary>
        private string m_messageTitle;
	    
	    /// <summary>
	    /// Passed by ref in DrawMessage, so after drawing it may hold the formatted message rather
	    /// than the caller's text.
	    /// </summary>
	    private string m_message;
		/// <summary>
		/// Downscaled size of the drawn message, read by CalculateFormSize.
		/// </summary>
		private SizeF m_messageSize;
        /// <summary>
        /// Stays zero when there is no title, since DrawTitle is skipped; layout code treats a zero
        /// height as no title.
        /// </summary>
        private SizeF m_titleSize;
		private Image m_messageImage;

        // height is variable based on text size, width is fixed based on icon size
        private int m_maxMessageBoxHeight;

	    
        /// <summary>
        /// Shared width of every button; it starts at 90 and only widens in AdjustButtonSize.
        /// </summary>
        private int m_buttonWidth = 90;
        /// <summary>
        /// Null keeps the resource label; button 1 is the leftmost of the set, e.g. Abort, Yes or
        /// Save.
        /// </summary>
        private readonly string m_button1Text;
        private readonly string m_button2Text;
        private readonly string m_button3Text;

        private readonly bool m_dontShowAgainVisible;
        private readonly bool m_dontShowAgainByDefault;

	    /// <summary>
	    /// Forms currently inside ShowDialog, shared by all instances; CloseAll walks it.
	    /// </summary>
	    private static readonly List<CuifMessageBox> s_openedMessageBoxFormList = new List<CuifMessageBox>();
        private static bool s_supportKeypadNavigation;
	    /// <summary>
	    /// Unscaled width limits set in the constructor; maxBoxWidth also sets the width of the
	    /// content bitmap.
	    /// </summary>
	    private readonly int maxBoxWidth;
        private readonly int maxMessageWidth;

        /// <summary>
        /// Set when the box has no visible owner; OnShown acts on it once.
        /// </summary>
        private bool m_forceToForeground;

        #endregion
		
		#region Delegates and Events
        
		private XButton m_buttonOk;
		private XButton m_buttonCancel;
		private XButton m_buttonYes;
		private XButton m_buttonNo;
		private XButton m_buttonRetry;
		private XButton m_buttonAbort;
		private XButton m_buttonIgnore;
		private XButton m_buttonSave;
		private XButton m_buttonDontSave;

        /// <summary>
        /// A NavigableZone, which derives from XPanel, when keypad navigation is on; otherwise a
        /// plain XPanel.
        /// </summary>
        private XPanel m_panelButtons;
        /// <summary>
        /// Null unless SupportKeypadNavigation was true when the box was built.
        /// </summary>
        private ZoneActivationManager m_zoneActivationManager;
        /// <summary>
        /// Null unless the don't-show-again option is visible.
        /// </summary>
        private XCheckBox m_checkBoxDontShowAgain;
		#endregion

	    #region Text Constants
        private const int IMAGE_WIDTH = 32;
        private const int BUTTON_HEIGHT = 32;
        private const int BUTTON_OFFSET = 12;
        private const int TOP_OFFSET = 10;
        private const int SIDE_OFFSET = 10;
        private const int MESSAGE_BUTTON_OFFSET = 15;		// between bottom of message and buttons 
		private const int ICON_MESSAGE_OFFSET = 10;			// Offset between icon/border and message/border(sides and top). When no icon the offset is on all sides.
		/// <summary>
		/// Panel height is BUTTON_HEIGHT + 2 * 6 - 1 = 43, so buttons have 6 pixels above them and
		/// 5 below.
		/// </summary>
		private const int PANEL_VERTICAL_BUTTON_OFFSET = 6;	// Offset between horizontal buttons and panel edge for Height
		private const int PANEL_BOTTOM_BORDER_OFFSET = 1;
		private const int PANEL_LEFT_BORDER_OFFSET = 1;
		private const int PANEL_RIGHT_BORDER_OFFSET = 2;	// border shadow, panel right side and client rightside doesnt align

		private const int TITLE_MESSAGE_GAP = 10;			// gap between title and message
        
	    /// <summary>
	    /// Used both as the margin kept from the screen edge and as padding around measured widths;
	    /// half of it (20) pads the message and title widths.
	    /// </summary>
	    private const int SCREEN_OFFSET = 40;

        #endregion
    }
}
