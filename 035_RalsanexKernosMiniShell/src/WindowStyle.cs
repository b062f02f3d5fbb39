namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// Window style bits the shell sets on its own windows (GWL_EXSTYLE values).
  /// </summary>
  internal static class WindowStyle
  {
    /// <summary>Keeps a window off the taskbar and out of Alt+Tab.</summary>
    public const int WS_EX_TOOLWINDOW = 0x00000080;
  }
}
