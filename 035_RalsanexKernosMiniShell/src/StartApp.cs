namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// The "starting" message window, 050's StartApp, which this part compiles.
  /// </summary>
  internal class StartApp : Ralsanex.MiniToolbox.Views.StartApp
  {
  }
}
