/*
 * Describes a change to a status item within a status pane.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class StatusItemChangedEventArgs : EventArgs
  {
    public StatusItemChangedEventArgs(
      StatusPane status,
      StatusItem statusItem)
    {
      StatusPane = status;
      // The ids are copied at construction, and a null pane or item gives a null id instead of
      // throwing.
      StatusPaneId = (status != null ? status.StatusPaneId : null);
      StatusItem = statusItem;
      StatusItemId = (statusItem != null ? statusItem.StatusItemId : null);
    }

    public StatusPane StatusPane { get; private set; }
    public object StatusPaneId { get; private set; }
    public StatusItem StatusItem { get; private set; }
    public object StatusItemId { get; private set; }
  }
}
