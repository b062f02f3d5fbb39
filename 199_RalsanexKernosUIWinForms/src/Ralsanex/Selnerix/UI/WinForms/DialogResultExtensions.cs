/*
 * Converts between WinForms DialogResult and WindowResult by member name, parsed
 * case-insensitively. Enum.Parse throws ArgumentException when the target enum has no member of
 * that name.
 */
using System;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Selnerix.UI.WinForms
{
  public static class DialogResultExtensions
  {
    public static WindowResult ToWindowResult(this System.Windows.Forms.DialogResult result)
    {
      return (WindowResult)Enum.Parse(typeof(WindowResult), result.ToString(), true);
    }

    public static System.Windows.Forms.DialogResult ToDialogResult(this WindowResult result)
    {
      return (System.Windows.Forms.DialogResult)Enum.Parse(typeof(System.Windows.Forms.DialogResult), result.ToString(), true);
    }
  }
}
