/*
 * Reports that a client window has closed, along with the cancelled flag supplied by whoever
 * raised the event.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class WindowClosedEventArgs : EventArgs
  {
    public WindowClosedEventArgs(
      IClientWindow clientWindow,
      bool cancelled)
    {
      ClientWindow = clientWindow;
      Cancelled = cancelled;
    }

    public bool Cancelled { get; private set; }
    public IClientWindow ClientWindow { get; private set; }
  }
}
