namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// System-wide window messages the shell reacts to.
  /// </summary>
  internal static class WindowMessages
  {
    /// <summary>Sent to top-level windows when the system time changes.</summary>
    public const int WM_TIMECHANGE = 0x001E;
    /// <summary>Sent to top-level windows when a system-wide setting (such as the locale) changes.</summary>
    public const int WM_SETTINGCHANGE = 0x001A;
  }
}
