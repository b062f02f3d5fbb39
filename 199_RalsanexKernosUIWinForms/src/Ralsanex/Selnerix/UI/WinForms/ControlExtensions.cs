/*
 * Pauses and resumes a control's repainting with the Windows WM_SETREDRAW message, and shortens a
 * string until it measures narrower than a width. FitText measures the current candidate and
 * estimates from the overshoot how many characters to drop. It then rebuilds a candidate from the
 * original text with GetTrimmedText and repeats until the candidate fits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms.Properties;
using System.Globalization;


namespace Ralsanex.Selnerix.UI.WinForms
{
  public static class ControlExtensions
  {
    public static void SuspendDrawing(this Control control)
    {
      NativeMethods.SendMessage(control.Handle, NativeMethods.WM_SETREDRAW, false, 0);
    }

    public static void ResumeDrawing(this Control control)
    {
      NativeMethods.SendMessage(control.Handle, NativeMethods.WM_SETREDRAW, true, 0);
      // Refresh forces a repaint, because changes made while redraw was off were not drawn.
      control.Refresh();
    }


    public static string FitText(this Control control, string text, bool addEllipsis)
    {
      return FitText(control, text, addEllipsis, Resources.Ellipsis);
    }

    public static string FitText(this Control control, string text, bool addEllipsis, string ellipsis)
    {
      if (control == null || control.IsDisposed)
        return string.Empty;

      using (Graphics gx = control.CreateGraphics())
      {
        return FitText(text, gx, control.Font, control.Width, addEllipsis, ellipsis);
      }
    }

    public static string FitText(this string text, Graphics gx, Font font, int availWidth, bool addEllipsis)
    {
      return FitText(text, gx, font, availWidth, addEllipsis, Resources.Ellipsis);
    }

    public static string FitText(this string text, Graphics gx, Font font, int availWidth, bool addEllipsis, string ellipsis)
    {
      if (string.IsNullOrEmpty(text) || availWidth <= 0)
        return string.Empty;

      // The candidate must fit with 1.5% to spare: the loop stops only when the available width
      // divided by the measured width reaches 1.015.
      const float epsilon = 0.015f;

      double doubleAvailWidth = Convert.ToDouble(availWidth, CultureInfo.InvariantCulture);

      string result = text;
      double ratio = 0;
      int toRemove = 0;

      do
      {
        float realWidth = gx.MeasureString(result, font).Width;

        ratio = doubleAvailWidth / realWidth;

        if (ratio >= 1 + epsilon)
          break;

        // Example: with 30 characters, available width 100 and measured width 150, the ratio is
        // 0.667 and decreaseRatio is (1.015 - 0.667) * 0.9 = 0.313. Then 30 * 0.313 rounds to 9
        // characters removed. At least one character is removed on every pass.
        double decreaseRatio = ((1 + epsilon) - ratio) * 0.9;
        int toRemoveStep = Math.Max(1, Convert.ToInt32(result.Length * decreaseRatio));

        // toRemove accumulates and is always counted against the original text, not against the
        // previous candidate.
        toRemove += toRemoveStep;

        result = GetTrimmedText(text, toRemove, addEllipsis, ellipsis);
      }
      while (ratio < 1 + epsilon);

      return result;
    }

    private static string GetTrimmedText(string text, int toRemove, bool addEllipsis, string ellipsis)
    {
      // The ellipsis length is subtracted too. With addEllipsis the head is kept and the ellipsis
      // is appended; without it, the ellipsis is prepended to the tail. The result is empty when
      // nothing would remain.
      int toKeep = text.Length - toRemove - ellipsis.Length;

      if (toKeep > 0)
      {
        if (addEllipsis)
        {
          return text.Substring(0, toKeep) + ellipsis;
        }
        else
        {
          return ellipsis + text.Substring(text.Length - toKeep, toKeep);
        }
      }
    
      return string.Empty;
    }
  }
}
