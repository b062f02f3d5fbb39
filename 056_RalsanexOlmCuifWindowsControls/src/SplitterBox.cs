/*
 * A user control that shows an image in a child picture box and draws two strings on it: a value
 * string over the picture and a stage string centred near the top of the control. Each text setter
 * stores the string and invalidates the surface that draws it, so the next Paint event redraws it.
 * The designer's label is hidden, so the stage text the user sees comes from the control's own
 * Paint handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  public partial class SplitterBox : UserControl
  {
    #region " Private Instance Fields "

    private Image boxImage;

    private Size boxSize;

    private Font textFont;

    private string boxText;

    private string boxLabel;

    private Font stringFont;

    /// <summary>
    /// Holds the most recent measurement of the stage text, which is taken again on every paint.
    /// </summary>
    private SizeF stringSize;

    #endregion

    #region " Instance Constructors "

    public SplitterBox()
    {
      InitializeComponent();

      Paint += new PaintEventHandler(SplitterBox_Paint);
      // The value string is drawn on the picture box rather than on the control, so it sits on top
      // of the image.
      pbxSplitterBox.Paint += new PaintEventHandler(pbxSplitterBox_Paint);

      stringFont = Constants.TEXT_FONT;
      stringSize = new SizeF();
    }
    #endregion

    #region " Public Instance Properties "

    public Image SplitterBoxImage
    {
      get
      {
        return boxImage;
      }
      set
      {
        boxImage = value;
        pbxSplitterBox.Image = value;
      }
    }

    public Size SplitterBoxSize
    {
      get
      {
        return boxSize;
      }
      set
      {
        boxSize = value;
        pbxSplitterBox.Size = value;
        // The picture box and the control are given the same size, while the picture box keeps its
        // designer location.
        this.Size = value;
      }
    }

    public Font SplitterValueFont
    {
      get
      {
        return textFont;
      }
      set
      {
        textFont = value;
      }
    }

    public string SplitterBoxValue
    {
      get
      {
        return boxText;
      }
      set
      {
        boxText = value;
        // Only the picture box is invalidated, because only its Paint handler draws this value.
        pbxSplitterBox.Invalidate();
      }
    }

    public string SplitterBoxStageValue
    {
      get
      {
        return boxLabel;
      }
      set
      {
        boxLabel = value;
        // The label is hidden by the designer, so this text is only stored there; Invalidate makes
        // SplitterBox_Paint draw it.
        lblSplitterValue.Text = SplitterBoxStageValue;
        Invalidate();
      }
    }
    #endregion
    #region " Private Instance Event Handlers "

    private void SplitterBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (!string.IsNullOrEmpty(SplitterBoxStageValue))
      {
        using (Brush textBrush = new SolidBrush(Constants.LETTERS_COLOR))
        {
          stringSize = e.Graphics.MeasureString(SplitterBoxStageValue, stringFont);

          // For example, a width of 56 and a measured width of 30 give (56 - 30) / 2 = 13. Text
          // wider than the control gives a negative X and is clipped on both sides.
          float stringX = (this.Width - stringSize.Width) / 2;
          e.Graphics.DrawString(SplitterBoxStageValue, stringFont, textBrush, stringX, 8f);
        }
      }
    }

    private void pbxSplitterBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (!string.IsNullOrEmpty(SplitterBoxValue))
      {
        // The value is drawn at the fixed point (28, 12) in picture box coordinates with a 7-point
        // font, not with SplitterValueFont.
        using (Brush textBrush = new SolidBrush(Constants.LETTERS_COLOR))
        using (Font valueFont = new Font("Arial", 7, FontStyle.Bold))
        {
          // A new Font is made on every paint and is disposed after drawing.
          e.Graphics.DrawString(
            SplitterBoxValue,
            valueFont,
            textBrush, 
            28, 
            12);
        }
      }
    }

    #endregion
  }
}
