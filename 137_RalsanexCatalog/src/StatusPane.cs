using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a status pane in a iLion application. This class is immutable.
    /// </summary>
    public class StatusPane
    {
        /// <summary>
        /// Occurs when the <see cref="StatusItem.Visible"/> property changes.
        /// </summary>
        public event EventHandler<StatusItemChangedEventArgs> StatusItemStateChanged;

        /// <summary>
        /// Despite the immutability claim above, items attach and detach by changing their own pane
        /// id.
        /// </summary>
        private Object paneId;

        /// <summary>
        /// Constructs a new Status Pane.
        /// </summary>
        internal StatusPane(Object paneId)
        {
            this.paneId = paneId;
        }

        public Object StatusPaneId
        {
            get
            {
                return paneId;
            }
        }

        public StatusItem[] StatusItems
        {
            get
            {
                List<StatusItem> statusItems = new List<StatusItem>();
                foreach (StatusItem statusItem in MainApplication.Instance.StatusItems)
                {
                    // A status item with a null pane id, as a detached item has, is skipped.
                    if (Equals(statusItem.StatusPaneId, paneId))
                    {
                        statusItems.Add(statusItem);
                    }
                }
                // The sort is stable by Index, so equal indexes keep the application order.
                // Indexes are not renumbered.
                statusItems.StableSort();
                return statusItems.ToArray();
            }
        }

        /// <summary>
        /// Attaches a status item to this pane.
        /// </summary>
        /// <param name="item">The status item. </param>
        public void AttachItem(StatusItem item)
        {
            // No guard against duplicates: attaching twice subscribes twice and raises the event
            // twice.
            item.StatusPaneId = paneId;
            item.VisibleChanged += OnItemStateChanged;
        }

        /// <summary>
        /// Detaches a status item from this pane.
        /// </summary>
        /// <param name="item">The status item. </param>
        public void DetachItem(StatusItem item)
        {
            // Handlers are removed before the id is cleared, so no events arrive for the detached
            // item.
            item.VisibleChanged -= OnItemStateChanged;
            item.StatusPaneId = null;
        }

        private void OnItemStateChanged(object sender, EventArgs e)
        {
            StatusItem changedItem = sender as StatusItem;
            if (changedItem != null && !Equals(changedItem.StatusPaneId, paneId))
            {
                changedItem.VisibleChanged -= OnItemStateChanged;
                return;
            }
            if (StatusItemStateChanged != null)
            {
                StatusItemStateChanged(this, new StatusItemChangedEventArgs(this, sender as StatusItem));
            }
        }
    }
}
