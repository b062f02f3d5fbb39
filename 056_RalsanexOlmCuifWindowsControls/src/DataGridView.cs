namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  using Ralsanex.Kernos.Windows.Controls.Properties;

  using System;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;

  /// <summary>
  /// Class used to create a customized <see cref="Forms.DataGridViewTextBoxColumn"/>.
  /// </summary>
  public class DataGridViewCustomTextBoxColumn : DataGridViewTextBoxColumn
  {
    #region " Public Instance Constructors "

    /// <summary>
    /// Every cell created for this column uses the custom cell, so editing always goes through the
    /// custom editing control.
    /// </summary>
    public DataGridViewCustomTextBoxColumn()
      : base() => CellTemplate = new DataGridViewCustomTextBoxCell();

    #endregion
  }

  /// <summary>
  /// Class used to create a customized <see cref="Forms.DataGridViewTextBoxCell"/>.
  /// </summary>
  public class DataGridViewCustomTextBoxCell : DataGridViewTextBoxCell
  {
    #region " Public Instance Properties "

    /// <summary>
    /// The grid builds its editor from this type, which is what swaps in the context-menu blocking
    /// editor.
    /// </summary>
    public override Type EditType => typeof(DataGridViewCustomTextBoxEditingControl);

    #endregion
  }

  public class DataGridViewCustomTextBoxEditingControl : DataGridViewTextBoxEditingControl
  {
    #region " Private Constant Fields "

    private const int WM_CONTEXTMENU = 0x007B;

    #endregion

    #region " Protected Instance Methods "

    protected override void WndProc(ref Message message)
    {
      switch (message.Msg)
      {
        // Returning without calling the base procedure swallows the message, so no context menu is
        // shown.
        case WM_CONTEXTMENU:
          return;          //Ignore requests for context menu to prevent clipboard use ...
        default:
          // All other messages keep the standard text box behaviour.
          base.WndProc(ref message);
          break;
      }
    }
    #endregion  
  }
}
