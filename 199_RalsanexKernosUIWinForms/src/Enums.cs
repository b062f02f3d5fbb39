using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
  /// <summary>
  /// Values run 0 to 11 in declaration order, four per check value, each in Normal, Hover, Clicked,
  /// Disabled order.
  /// </summary>
  internal enum CheckboxState
  {
    UncheckedNormal,
    UncheckedHover,
    UncheckedClicked,
    UncheckedDisabled,
    CheckedNormal,
    CheckedHover,
    CheckedClicked,
    CheckedDisabled,
    UnknownNormal,
    UnknownHover,
    UnknownClicked,
    UnknownDisabled
  }

  internal enum PaintState
  {
    Normal,
    Pressed,
    Disabled,
    Hover
  }
  
  public enum XListCheckMode
  {
    None,
    /// <summary>
    /// The toggle mode for check. Check can be checked or unchecked.
    /// </summary>
    Check,
    /// <summary>
    /// The toggle mode for radio buttons. A row can be selected. On selection new row will be selected and cannot be unselected.
    /// </summary>
    Radio,
    /// <summary>
    /// The toggle mode for radio buttons. A row can be selected. On selection new row will replace the old row. Old row may be unselected.
    /// </summary>
    RadioSelect

  }

  /// <summary>
  /// Values run 0 to 5, three per check value; unlike CheckboxState there is no Hover state.
  /// </summary>
  internal enum RadioButtonState
  {
    UncheckedNormal,
    UncheckedClicked,
    UncheckedDisabled,

    CheckedNormal,
    CheckedClicked,
    CheckedDisabled
  }

  /// <summary>
  /// Corners is a flag used to identify what corners are used or not
  /// 
  /// 
  /// TL----------TR
  /// |            |
  /// |            |
  /// |            |
  /// BL----------BR
  /// </summary>
  /// 
    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        /// <summary>
        /// All is the four corners combined: 1 | 2 | 4 | 8 = 15.
        /// </summary>
        All = 15
    }

    /// <summary>
    /// MouseWheelMode defines the behaviour of the MouseWheel
    /// </summary>
    public enum MouseWheelMode
    {
      None,
      Scroll,
      ChangeSelection
    }

    /// <summary>
    /// ImageAndTextRelation defines the placement of the picture in reference
    /// to the text
    /// </summary>
    public enum ImageAndTextRelation
    {
      TextAboveImage,
      TextBelowImage,
      TextOverImage
    }

    /// <summary>
    /// Selects how IScalable.Scale applies its factor.
    /// </summary>
    public enum ScaleFrom
    {
      Relative,
      Absolute
    }
}
