using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Model.Elements
{
    /// <summary>
    /// Gives the view for each element and the root element for each apply mode, and applies or
    /// cancels pending views together.
    /// </summary>
    public interface IElementsViewsRepository
    {
        /// <summary>
        /// Remembers the last chosen apply mode.
        /// </summary>
        ApplyMode LastSelectedMode { get; set; }

        /// <summary>
        /// Gets the <see cref="IElementView"/> associated with a given <see cref="IElement"/>.
        /// </summary>
        /// <param name="element">The <see cref="IElement"/> the view depend on.</param>
        /// <returns>An <see cref="IElementView"/>.</returns>
        IElementView GetAssociatedView(IElement element);

        /// <summary>
        /// Gets the <see cref="IElement"/> root of the mode <see cref="ApplyMode"/>.
        /// </summary>
        /// <returns>An <see cref="IElement"/> of the root element of the given mode.</returns>
        IElement GetModeRootElement(ApplyMode selectedMode);

        /// <summary>
        /// Applies all needed views.
        /// </summary>
        void Apply();

        /// <summary>
        /// Cancels all needed views.
        /// </summary>
        void Cancel();
    }
}
