/*
 * Converts pixel values between a 96-DPI layout and the screen's DPI using one scale factor per
 * axis. The factors are read from the desktop's Graphics once, when the type is first used, so
 * later DPI changes are not picked up. Scale methods multiply and Downscale methods divide,
 * rounding to whole pixels for integer types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.WinForms
{
  public static class DpiHelper
  {
    static DpiHelper()
    {
      // IntPtr.Zero gives the desktop's Graphics; for example, 144 DPI yields a factor of 1.5 on
      // that axis.
      using (Graphics gx = Graphics.FromHwnd(IntPtr.Zero))
      {
        scaleFactor.Width = gx.DpiX / 96f;
        scaleFactor.Height = gx.DpiY / 96f;
      }
    }

    private static SizeF scaleFactor;

    public static SizeF ScaleFactor
    {
      get { return scaleFactor; }
    }

    public static float RatioX
    {
      get { return scaleFactor.Width; }
    }

    public static float RatioY
    {
      get { return scaleFactor.Height; }
    }

    public static int ScaleX(int pixels)
    {
      // Math.Round rounds halves to even: at a factor of 1.5, 10 becomes 15 and 7 (10.5) becomes
      // 10.
      return (int)Math.Round(pixels * scaleFactor.Width);
    }

    public static int ScaleY(int pixels)
    {
      return (int)Math.Round(pixels * scaleFactor.Height);
    }

    public static Point Scale(Point point)
    {
      return new Point(ScaleX(point.X), ScaleY(point.Y));
    }

    public static Size Scale(Size size)
    {
      return new Size(ScaleX(size.Width), ScaleY(size.Height));
    }

    public static SizeF Scale(SizeF sizeF)
    {
      return new SizeF(sizeF.Width * scaleFactor.Width, sizeF.Height * scaleFactor.Height);
    }

    public static Rectangle Scale(Rectangle rect)
    {
      // Position is scaled as well as size.
      return new Rectangle(ScaleX(rect.Left), ScaleY(rect.Top), ScaleX(rect.Width), ScaleY(rect.Height));
    }

    public static int DownscaleX(int pixels)
    {
      return (int)Math.Round(pixels / scaleFactor.Width);
    }

    public static int DownscaleY(int pixels)
    {
      return (int)Math.Round(pixels / scaleFactor.Height);
    }

    public static Rectangle Downscale(Rectangle rect)
    {
      return new Rectangle(
        (int)Math.Round(rect.Location.X / scaleFactor.Width),
        (int)Math.Round(rect.Location.Y / scaleFactor.Height),
        (int)Math.Round(rect.Width / scaleFactor.Width),
        (int)Math.Round(rect.Height / scaleFactor.Height));
    }

    public static SizeF Downscale(SizeF sizeF)
    {
      return new SizeF(sizeF.Width / scaleFactor.Width, sizeF.Height / scaleFactor.Height);
    }

    public static Size GetMaxFormSizeFor96Dpi(Form form)
    {
      Size maxSize = Screen.GetWorkingArea(form).Size;
      // Unlike the Downscale methods, this truncates: a 1920-pixel working area at factor 1.25
      // gives 1536.
      if (scaleFactor.Width != 1f)
        maxSize.Width = (int)(maxSize.Width / scaleFactor.Width);
      if (scaleFactor.Height != 1f)
        maxSize.Height = (int)(maxSize.Height / scaleFactor.Height);

      return maxSize;
    }
  }
}
