using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;

namespace Ralsanex.Catalog.Optical.Views.Elements
{
    /// <summary>
    /// Interface defining <see cref="IGlobalElementsView"/> abstraction.
    /// </summary>
    public interface IGlobalElementsView : IOpticalView, IPresenterFactory
    {
        /// <summary>
        /// Occurs when user is expanding a <see cref="IModeSelector"/> element, and giving a selection of modes is needed.
        /// </summary>
        event EventHandler<EventArgs> ElementExpand;

        /// <summary>
        /// Occurs when user is requesting to go back to the parent element in the tree.
        /// </summary>
        event EventHandler<EventArgs> ElementBack;

        /// <summary>
        /// Occurs when user is requesting to choose a mode.
        /// </summary>
        event EventHandler<EventArgs> ModeChanged;

        /// <summary>
        /// Gets the currently selected element.
        /// </summary>
        IElement SelectedElement { get; }

        /// <summary>
        /// Gets or sets the current selected application mode.
        /// </summary>
        ApplyMode SelectedMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the back button is enabled or not.
        /// </summary>
        bool CanRequestBack { get; set; }

        /// <summary>
        /// Gets or sets the title displayed.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the "Back" title displayed.
        /// </summary>
        string BackText { get; set; }

        /// <summary>
        /// Displays an <see cref="IElementView"/> with a given direction transitionn.
        /// </summary>
        /// <param name="elementView">The element view to display.</param>
        /// <param name="transition">The transition to follow.</param>
        void DisplayElementView(IElementView elementView, Transition transition);

        /// <summary>
        /// Displays a list of available modes with a corresponding title to be displayed in the radio selection button.
        /// </summary>
        /// <param name="modes">A dictionary of <see cref="ApplyMode"/> and <see cref="string"/>.</param>
        void DisplayModes(Dictionary<ApplyMode, string> modes);
    }
}
