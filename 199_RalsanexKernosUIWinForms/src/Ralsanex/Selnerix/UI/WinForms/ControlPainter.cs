/*
 * Static GDI+ routines that draw borders, toolbar buttons, aligned single-line and multiline text,
 * and images with optional color-key transparency. DrawToolBarButton gets its image and text
 * rectangles from GetImageTextBounds, based on the item's image-text relation. It then draws the
 * image through color-key attributes, the text, and an optional dotted focus mark. The text and
 * image routines share GetTextLocation and GetImageLocation, which turn a ContentAlignment, bounds
 * and margins into a top-left point. The transparent color is the pixel read from the image at a
 * given position, so that position must lie inside the image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.AppModel;
using Printing = System.Drawing.Printing;

namespace Ralsanex.Selnerix.UI.WinForms
{
  internal static class ControlPainter
  {
    internal static void DrawBorder(Graphics g, Color borderColor, Rectangle bounds)
    {
      using (Pen borderPen = new Pen(borderColor))
      {
        // One is subtracted from width and height because GDI+ DrawRectangle outlines an area one
        // pixel wider and taller than the size given. This keeps the border inside bounds.
        g.DrawRectangle(borderPen, bounds.X, bounds.Y,
          bounds.Width - 1, bounds.Height - 1);
      }
    }

    internal static void DrawToolBarButton(Graphics g, ToolBarItem item,
      Size btnSize, Rectangle clientRect, Image image, bool focus, ScaleFactor factor)
    {
      // Without an image nothing is drawn at all, not even the text or the focus mark.
      if (image == null)
        return;

      //Find all rectangles for text and image and save
      RectangleF textbound;
      Rectangle imagebound;

      //If parent component is not null so nor the ToolStrip or MenuStrip
      //is. Often we need a solid transparent color to preview the image
      //in a disabled state.
      if (item.Parent != null)
      {
        using (Brush back = new SolidBrush(Color.Transparent))
        {
          g.FillRectangle(back, clientRect);
        }
      }

      //Get text and image boundaries
      GetImageTextBounds(item, btnSize, clientRect,
        out textbound, out imagebound, factor);

      using (ImageAttributes att =
        GetTransparentAttributes(image, item.TransparentPixelPosition, item.TransparentImage))
      {
        // The source rectangle is the image's top-left btnSize region, and imagebound has that
        // same size in each handled relation. So the image is drawn unscaled, and a larger image
        // is cropped.
        g.DrawImage(image, imagebound, 0, 0, btnSize.Width, btnSize.Height, GraphicsUnit.Pixel, att);
      }

      //Assigns text!
      if (!string.IsNullOrEmpty(item.Text))
      {
        // Disabled items use the shared disabled text color instead of ForeColor.
        using (Brush textbrush = new SolidBrush(
          item.Enabled ? item.ForeColor : RalsanexColors.DisabledText))
        using (StringFormat strFormat = new StringFormat())
        {
          strFormat.Alignment = StringAlignment.Center;
          // Text over the image is centered vertically; otherwise it starts at the top of its
          // rectangle.
          strFormat.LineAlignment =
            (item.ImageTextRelation == ImageAndTextRelation.TextOverImage ? StringAlignment.Center :
            StringAlignment.Near);

          string subText = string.Empty;
          StartToolBarItem startItem = item as StartToolBarItem;
          if (startItem != null)
          {
            subText = startItem.SubText;
          }

          if (!string.IsNullOrEmpty(subText))
          {
            using (Font font = RalsanexFonts.CreateDefault())
            {
              SizeF sz = g.MeasureString(subText, font);
              // Shrinks the text rectangle by the sub-text height plus 3 pixels; for example, a
              // sub-text 13 pixels tall takes 16 off. The main text and then the bottom-aligned
              // sub-text are both drawn into this reduced rectangle.
              textbound.Height -= (sz.Height + 3);

              //First string
              g.DrawString(item.Text, item.Font, textbrush, textbound, strFormat);

              //Second string
              strFormat.Alignment = StringAlignment.Center;
              strFormat.LineAlignment = StringAlignment.Far;
              g.DrawString(subText, font, textbrush, textbound, strFormat);
            }
          }
          else
          {
            g.DrawString(item.Text, item.Font, textbrush, textbound, strFormat);
          }
        }
      }

      //Draw a focus factor indicator
      if (focus)
      {
        using (Pen focuspen = new Pen(RalsanexColors.HeaderText))
        {
          focuspen.DashStyle = DashStyle.Dot;
          ExtendedGraphics exGraphics = new ExtendedGraphics(g);
          // The focus mark starts 2 pixels inside the image bounds and is 5 pixels narrower and
          // shorter. It is drawn with a dotted pen in the header text color.
          Rectangle rec = new Rectangle(imagebound.X + 2, imagebound.Y + 2,
            imagebound.Width - 5, imagebound.Height - 5);

          exGraphics.DrawRoundRectangle(focuspen, rec.X, rec.Y, rec.Width, rec.Height, 7);
        }
      }
    }

    /// <summary>
    /// Places the image and text rectangles for a toolbar item; in each listed relation the text
    /// rectangle reaches a scaled 4 pixels past each side of the client rectangle. A relation not
    /// listed in the switch leaves both rectangles empty.
    /// </summary>
    internal static void GetImageTextBounds(ToolBarItem toolBarItem,
      Size buttonSize, Rectangle clientRectangle,
      out RectangleF textBound, out Rectangle imageBound,
      ScaleFactor scaleFactor)
    {
      textBound = new RectangleF();
      imageBound = new Rectangle();

      switch (toolBarItem.ImageTextRelation)
      {
      case ImageAndTextRelation.TextAboveImage:
        // The image is centered horizontally: client X 0 and width 60 with a 32-wide button give X
        // = 0 + 30 - 16 = 14. The image sits at the bottom, with the text filling the height above
        // it.
        imageBound.X = clientRectangle.X +
          (clientRectangle.Width / 2) - (buttonSize.Width / 2);
        imageBound.Y = clientRectangle.Height - buttonSize.Height;
        imageBound.Width = buttonSize.Width;
        imageBound.Height = buttonSize.Height;
        textBound.X = clientRectangle.X - scaleFactor.ScaleWidth(4);
        textBound.Width = clientRectangle.Width + scaleFactor.ScaleWidth(8);
        textBound.Y = clientRectangle.Y;
        textBound.Height = clientRectangle.Height - buttonSize.Height;
        break;
      case ImageAndTextRelation.TextBelowImage:
        imageBound.X = clientRectangle.X + (clientRectangle.Width / 2) -
          (buttonSize.Width / 2);
        // The image sits 2 pixels below the top and the text starts 2 pixels below the image. For
        // example, client Y 0 and button height 32 give image Y 2, image bottom 34 and text Y 36.
        imageBound.Y = clientRectangle.Y + 2;
        imageBound.Width = buttonSize.Width;
        imageBound.Height = buttonSize.Height;
        textBound.X = clientRectangle.X - scaleFactor.ScaleWidth(4);
        textBound.Width = clientRectangle.Width + scaleFactor.ScaleWidth(8);
        textBound.Y = imageBound.Bottom + 2;
        textBound.Height = clientRectangle.Height - buttonSize.Height;
        break;
      case ImageAndTextRelation.TextOverImage:
        textBound.X = clientRectangle.X - scaleFactor.ScaleWidth(4) ;
        textBound.Width = clientRectangle.Width + scaleFactor.ScaleWidth(8);
        // The text spans the full client height, while the image is centered both ways behind it.
        textBound.Y = clientRectangle.Y;
        textBound.Height = clientRectangle.Height;
        imageBound.X = clientRectangle.X +
          (clientRectangle.Width / 2) - (buttonSize.Width / 2);
        imageBound.Y = clientRectangle.Y +
          (clientRectangle.Height / 2) - (buttonSize.Height / 2);
        imageBound.Width = buttonSize.Width;
        imageBound.Height = buttonSize.Height;
        break;
      }
    }

    /// <summary>
    /// Draws text unwrapped in a rectangle of exactly its measured size, positioned by
    /// GetTextLocation with 3-pixel margins on each side. Null or empty text draws nothing.
    /// </summary>
    public static void DrawText(Graphics g, Rectangle bounds, string text,
      ContentAlignment textAlign, Font font, Color textColor)
    {
      if (string.IsNullOrEmpty(text))
        return;

      SizeF sz = g.MeasureString(text, font);

      float x, y;
      GetTextLocation(sz, textAlign, bounds, new Printing.Margins(3, 3, 3, 3), out x, out y);

      RectangleF tframe = new RectangleF(x, y, sz.Width, sz.Height);
      using (Brush textBrush = new SolidBrush(textColor))
      {
        g.DrawString(text, font, textBrush, tframe);
      }
    }

    internal static void DrawMultilineText(Graphics g, Rectangle bounds,
      string text, ContentAlignment textAlign, Font font, Color textColor, Printing.Margins margins)
    {
      //Draws text over the picture with word wrap
      if (string.IsNullOrEmpty(text))
        return;

      SizeF sz = g.MeasureString(text, font);

      float x, y;
      GetTextLocation(sz, textAlign, bounds, margins, out x, out y);

      // Lines are split only on '\n', so a '\r' before it stays part of the line text.
      string[] stringLines = text.Split(new char[] { '\n' });
      float tx, stepy;
      float ty = y;
      // Each line gets an equal share of the whole text's measured height; for example, 45 pixels
      // over 3 lines gives a 15-pixel step. The first line starts at the block's top y.
      stepy = (sz.Height / stringLines.Length);

      Brush textBrush = new SolidBrush(textColor);
      try
      {
        foreach (string t in stringLines)
        {
          SizeF lsz = g.MeasureString(t, font);
          float lineY;

          //Get Width of each Line.
          GetTextLocation(lsz, textAlign, bounds, margins, out tx, out lineY);

          // The x is truncated to a whole pixel.
          RectangleF tframe = new RectangleF((int)tx, ty, lsz.Width, lsz.Height);
          g.DrawString(t, font, textBrush, tframe);

          ty += stepy;
        }
      }
      finally
      {
        // The brush is disposed in finally, so it is released even if drawing throws.
        if (textBrush != null)
          textBrush.Dispose();
      }
    }

    /// <summary>
    /// The caller owns and must dispose the returned attributes. When the image is marked
    /// transparent, the pixel's color is set as both the low and high key, so only that exact color
    /// becomes transparent.
    /// </summary>
    private static ImageAttributes GetTransparentAttributes(Image image,
      System.Drawing.Point transparentPixelPosition, bool isTransparentImage)
    {
      //Gets the key to identify image via attributes.
      Color color = TransparentColorKey(image, transparentPixelPosition);

      //Define our ImageAttribute
      ImageAttributes att = new ImageAttributes();

      if (!isTransparentImage)
        att.ClearColorKey();
      else
        att.SetColorKey(color, color);

      return att;
    }

    private static Color TransparentColorKey(Image imageToRead,
      System.Drawing.Point transparentPixelPosition)
    {
      //This function reads a image file and return the color of the pixel at the given position.
      using (Bitmap temp = new Bitmap(imageToRead))
      {
        // Copying into a new Bitmap lets GetPixel work on any Image. The position must lie inside
        // the image, or GetPixel throws ArgumentOutOfRangeException.
        return temp.GetPixel(transparentPixelPosition.X, transparentPixelPosition.Y);
      }
    }

    /// <summary>
    /// Draws an image with supplied alignment and option to define a
    /// color by its pixel position as Transparent.
    /// </summary>
    /// <param name="g">The graphics instance to use</param>
    /// <param name="image">Image to draw</param>
    /// <param name="align">Image alignment</param>
    /// <param name="bounds">Draw boundary</param>
    /// <param name="transparent">Flag used to signify if image is transparent.</param>
    /// <param name="transparentPixel">
    /// Pixel position of image to be used as the transparency marker
    /// (i.e. transparency will be set on this colour).
    /// </param>
    public static void DrawImage(Graphics g, Image image, ContentAlignment align,
      Rectangle bounds, bool transparent, Point transparentPixel)
    {
      DrawImage(g, image, new Printing.Margins(0, 0, 0, 0), align, bounds, transparent,
        transparentPixel);
    }

    /// <summary>
    /// Draws an image with supplied alignment and option to
    /// define a color by its pixel position as Transparent.
    /// </summary>
    /// <param name="gx">The graphics instance to use</param>
    /// <param name="image">Image to draw</param>
    /// <param name="margins">marging around the image</param>
    /// <param name="align">Image alignment</param>
    /// <param name="bounds">Draw boundary</param>
    /// <param name="transparent">Flag used to signify if image is transparent.</param>
    /// <param name="transparentPixel">
    /// Pixel position of image to be used as the transparency marker
    /// (i.e. transparency will be set on this color).
    /// </param>
    public static void DrawImage(Graphics gx, Image image, Printing.Margins margins,
      ContentAlignment align, Rectangle bounds, bool transparent, Point transparentPixel)
    {
      Point imageLocation = GetImageLocation(image, margins, align, bounds);
      Color transparentColorKey = TransparentColorKey(image, transparentPixel);

      // The destination keeps the image's own size, so no scaling happens; only the location
      // depends on alignment and margins.
      Rectangle destRect = new Rectangle(imageLocation.X, imageLocation.Y,
        image.Width, image.Height);

      using (ImageAttributes attr = new ImageAttributes())
      {
        if (!transparent)
          attr.ClearColorKey();
        else
          attr.SetColorKey(transparentColorKey, transparentColorKey);

        // The clip set to bounds stays on gx after this method returns, so it also limits later
        // drawing with the same Graphics.
        gx.SetClip(bounds);
        gx.DrawImage(image, destRect, 0, 0, image.Width, image.Height,
          GraphicsUnit.Pixel, attr);
      }
    }

    private static Point GetImageLocation(Image image, ContentAlignment align, Rectangle bounds)
    {
      return GetImageLocation(image, new Printing.Margins(0, 0, 0, 0), align, bounds);
    }

    private static Point GetImageLocation(Image image,
      Printing.Margins margins, ContentAlignment align, Rectangle bounds)
    {
      // Centering uses integer division and ignores margins on that axis, while edge alignments
      // apply the matching margin. Example: bounds 100x50 at (10,10), a 33x20 image and
      // MiddleCenter give x = 10 + 50 - 16 = 44 and y = 10 + 25 - 10 = 25. Alignments not listed
      // fall back to the left and top margins.
      float x = bounds.X, y = bounds.Y;
      switch (align)
      {
      case ContentAlignment.MiddleCenter:
        x += bounds.Width / 2 - image.Width / 2;
        y += bounds.Height / 2 - image.Height / 2;
        break;
      case ContentAlignment.MiddleLeft:
        x += margins.Left;
        y += bounds.Height / 2 - image.Height / 2;
        break;
      case ContentAlignment.TopCenter:
        x += bounds.Width / 2 - image.Width / 2 + margins.Top;
        y = bounds.Y;
        break;
      case ContentAlignment.TopRight:
        x += bounds.Width - image.Width - margins.Right;
        y += margins.Top;
        break;
      case ContentAlignment.TopLeft:
        x += margins.Left;
        y += margins.Top;
        break;
      case ContentAlignment.BottomCenter:
        x += bounds.Width / 2 - image.Width / 2;
        y += bounds.Height - image.Height - margins.Bottom;
        break;
      case ContentAlignment.BottomLeft:
        x += margins.Left;
        y += bounds.Height - image.Height - margins.Bottom;
        break;
      case ContentAlignment.BottomRight:
        x += bounds.Width - image.Width - margins.Right;
        y += bounds.Height - image.Height - margins.Bottom;
        break;
      case ContentAlignment.MiddleRight:
        x += bounds.Width - image.Width - margins.Right;
        y += bounds.Height / 2 - image.Height / 2;
        break;
      default:
        x += margins.Left;
        y += margins.Top; ;
        break;
      }
      return new Point((int)x, (int)y);
    }

    /// <summary>
    /// Returns the top-left point for text of size sz. Centered axes ignore margins, and edge axes
    /// apply the matching margin. MiddleCenter divides in floating point and shifts one pixel
    /// right: width 100 and text width 40 give x + 31. MiddleLeft and MiddleRight halve
    /// bounds.Height in integer arithmetic before subtracting half the text height.
    /// </summary>
    internal static void GetTextLocation(SizeF sz, ContentAlignment textAlign, Rectangle bounds,
      Printing.Margins textMargins, out float x, out float y)
    {
      x = bounds.X;
      y = bounds.Y;

      switch (textAlign)
      {
      case ContentAlignment.BottomCenter:
        x += (bounds.Width / 2 - (sz.Width) / 2);
        y += (bounds.Height - sz.Height);
        y -= textMargins.Bottom;
        break;
      case ContentAlignment.BottomLeft:
        y += (bounds.Height - sz.Height);
        x += textMargins.Left;
        y -= textMargins.Bottom;
        break;
      case ContentAlignment.BottomRight:
        x += (bounds.Width - sz.Width);
        y += (bounds.Height - sz.Height);
        x -= textMargins.Right;
        y -= textMargins.Bottom;
        break;
      case ContentAlignment.MiddleCenter:
        x += ((bounds.Width / 2f) - (sz.Width / 2) + 1);
        y += ((bounds.Height / 2f) - (sz.Height / 2));
        break;
      case ContentAlignment.MiddleLeft:
        y += ((bounds.Height / 2) - (sz.Height / 2));
        x += textMargins.Left;
        break;
      case ContentAlignment.MiddleRight:
        x += (bounds.Width - sz.Width);
        y += ((bounds.Height / 2) - (sz.Height / 2));
        x -= textMargins.Right;
        break;
      case ContentAlignment.TopCenter:
        x += (bounds.Width / 2 - (sz.Width) / 2);
        y += textMargins.Top;
        break;
      case ContentAlignment.TopRight:
        x += (bounds.Width - sz.Width);
        x -= textMargins.Right;
        y += textMargins.Top;
        break;
      case ContentAlignment.TopLeft:
        x += textMargins.Left;
        y += textMargins.Top;
        break;
      default:
        x += textMargins.Left;
        y += textMargins.Top;
        break;
      }
    }
  }
}
