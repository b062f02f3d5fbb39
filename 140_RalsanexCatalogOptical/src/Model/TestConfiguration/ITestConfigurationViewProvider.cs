using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Model.TestConfiguration
{
    /// <summary>
    /// Defines a <see cref="ITestConfigurationViewProvider"/> abstraction.
    /// </summary>
    public interface ITestConfigurationViewProvider
    {
        /// <summary>
        /// Gets the View associated to a given element type.
        /// </summary>
        /// <param name="element">The <see cref="IElement"/> the view is based upon.</param>
        /// <returns>a <see cref="IElementView"/></returns>
        IElementView GetView(IElement element);

        /// <summary>
        /// Releases all views provided by this instance.
        /// </summary>
        void ReleaseAllViews();
    }
}
