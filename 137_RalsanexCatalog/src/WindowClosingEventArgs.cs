/*
 * Cancelable notice that a client window is closing; Cancelling carries the caller's flag, while
 * Cancel starts false for handlers to set.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class WindowClosingEventArgs : CancelEventArgs
  {
    public WindowClosingEventArgs(
      IClientWindow clientWindow,
      bool cancelling)
    {
      ClientWindow = clientWindow;
      Cancelling = cancelling;
      Cancel = false;
    }

    public bool Cancelling { get; private set; }
    public IClientWindow ClientWindow { get; private set; }
  }
}
