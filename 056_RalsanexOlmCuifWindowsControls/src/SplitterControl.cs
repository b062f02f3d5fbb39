/*
 * Combines a bar with four SplitterBox children, placed from left to right as usrOLMUnit and then
 * boxes 3, 2 and 1. Most setters store the value in a backing field and pass it on to the matching
 * child, which invalidates itself and repaints. Getters return the backing field rather than the
 * child's current state. The one exception is OLMUnitBoxText, which has no field and reads the
 * child directly. The designer sets images on the children directly, and the children start out
 * visible, so these fields stay null or false until their setters run.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  [DesignTimeVisible(true)]
  public partial class SplitterControl : UserControl
  {
    #region " Private Instance Form Fields "

    /// <summary>
    /// This stays null until OLMUnitBoxImage is set, even though the designer has already given
    /// usrOLMUnit an image.
    /// </summary>
    private Image olmunitBoxImage;

    private Image splitterBox1Image;

    private Image splitterBox2Image;

    private Image splitterBox3Image;

    private string splitterBox1Value;

    private string splitterBox2Value;

    private string splitterBox3Value;

    /// <summary>
    /// These start as false while the children are visible, so a Visible getter returns false until
    /// its setter has been called.
    /// </summary>
    private bool splitterBox1Visible;

    private bool splitterBox2Visible;

    private bool splitterBox3Visible;

    private string splitterBoxStageValue;

    private string splitterBox1StageValue;

    private string splitterBox2StageValue;

    private string splitterBox3StageValue;

    #endregion

    #region " Instance Constructors "

    public SplitterControl()
    {
      InitializeComponent();
    }

    #endregion

    #region " Public Instance Methods "

    public Image OLMUnitBoxImage
    {
      get
      {
        return olmunitBoxImage;
      }
      set
      {
        olmunitBoxImage = value;
        // Assigning the image to the child also sets its picture box image, so the image shows at
        // once.
        usrOLMUnit.SplitterBoxImage = value;
      }
    }

    public Image SplitterBox1Image
    {
      get
      {
        return splitterBox1Image;
      }
      set
      {
        splitterBox1Image = value;
        usrSplitterBox1.SplitterBoxImage = value;
      }
    }

    public Image SplitterBox2Image
    {
      get
      {
        return splitterBox2Image;
      }
      set
      {
        splitterBox2Image = value;
        usrSplitterBox2.SplitterBoxImage = value;
      }
    }

    public Image SplitterBox3Image
    {
      get
      {
        return splitterBox3Image;
      }
      set
      {
        splitterBox3Image = value;
        usrSplitterBox3.SplitterBoxImage = value;
      }
    }

    public bool SplitterBox3Visible
    {
      get
      {
        return splitterBox3Visible;
      }
      set
      {
        splitterBox3Visible = value;
        // Hiding a box leaves its slot empty. The other boxes do not move, because their locations
        // are fixed by the designer.
        usrSplitterBox3.Visible = value;
      }
    }

    public bool SplitterBox2Visible
    {
      get
      {
        return splitterBox2Visible;
      }
      set
      {
        splitterBox2Visible = value;
        usrSplitterBox2.Visible = value;
      }
    }

    public bool SplitterBox1Visible
    {
      get
      {
        return splitterBox1Visible;
      }
      set
      {
        splitterBox1Visible = value;
        usrSplitterBox1.Visible = value;
      }
    }

    /// <summary>
    /// There is no backing field here, so get and set both go straight to the child.
    /// </summary>
    public string OLMUnitBoxText
    {
      get
      {
        return usrOLMUnit.SplitterBoxValue;
      }
      set
      {
        usrOLMUnit.SplitterBoxValue = value;
      }
    }

    public string SplitterBox1Value
    {
      get
      {
        return splitterBox1Value;
      }
      set
      {
        splitterBox1Value = value;
        // The child invalidates its picture box, so the new value is drawn over the image on the
        // next paint.
        usrSplitterBox1.SplitterBoxValue = value;
      }
    }

    public string SplitterBox2Value
    {
      get
      {
        return splitterBox2Value;
      }
      set
      {
        splitterBox2Value = value;
        usrSplitterBox2.SplitterBoxValue = value;
      }
    }

    public string SplitterBox3Value
    {
      get
      {
        return splitterBox3Value;
      }
      set
      {
        splitterBox3Value = value;
        usrSplitterBox3.SplitterBoxValue = value;
      }
    }

    public string SplitterBoxStageValue
    {
      get
      {
        return splitterBoxStageValue;
      }
      set
      {
        splitterBoxStageValue = value;
        // The stage value for the first box goes to usrOLMUnit, which draws it centred above its
        // picture.
        usrOLMUnit.SplitterBoxStageValue = splitterBoxStageValue;
      }
    }

    public string SplitterBox1StageValue
    {
      get
      {
        return splitterBox1StageValue;
      }
      set
      {
        splitterBox1StageValue = value;
        // The setter passes on the field it has just written, so the field and the child always
        // receive the same string.
        usrSplitterBox1.SplitterBoxStageValue = splitterBox1StageValue;
      }
    }

    public string SplitterBox2StageValue
    {
      get
      {
        return splitterBox2StageValue;
      }
      set
      {
        splitterBox2StageValue = value;
        usrSplitterBox2.SplitterBoxStageValue = splitterBox2StageValue;
      }
    }

    public string SplitterBox3StageValue
    {
      get
      {
        return splitterBox3StageValue;
      }
      set
      {
        splitterBox3StageValue = value;
        // An empty or null string makes the child skip drawing its stage text.
        usrSplitterBox3.SplitterBoxStageValue = splitterBox3StageValue;
      }
    }
    #endregion
  }
}
