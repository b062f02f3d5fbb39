using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a view in an iLion application.
    /// The different views are loaded in the different tabs, hosted by the 'Tabbed' zone.
    /// </summary>
    public class View : IContentElement
    {
        /// <summary>
        /// Occurs when the tab is activated.
        /// </summary>
        public event EventHandler OnActivate;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="View"/> class.
        /// </summary>
        /// <param name="viewId">The view's id.</param>
        internal View(Object viewId)
        {
            ViewId = viewId;
        }

        /// <summary>
        /// Gets the view's id.
        /// </summary>
        public Object ViewId { get; private set; }

        /// <summary>
        /// Gets or sets the view's content factory.
        /// </summary>
        public IContentFactory ContentFactory { get; set; }

        /// <summary>
        /// Fires the <see cref="OnActivate"/> event of this view.
        /// </summary>
        internal void FireActivate()
        {
            if (OnActivate != null)
            {
                // The sender is the main application, not the view; handlers that need the view
                // must capture it.
                OnActivate(Context.MainApplication, EventArgs.Empty);
            }
        }
    }
}
