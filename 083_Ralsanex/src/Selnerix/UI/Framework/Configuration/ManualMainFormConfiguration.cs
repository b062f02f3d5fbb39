#pragma warning disable 1591

namespace Ralsanex.Kernos.UI.Framework.Configuration {
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Describes the layout for a Selnerix application.
  /// </summary>
  public sealed class ManualMainFormConfiguration : MainFormConfiguration {
    /// <summary>
    /// Initializes a new instance of the <see cref="ManualMainFormConfiguration"/> class.
    /// </summary>
    /// <param name="size">The default (and minimum) size for the application window.</param>
    /// <param name="initialMainFormWindowState">One of the values of <see cref="System.Windows.Forms.FormWindowState"/>
    /// which indicate how the application window will initially be created.</param>
    /// <param name="titleBarPosition">One of the values of <see cref="MainFormTitleBarStyle"/> which indicate
    /// where the title bar for the application is positioned.</param>
    /// <param name="statusBarStyle">One of the values of <see cref="MainFormStatusBarStyle"/> which define
    /// where and how the status bar for the application is to be displayed.</param>
    public ManualMainFormConfiguration(
  Size size,
  FormWindowState initialMainFormWindowState,
  MainFormTitleBarStyle titleBarPosition,
  MainFormStatusBarStyle statusBarStyle) {
      // Values are stored without validation; the size is documented as both the default and the
      // minimum window size.
      Size = size;
      InitialMainFormWindowState = initialMainFormWindowState;
      // The parameter is called titleBarPosition, but it is stored as a style value in
      // TitleBarStyle.
      TitleBarStyle = titleBarPosition;
      StatusBarStyle = statusBarStyle;
    }
  }
}

#pragma warning restore 1591
