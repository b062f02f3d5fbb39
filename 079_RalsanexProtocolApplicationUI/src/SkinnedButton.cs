/*
 * A custom-drawn button that pre-renders three bitmaps of its size, one each for normal, hover and
 * pressed, and hands them to the XButton base as its state images. Each bitmap is a vertical
 * two-color gradient with an optional color-keyed image laid over it and an optional single-line
 * border. The constructor fixes the size and colors and allocates the bitmaps once. SetBitmap and
 * the DrawBorder setter each re-render all three through UpdateSkin. The pressed bitmap reverses
 * its gradient and draws the image one pixel lower.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExclude]
    public class SkinnedButton : XButton
    {
        /// <summary>
        /// Supplies a default gradient pair for each of the three states: normal, hover and
        /// pressed.
        /// </summary>
        public SkinnedButton(int width, int height) :
            this(width, height, Color.FromArgb(233, 244, 255), Color.FromArgb(185, 201, 221),
                                Color.FromArgb(255, 252, 218), Color.FromArgb(255, 220, 102),
                                Color.FromArgb(255, 193, 109), Color.FromArgb(255, 163, 64))
        {
        }

        public SkinnedButton(
            int width, int height,
            Color normalBackColorGradient1, Color normalBackColorGradient2,
            Color hoverBackColorGradient1, Color hoverBackColorGradient2,
            Color pressedBackColorGradient1, Color pressedBackColorGradient2) 
        {
            // Custom drawing mode makes the base paint the state images assigned at the end of
            // UpdateSkin.
            ButtonDrawingMode = DrawingMode.Custom;
            
            Width = width;
            Height = height;            

            // The bitmaps take the width and height passed in and are readonly. Later changes to
            // the control's size do not resize them.
            m_normalButtonImage = new Bitmap(width, height);
            m_pressedButtonImage = new Bitmap(width, height);
            m_hoverButtonImage = new Bitmap(width, height);
            m_normalBackColorGradient1 = normalBackColorGradient1;
            m_normalBackColorGradient2 = normalBackColorGradient2;
            m_hoverBackColorGradient1 = hoverBackColorGradient1;
            m_hoverBackColorGradient2 = hoverBackColorGradient2;
            m_pressedBackColorGradient1 = pressedBackColorGradient1;
            m_pressedBackColorGradient2 = pressedBackColorGradient2;

            // Draws the first skin with no overlay. The white color keys have no effect while the
            // image is null.
            SetBitmap(null, Color.White, Color.White);
        }

        /// <summary>
        /// Stores the overlay image and a color-key range; pixels whose channels fall between the
        /// low and high colors are drawn transparent. All three bitmaps are re-rendered right away.
        /// The supplied bitmap is kept by reference and is not disposed by this class.
        /// </summary>
        public void SetBitmap(Bitmap bitmap, Color colorKeyLow, Color colorKeyHigh)
        {
            m_originalImage = bitmap;
            m_transparencyColorKeyLow = colorKeyLow;
            m_transparencyColorKeyHigh = colorKeyHigh;
            UpdateSkin();
        }


        protected override void Dispose(bool disposing)
        {
            // Releases the three bitmaps this class created. m_originalImage is not among them.
            if (m_normalButtonImage != null)
            {
                m_normalButtonImage.Dispose();
            }
            if (m_hoverButtonImage != null)
            {
                m_hoverButtonImage.Dispose();
            }
            if (m_pressedButtonImage != null)
            {
                m_pressedButtonImage.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateSkin()
        {
            // The gradient endpoints sit at the horizontal center of the top and bottom edges,
            // which makes the gradient vertical. For an 80x32 button they are (40,0) and (40,32).
            Point topMiddle = new Point(m_normalButtonImage.Width / 2, 0);
            Point bottomMiddle = new Point(m_normalButtonImage.Width / 2, m_normalButtonImage.Height);

            using (Graphics gNormal = Graphics.FromImage(m_normalButtonImage))
            using (Graphics gHover = Graphics.FromImage(m_hoverButtonImage))
            using (Graphics gPressed = Graphics.FromImage(m_pressedButtonImage))
            using (Brush normalBackBrush = new System.Drawing.Drawing2D.LinearGradientBrush(topMiddle, bottomMiddle, m_normalBackColorGradient1, m_normalBackColorGradient2))
            using (Brush hoverBackBrush = new System.Drawing.Drawing2D.LinearGradientBrush(topMiddle, bottomMiddle, m_hoverBackColorGradient1, m_hoverBackColorGradient2))
            using (Brush pressedBackBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bottomMiddle, topMiddle, m_pressedBackColorGradient1, m_pressedBackColorGradient2))        
            using (Pen borderPen = new Pen(RalsanexColors.BorderColor))
            {
                // Each bitmap is fully refilled, so a re-render never keeps content from an
                // earlier pass such as an old border or image.
                gNormal.FillRectangle(normalBackBrush, 0, 0, m_normalButtonImage.Width, m_normalButtonImage.Height);
                gHover.FillRectangle(hoverBackBrush, 0, 0, m_hoverButtonImage.Width, m_hoverButtonImage.Height);
                gPressed.FillRectangle(pressedBackBrush, 0, 0, m_pressedButtonImage.Width, m_pressedButtonImage.Height);

                if (m_originalImage != null)
                {
                    ImageAttributes imgAttributes = new ImageAttributes();
                    imgAttributes.SetColorKey(m_transparencyColorKeyLow, m_transparencyColorKeyHigh);
                    // Copies the top-left Width x Height pixels of the original image at 1:1
                    // scale. The control's current Width and Height are used here, not the
                    // bitmap's size.
                    gNormal.DrawImage(
                       m_originalImage,
                       new Rectangle(0, 0, Width, Height),
                       0,
                       0,
                       Width,
                       Height,
                       GraphicsUnit.Pixel,
                       imgAttributes);


                    gHover.DrawImage(
                       m_originalImage,
                       new Rectangle(0, 0, Width, Height),
                       0,
                       0,
                       Width,
                       Height,
                       GraphicsUnit.Pixel,
                       imgAttributes);


                    gPressed.DrawImage(
                       m_originalImage,
                       new Rectangle(0, 1, Width, Height),
                       0,
                       0,
                       Width,
                       Height,
                       GraphicsUnit.Pixel,
                       imgAttributes);        
                    imgAttributes.Dispose();
                }

                switch (DrawBorder)
                {
                    case BorderStyle.FixedSingle:
                        // Width-1 and Height-1 keep the right and bottom lines inside the bitmap.
                        // On 80x32 the border covers x 0..79 and y 0..31.
                        gNormal.DrawRectangle(borderPen, 0, 0, m_normalButtonImage.Width - 1, m_normalButtonImage.Height - 1);
                        gHover.DrawRectangle(borderPen, 0, 0, m_hoverButtonImage.Width - 1, m_hoverButtonImage.Height - 1);
                        gPressed.DrawRectangle(borderPen, 0, 0, m_pressedButtonImage.Width - 1, m_pressedButtonImage.Height - 1);
                        break;

                    case BorderStyle.None:
                        break;

                    default:
                        break;
                }

                // The same bitmap objects are assigned again on every render.
                NormalButtonImage = m_normalButtonImage;
                HoverButtonImage = m_hoverButtonImage;
                PressedButtonImage = m_pressedButtonImage;
            }
        }

        public BorderStyle DrawBorder
        {
            get
            {
                return m_drawBorder;
            }

            set
            {
                // Setting the current value again does no work and no re-render.
                if (m_drawBorder != value)
                {
                    // Fixed3D is rejected before the field is written, so the previous border and
                    // skin stay in place.
                    if (value == BorderStyle.Fixed3D)
                    {
                        throw new NotSupportedException("Fixed3D borderstyle is not supported yet.");
                    }
                    m_drawBorder = value;
                    UpdateSkin();
                }
            }
        }

        private Bitmap m_originalImage;
        private readonly Bitmap m_normalButtonImage;
        private readonly Bitmap m_hoverButtonImage;
        private readonly Bitmap m_pressedButtonImage;
        private readonly Color m_normalBackColorGradient1;
        private readonly Color m_normalBackColorGradient2;
        private readonly Color m_hoverBackColorGradient1;
        private readonly Color m_hoverBackColorGradient2;
        private readonly Color m_pressedBackColorGradient1;
        private readonly Color m_pressedBackColorGradient2;
        private Color m_transparencyColorKeyLow;
        private Color m_transparencyColorKeyHigh;
        private BorderStyle m_drawBorder;
    }
}
