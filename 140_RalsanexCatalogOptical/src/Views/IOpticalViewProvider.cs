using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Views
{
    /// <summary>
    /// Interface defining a <see cref="IOpticalViewProvider"/> abstraction, able to provide views to be displayed over other.
    /// </summary>
    public interface IOpticalViewProvider
    {
        /// <summary>
        /// Shows a filtered list selection view.
        /// </summary>
        /// <param name="initialList">The list of elements to choose from.</param>
        /// <param name="selectedList">The resulting list of selected elements.</param>
        /// <param name="owner">The view to position the new view relative to.</param>
        /// <returns><c>True</c> if a selection was made; otherwise <c>False</c>.</returns>
        bool ShowSelectionView(ElementList initialList, out ElementList selectedList, object owner);
    }
}
