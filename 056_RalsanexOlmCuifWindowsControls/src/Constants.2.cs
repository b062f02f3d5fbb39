/*
 * Holds the shared drawing settings for these controls. SplitterBox paints its stage text in
 * TEXT_FONT with LETTERS_COLOR, and BAR_COLOR is copied once, at type initialization, from
 * INI_Constants.
 */
namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  using Ralsanex.Kernos.Windows.Controls.Properties;

  using System.Drawing;
  
  public class Constants
  {
    public const int BAR_X1 = 5;

    public const int BAR_X2 = 245;

    public static readonly Color BAR_COLOR = INI_Constants.VISIBLE_BAR_LINE_COLOR;

    public static readonly Color LETTERS_COLOR = Color.Black;
    
    public static readonly Font TEXT_FONT = new Font("Arial", 12, FontStyle.Bold);

    public static readonly Font DG_TEXT_FONT = new Font("Arial", 8, FontStyle.Bold);
  }
}
