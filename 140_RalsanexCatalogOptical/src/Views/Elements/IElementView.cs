using System;
using System.Drawing;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Presenters.Elements;

namespace Ralsanex.Catalog.Optical.Views.Elements
{
    /// <summary>
    /// This interface represents an <see cref="IElement"/> view integration specifications. This is the basis for all the views supposed to display an <see cref="IElement"/>.
    /// </summary>
    public interface IElementView
    {
        /// <summary>
        /// Occurs when the element is going to be expanded.
        /// </summary>
        event EventHandler<EventArgs> ElementExpanded;

        /// <summary>
        /// Occurs when a revert is requested on a revertable <see cref="IElement"/>.
        /// </summary>
        event EventHandler<EventArgs> RevertRequest;

        /// <summary>
        /// Occurs when a duplicate is requested on a revertable <see cref="IElement"/>.
        /// </summary>
        event EventHandler<EventArgs> DuplicateRequest;

        /// <summary>
        /// Occurs when a delete is requested on a revertable <see cref="IElement"/>.
        /// </summary>
        event EventHandler<EventArgs> DeleteRequest;

        /// <summary>
        /// Occurs when an import is requested on a revertable <see cref="IElement"/>.
        /// </summary>
        event EventHandler<EventArgs> ImportRequest;

        /// <summary>
        /// Occurs when an export is requested on a revertable <see cref="IElement"/>.
        /// </summary>
        event EventHandler<EventArgs> ExportRequest;

        /// <summary>
        /// Gets the current element associated to this view. If this view does not depend on one, returns null.
        /// </summary>
        IElement CurrentElement { get; }

        /// <summary>
        /// Gets an <see cref="IElementPresenter"/> to display and interact with a given <see cref="IElement"/> in this view.
        /// </summary>
        /// <param name="element">The element to display.</param>
        /// <param name="opticalViewProvider">An interface able to provide views in front of the current one. Used to provide a <see cref="IElementListView"/> if needed by the <see cref="IElementPresenter"/></param>
        /// <returns>An <see cref="IElementPresenter"/>.</returns>
        IElementPresenter GetPresenter(IElement element, IOpticalViewProvider opticalViewProvider);

        /// <summary>
        /// Attach this view.
        /// </summary>
        void Attach();

        /// <summary>
        /// Detach this view.
        /// </summary>
        void Detach();

        /// <summary>
        /// Resizes the view to a given size. Used when creating a new native view and the initial size was too small.
        /// </summary>
        /// <param name="viewSize">The new Size for this view.</param>
        void ResizeView(Size viewSize);

        /// <summary>
        /// Defines the visibility of common operation buttons.
        /// </summary>
        /// <param name="export">A value indicating whether the export button should be visible.</param>
        /// <param name="import">A value indicating whether the import button should be visible.</param>
        /// <param name="revert">A value indicating whether the revert button should be visible.</param>
        /// <param name="duplicate">A value indicating whether the duplicate button should be visible.</param>
        /// <param name="delete">A value indicating whether the delete button should be visible.</param>
        void SetOperationsVisibility(bool export, bool import, bool revert, bool duplicate, bool delete);

        /// <summary>
        /// Activates or desactivate the duplication of an element.
        /// </summary>
        /// <param name="enable">A value indicating whether the duplication is allowed or not.</param>
        void EnableDuplicate(bool enable);

        /// <summary>
        /// Activates or desactivate the deletion of an element.
        /// </summary>
        /// <param name="enable">A value indicating whether the deletion is allowed or not.</param>
        void EnableDelete(bool enable);

        /// <summary>
        /// Activates or desactivate the exportraion of an element.
        /// </summary>
        /// <param name="enable">A value indicating whether the exportation is allowed or not.</param>
        void EnableExport(bool enable);
    }
}
