#region Using Directives


#endregion

namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// This enum is used for specifying the width of the start button.
  /// </summary>
  public enum StartButtonWidth
  {
    /// <summary>
    /// This is the standard start button.
    /// </summary>
    Large = 0,
    /// <summary>
    /// This is an extra-small positionally focused start button.
    /// </summary>
    Small
  }
}
