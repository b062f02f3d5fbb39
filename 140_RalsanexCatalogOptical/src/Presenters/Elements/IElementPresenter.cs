using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Presenters.Elements
{
    /// <summary>
    /// Interface defining an <see cref="IElementPresenter"/> abstraction.
    /// </summary>
    public interface IElementPresenter : IPresenter
    {
        /// <summary>
        /// Gets the <see cref="IElement"/> to display in the view.
        /// </summary>
        IElement SelectedElement { get; }

        /// <summary>
        /// Gets or sets a value indicating whether an expansion was requested.
        /// </summary>
        bool ExpandElement { get; set; }
    }
}
