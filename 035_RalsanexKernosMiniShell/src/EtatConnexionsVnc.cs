namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// The TCP connections of the VNC server, read through 050's VncConnetionState (same API:
  /// Connections(State, port)), which this part compiles.
  /// </summary>
  internal class EtatConnexionsVnc : Ralsanex.MiniToolbox.Views.VncConnetionState
  {
  }
}
