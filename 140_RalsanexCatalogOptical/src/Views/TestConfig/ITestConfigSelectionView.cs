using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Views.TestConfig
{
    /// <summary>
    /// Interface defining <see cref="ITestConfigSelectionView"/> abstraction.
    /// </summary>
    public interface ITestConfigSelectionView : IOpticalView, IPresenterFactory
    {
        /// <summary>
        /// Gets the selected <see cref="ElementList"/>
        /// </summary>
        ElementList SelectedList { get; }

        /// <summary>
        /// Displays a test configuration selection list.
        /// </summary>
        /// <param name="elementList">The list of <see cref="ElementList"/> to display.</param>
        /// <param name="transition">The transition to use when displaying the view.</param>
        void DisplayList(ElementList elementList, Transition transition);
    }
}
