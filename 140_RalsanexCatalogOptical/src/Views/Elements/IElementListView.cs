using System;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Presenters.Elements;

namespace Ralsanex.Catalog.Optical.Views.Elements
{
    /// <summary>
    /// Interface defining an <see cref="IElementListView"/> abstraction, displaying a list of <see cref="IElement"/>
    /// </summary>
    public interface IElementListView : IElementView
    {
        /// <summary>
        /// Occurs when an element is checked.
        /// </summary>
        event EventHandler<ElementEventArgs> ElementChecked;

        /// <summary>
        /// Occurs when an element is selected.
        /// </summary>
        event EventHandler<ElementEventArgs> ElementSelected;

        /// <summary>
        /// Gets the view owner.
        /// </summary>
        object Owner { get; }

        /// <summary>
        /// Displays a list of elements.
        /// </summary>
        /// <param name="elementList">The list of <see cref="IElement"/> to display.</param>
        /// <param name="transition">The transition to use when displaying the view.</param>
        void DisplayList(ElementList elementList, Transition transition);

        /// <summary>
        /// Checks the given element
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <param name="uncheckCurrent">A value indicating whether the previous checked elements should be unchecked (in list mode).</param>
        void CheckElement(IElement element, bool uncheckCurrent);

        /// <summary>
        /// Selects a given element
        /// </summary>
        /// <param name="element">The element to select.</param>
        /// <param name="unSelectCurrent">A value indicating whether the previous selected element should be unselected (in list mode).</param>
        void SelectElement(IElement element, bool unSelectCurrent);

        /// <summary>
        /// Notifies an element has been expanded.
        /// </summary>
        void TriggerElementExpanded();

        /// <summary>
        /// Removes the specified element from tree view.
        /// </summary>
        /// <param name="toRemove">The element to remove.</param>
        void Remove(IElement toRemove);
    }
}
