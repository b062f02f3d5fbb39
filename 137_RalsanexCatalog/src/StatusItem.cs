using System;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of an item in an status pane in a iLion application.
    /// </summary>
    public class StatusItem : IContentElement, IComparable<StatusItem>
    {
        /// <summary>
        /// Occurs when the <see cref="StatusItem.Visible"/> property changes.
        /// </summary>
        public event EventHandler VisibleChanged;
        /// <summary>
        /// Holds the item's state object.
        /// </summary>
        private IStatusItemState state;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="StatusItem"/> class.
        /// </summary>
        /// <param name="id">The item's id.</param>
        /// <param name="contentFactory">The item's content factory.</param>
        internal StatusItem(object id, Object paneId, IContentFactory contentFactory)
        {
            // The pane id is set here, but the item is only linked to a pane's events through
            // StatusPane.AttachItem.
            StatusItemId = id;
            StatusPaneId = paneId;
            ContentFactory = contentFactory;
        }

        /// <summary>
        /// Gets the item's id.
        /// </summary>
        public Object StatusItemId { get; private set; }
        
        /// <summary>
        /// Gets or sets the item's pane id.
        /// </summary>
        public Object StatusPaneId { get; set; }

        /// <summary>
        /// Gets or sets the item's index within its pane.
        /// </summary>
        /// <value>
        /// The item's index.
        /// </value>
        public int Index { get; set; }

        /// <summary>
        /// Gets the item's state object.
        /// </summary>
        public IStatusItemState State
        {
            get
            {
                // The state is fetched lazily once and cached.
                return state ?? (state = Context.Get<IClientStateService>().GetStatusItemState(this));
            }
        }

        /// <summary>
        /// Gets the item's content factory.
        /// </summary>
        public IContentFactory ContentFactory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the status item should be visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return State.Visible;
            }
            set
            {
                IStatusItemState state = State;
                // The event fires only on a real change.
                if (state.Visible == value)
                {
                    return;
                }
                state.Visible = value;
                if (VisibleChanged != null)
                {
                    VisibleChanged(this, EventArgs.Empty);
                }
            }
        }

        #region IComparable<StatusItem> Members

        /// <summary>
        /// Compares to the given <see cref="StatusItem"/>.
        /// </summary>
        /// <param name="other">The other <see cref="StatusItem"/>.</param>
        public int CompareTo(StatusItem other)
        {
            // This throws if other is null, unlike MenuItem.CompareTo.
            return Index.CompareTo(other.Index);
        }

        #endregion
    }
}
